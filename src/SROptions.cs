/*
 * Collects the game's debug options: the nested attributes mark how a property or method is
 * displayed (numeric range, step, sort priority, display name), and the methods act directly on
 * the game, filling empty board cells, firing each haptic type, adjusting rate-us counters and
 * resetting tutorial state. One shared instance is reached through Current. Read-only properties
 * read their value straight from PlayerUtils, so methods that change that state raise
 * PropertyChanged with the property's name to let listeners re-read it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRDebugger;
using BrataRen.Framework.Services;

public class SROptions
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : System.Attribute
    {
        public readonly double Max;
        public readonly double Min;

        /// <summary>
        /// Stores min and max as given, without checking that min is not above max.
        /// </summary>
        public NumberRangeAttribute(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : System.Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class SortAttribute : System.Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class DisplayNameAttribute : System.Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Created once when the type loads, so Current always returns the same object and
    /// PropertyChanged subscribers stay attached.
    /// </summary>
    private static readonly SROptions _current = new SROptions();

    public static SROptions Current
    {
        get { return _current; }
    }

    [System.ComponentModel.Category("Board")]
    public void FillBoard()
    {
        GameContext game = Contexts.sharedInstance.game;

        // Without a game session there is no board to fill, so nothing happens.
        if (!game.hasGameSession)
            return;

        GameEntity board = game.boardEntity;
        List<GameEntity> addedBlocks = new List<GameEntity>();
        // Both loops take their bounds from grid.array, so bePlaced.tiles must be at least that
        // large in each dimension.
        for (int i = 0; i < board.grid.array.GetLength(0); ++i)
        {
            for (int j = 0; j < board.grid.array.GetLength(1); j++)
            {
                GameEntity tile = board.bePlaced.tiles[i, j];
                GameEntity block = board.grid.array[i, j];
                // Only cells that have a tile but no block yet are filled; occupied or tile-less
                // cells are skipped.
                if (tile != null && block == null)
                {
                    // (i + j) % 2 alternates 0 and 1 in a checkerboard, e.g. (0,0) gives 0, (0,1)
                    // gives 1, (1,1) gives 0.
                    GameEntity resultingBlock = EntityService.singleton.CreateBlock(board, "normal_block", new IntVector2(i, j), (i + j) % 2);
                    addedBlocks.Add(resultingBlock);
                    // Scale is zeroed first so the block starts invisible and the animation grows
                    // it from zero to one over 0.2 seconds with no delay.
                    resultingBlock.ReplaceScale(Vector3.zero);
                    resultingBlock.CreateScaleAnimation(Vector3.zero, Vector3.one, .2f, 0f, false, false, null, Easing.Functions.Linear, "default");
                }
            }
        }

        // All new blocks go into one place command; this runs even when no cell was filled and the
        // list is empty.
        BoardUtils.AddPlaceBlocksCommand(game, addedBlocks, Constants.Animation.PLACED_DURATION);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Failure()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.Failure);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Selection()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.Selection);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Success()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.Success);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Warning()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.Warning);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Heavy()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.HeavyImpact);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Medium()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.MediumImpact);
    }

    [System.ComponentModel.Category("Haptics")]
    public void Haptic_Light()
    {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

    [System.ComponentModel.Category("RateUs")]
    public void Inc_Games_Played()
    {
        PlayerUtils.IncGamesPlayed();
        // The count property reads PlayerUtils on each get, so the event tells displays to fetch
        // the new value.
        OnPropertyChanged("Games_Played_Count");
    }

    [System.ComponentModel.Category("RateUs")]
    public void Set_Rate_Us_Not_Shown()
    {
        PlayerUtils.RateUsShown = false;
        // Raised with the exact property name so the Rate_Us_Shown display refreshes to false.
        OnPropertyChanged("Rate_Us_Shown");
    }

    [System.ComponentModel.Category("RateUs")]
    public int Games_Played_Count
    {
        get { return PlayerUtils.GamesPlayed; }
    }

    [System.ComponentModel.Category("RateUs")]
    public bool Rate_Us_Shown
    {
        get { return PlayerUtils.RateUsShown; }
    }

    [System.ComponentModel.Category("ABTest")]
    public void SetTutorial()
    {
        GameServices.DB.SetString("tutorial", "enabled", false);

        Dbg.Log("SET ABTEST MODE: tutorial", "FFFF00");
    }

    [System.ComponentModel.Category("ABTest")]
    public void ClearTutorialData()
    {
        PlayerUtils.SetTutorialCompleted(false);

        Dbg.Log("Cleared tutorial data", "FFFF00");
    }

    // We will call this function whenever we want to the data to change.
    public void OnPropertyChanged(string propertyName)
    {
        // The event is null when nobody has subscribed, so it is only raised when a handler
        // exists.
        if (PropertyChanged != null)
            PropertyChanged(this, propertyName);
    }

    // We have to "declare" or actually hook in to the event.
    public event SROptionsPropertyChanged PropertyChanged;
}
