/*
 * Refills the piece tray. Each executed create-pieces command fills every empty tray slot with a
 * new piece that slides in from the right, then the command is flagged destroyed. One level-save
 * command is queued per batch. Piece ids come from the tray's predefined list when one exists,
 * otherwise from score-dependent weights in the level config. Block colors come from per-piece
 * color pools unless given.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;
using BrataRen.Framework.Services;
using BrataRen.MenuSystem;

public class GenerateNewPiecesSystem : ReactiveSystem<GameEntity>
{
    GameContext gameContext;

    public GenerateNewPiecesSystem(Contexts contexts) : base(contexts.game)
    {
        gameContext = Contexts.sharedInstance.game;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CreateNewPiecesCommand,
            GameMatcher.Execute));
    }

    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            GeneratePieces();
            entity.isDestroyed = true;
        }

        // Queued once after all commands, even when no tray exists.
        Contexts.sharedInstance.player.CreateEntity().isSaveLevelCommand = true;
    }

    void GeneratePieces()
    {
        if (!gameContext.isPieceTray)
        {
            return;
        }

        Dbg.Log("Running " + GetType().Name + " " + Time.frameCount, "00BFFF");
        GameServices.Audio.PlayEffect("new_piece_tray");

        var entity = gameContext.pieceTrayEntity;
        GameEntity[,] grid = entity.grid.array;

        // The first index is named y here but reaches CreatePiece as pos.x, the index into the
        // predefined list.
        for (int y = 0; y < grid.GetLength(0); y++)
        {
            for (int x = 0; x < grid.GetLength(1); x++)
            {
                if (grid[y, x] == null)
                {
                    //Creates a piece
                    grid[y, x] = CreatePiece(entity, new IntVector2(y, x));

                    if (grid[y, x] != null)
                    {
                        var targetPos = grid[y, x].position.value;
                        // The offset is twice the world x of the screen's bottom-right corner, so
                        // each piece starts far right and eases back to its slot over 0.3 s.
                        var pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x *2f;
                        grid[y, x].ReplacePosition(targetPos + new Vector3(pos,0));
                        grid[y, x].CreateMoveAnimation(grid[y, x].position.value, targetPos, 0.3f, 0, false, false, null,
                            Easing.Functions.QuarticEaseOut);
                    }
                }
            }
        }

        // The predefined tray serves one fill only; later refills are random.
        if(entity.hasPredefinedTray)
        {
            entity.RemovePredefinedTray();
        }

        GameServices.DataProvider.SaveGame();
    }

    GameEntity CreatePiece(GameEntity pieceTrayEntity, IntVector2 pos)
    {
        // Predefined entries are indexed by the slot's first index only; a null entry keeps that
        // slot empty.
        if (pieceTrayEntity.hasPredefinedTray && pieceTrayEntity.predefinedTray.pieces[pos.x] == null)
        {
            return null;
        }

        string pieceId = "default_1";
        int rotation = -1;
        List<int> colors = new List<int>();
        // Only a literal id takes rotation and colors from the entry; "random" and "valid" keep
        // rotation -1 and get drawn colors.
        if(pieceTrayEntity.hasPredefinedTray)
        {
            switch(pieceTrayEntity.predefinedTray.pieces[pos.x].id)
            {
                case "random":
                    pieceId = GetRandomPiece();
                    break;
                case "valid":
                    // When no level piece fits, any level piece is drawn.
                    pieceId = GetRandomValidPiece();
                    if (pieceId == string.Empty) pieceId = GetRandomPiece();
                    break;
                default:
                    pieceId = pieceTrayEntity.predefinedTray.pieces[pos.x].id;
                    rotation = pieceTrayEntity.predefinedTray.pieces[pos.x].rotation;
                    colors = pieceTrayEntity.predefinedTray.pieces[pos.x].colors;
                    break;
            }
        }
        else
        {
            pieceId = GetRandomPiece();
        }

        ConfigEntity configEntity = ConfigManager.GetConfigEntity(pieceId);

        if (colors.Count == 0)
        {
            colors = GetRandomBlockColors(pieceId);
        }
        return EntityService.singleton.CreatePiece(configEntity, gameContext.pieceTrayEntity,
            new IntVector2(pos.x, pos.y), colors, rotation);
    }

    string GetRandomPiece()
    {
        string levelId = gameContext.gameSession.data.levelId;
        ConfigEntity levelConfig = ConfigManager.GetConfigEntity(levelId);
        var pieces = levelConfig.pieceWeights.pieces;
        float[] weights = GetWeights();
        // The index selects from the level's piece list, so weights must line up one to one with
        // pieces.
        int randomIndex = RandomUtils.WeightedRandom(weights);
        return pieces[randomIndex];
    }

    float[] GetWeights()
    {
        Dbg.Log("using balance from " + gameContext.gameSession.data.levelId, "008080");
        string levelId = gameContext.gameSession.data.levelId;
        ConfigEntity levelConfig = ConfigManager.GetConfigEntity(levelId);
        Dictionary<int, float>[] weightSets = levelConfig.pieceWeights.weights;
        var score = gameContext.gameSessionEntity.score.value;
        float[] weights = new float[levelConfig.pieceWeights.pieces.Length];
        
        // Each dictionary maps score thresholds to a weight. The weight kept is that of the last
        // key not above the score in enumeration order, or the first value if even the first key
        // is higher. E.g. {0: 5, 100: 3, 500: 1} at score 250 gives 3. An empty dictionary makes
        // First throw.
        for (int i = 0; i < weightSets.Length; i++)
        {
            Dictionary<int, float> dic = weightSets[i];
            var weight = dic.First().Value;
            foreach (var set in dic)
            {
                if (set.Key > score)
                    break;
                weight = set.Value;
            }

            weights[i] = weight;
        }

        return weights;
    }

    string GetRandomValidPiece()
    {
        string levelId = gameContext.gameSession.data.levelId;
        ConfigEntity levelConfig = ConfigManager.GetConfigEntity(levelId);
        // ToList copies the ids, so shuffling leaves the level config's order intact.
        var pieces = levelConfig.pieceWeights.pieces.ToList();
        RandomUtils.Shuffle(pieces);
        foreach (var pieceId in pieces)
        {
            ConfigEntity pieceConfig = ConfigManager.GetConfigEntity(pieceId);
            // Only non-null cells matter to the move check, so each block cell is filled with a
            // non-null entity.
            GameEntity[,] pieceEntity = new GameEntity[pieceConfig.pieceConfig.size.x,pieceConfig.pieceConfig.size.y];
            foreach (var b in pieceConfig.pieceConfig.blocks)
            {
                pieceEntity[b.position.x, b.position.y] = gameContext.boardEntity;
            }

            // Because of the shuffle, the first fitting piece is a random one among those that
            // fit.
            if (BoardUtils.CheckPieceForAvailableMove(pieceEntity))
                return pieceId;
        }

        return string.Empty;
    }

    List<int> GetRandomBlockColors(string pieceId)
    {
        ConfigEntity pieceConfig = ConfigManager.GetConfigEntity(pieceId);

        string levelId = gameContext.gameSession.data.levelId;
        ConfigEntity levelConfig = ConfigManager.GetConfigEntity(levelId);
        var pieces = levelConfig.pieceWeights.pieces;
        var colorsSets = levelConfig.pieceWeights.colors;
        int index = 0;
        // An id missing from the list falls back to the color set at index 0.
        for (int i = 0; i < pieces.Length; i++)
        {
            var p = pieces[i];
            if (p.Equals(pieceId))
            {
                index = i;
                break;
            }
        }
        Dictionary<int,int> colorsDict = colorsSets[index];
        List<int> availableColors = new List<int>();
        
        // Each color index is added as many times as its count: {1: 2, 3: 1} gives [1, 1, 3].
        foreach (var set in colorsDict)
        {
            for (int i = 0; i < set.Value; i++)
            {
                availableColors.Add(set.Key);
            }
        }
        int blockQuantity = pieceConfig.pieceConfig.blocks.Count;
        List<int> colors = new List<int>();
        // Draws one color per block without replacement and uses 0 once the pool is empty. A
        // four-block piece with the pool above gets 1, 1, 3 in random order, then 0.
        for (int i = 0; i < blockQuantity; i++)
        {
            if (availableColors.Count == 0)
            {
                Debug.LogError("There is no enough colors on color pool");
                colors.Add(0);
                continue;
            }

            int n = UnityEngine.Random.Range(0, availableColors.Count);
            colors.Add(availableColors[n]);
            availableColors.RemoveAt(n);
        }

        return colors;
    }
}
