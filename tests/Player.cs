/*
 * Drives the built play.dll as a separate dotnet process and turns what it prints into objects
 * that end-to-end tests can assert on. Run starts the process with a mode, this player's data
 * folder and a fixed seed. It feeds the commands on standard input, keeps standard error as Log,
 * fails on a bad exit or an unexpected exception, collects one-line replies, and splits standard
 * output into a Screen at each "menus: " header. Screen parses one such block into menus, buttons,
 * texts and map sprites. The data folder outlives each Run until Dispose deletes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Plays as a person would: starts the start program (a fresh process, as on a phone), types
    /// its commands, and reads the screens it prints. Saves stay in this player's own folder until
    /// it is disposed, so a second Run is a restart.
    /// </summary>
    public sealed class Player : IDisposable
    {
        /// <summary>
        /// Created once per Player and passed as --data on every Run, so saves from one run are
        /// seen by the next.
        /// </summary>
        public readonly string Data = Directory.CreateTempSubdirectory("play").FullName;
        /// <summary>
        /// Holds standard error of the most recent Run only; each call replaces it.
        /// </summary>
        public string Log { get; private set; }
        /// <summary>
        /// Accumulates across every Run of this player and is never cleared.
        /// </summary>
        public List<string> Replies { get; } = new List<string>();

        /// <summary>
        /// Each ';'-separated command becomes one input line, and a final newline ends the last
        /// one. Screens come back in printed order.
        /// </summary>
        public List<Screen> Run(string commands, string mode = "game")
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The seed is always 1, so every run gets the same one.
            foreach (string argument in new[] { Path.Combine(AppContext.BaseDirectory, "play.dll"), mode, "--data", Data, "--seed", "1" })
            {
                start.ArgumentList.Add(argument);
            }
            using Process process = Process.Start(start);
            // Standard error is drained in the background while output is read, so neither
            // redirected pipe can fill and stall the child.
            var log = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(commands.Replace(";", "\n") + "\n");
            // Closing input ends the command stream, which lets the program finish and ReadToEnd
            // return.
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Safe to take Result only after exit, when the error stream has ended.
            Log = log.Result;
            // After the exit-code check, the error log is cut at each "[exception]" up to the next
            // line starting with '['. In game mode any exception fails the run.
            Assert.Equal(0, process.ExitCode);
            // The editor's scene keeps the game's Main for the play-test; quitting without one, its
            // save finds no player (noted in the README).
            Assert.All(Log.Split("[exception]").Skip(1).Select(e => e.Split("\n[")[0]),
                e => Assert.True(mode == "editor" && e.Contains("at Main.OnDestroy()"), e));
            // What a command answers outside the screens: "? ..." for a refusal, "NAME = value" for an option.
            Replies.AddRange(output.Split('\n').Where(l => l.StartsWith("? ") || Regex.IsMatch(l, @"^\w+ = ")));
            // Text before the first header is dropped, and the header that Split removes is put
            // back for the Screen parser. For example, "x\nmenus: A...menus: B..." gives two
            // screens.
            return output.Split("menus: ").Skip(1).Select(s => new Screen("menus: " + s)).ToList();
        }

        /// <summary>
        /// Appending show makes the last command print a screen. This is its own Run, so it starts
        /// a fresh process over the same saves.
        /// </summary>
        public Screen Last(string commands, string mode = "game")
        {
            return Run(commands + ";show", mode).Last();
        }

        public void Dispose()
        {
            // Deleting recursively removes every save, so a new Player starts from nothing.
            Directory.Delete(Data, true);
        }
    }

    /// <summary>One printed screen: menus (topmost last), buttons, texts and the sprites of the map.</summary>
    public sealed class Screen
    {
        /// <summary>
        /// Parsed from the first line split on " &gt; ".
        /// </summary>
        public readonly List<string> Menus;
        /// <summary>
        /// Parsed from the second line; a duplicate button name collapses into one entry.
        /// </summary>
        public readonly HashSet<string> Buttons;
        /// <summary>
        /// Keyed by the text after the two-space indent up to the first ": ".
        /// </summary>
        public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();
        public readonly List<(float x, float y, string name, string color)> Sprites = new List<(float, float, string, string)>();

        public Screen(string print)
        {
            string[] lines = print.Split('\n');
            Menus = lines[0].Substring("menus: ".Length).Split(" > ", StringSplitOptions.RemoveEmptyEntries).ToList();
            Buttons = lines[1].Substring("buttons: ".Length).Split(' ', StringSplitOptions.RemoveEmptyEntries).ToHashSet();
            // Legend lines look like "  B #ff0000 NormalBlock": the character maps to (name, color
            // without '#'). Only the fifth space-separated token is the name.
            Dictionary<char, (string, string)> legend = lines.Where(l => l.Length > 4 && l.StartsWith("  ") && l[3] == ' ' && l[4] == '#')
                .ToDictionary(l => l[2], l => (l.Split(' ')[4], l.Split(' ')[3].Substring(1)));
            // The print must contain a "map: " line; every line between buttons and it is a text.
            int map = Array.FindIndex(lines, l => l.StartsWith("map: "));
            foreach (string line in lines.Skip(2).Take(map - 2))
            {
                int colon = line.IndexOf(": ");
                // A repeated key keeps the later value.
                Texts[line.Substring(2, colon - 2)] = line.Substring(colon + 2);
            }
            // The first column's x is the sixth space-separated token of the map header, and the
            // cell size is the eighth with its trailing comma removed.
            float firstX = float.Parse(lines[map].Split(' ')[5], CultureInfo.InvariantCulture);
            float cell = float.Parse(lines[map].Split(' ')[7].TrimEnd(','), CultureInfo.InvariantCulture);
            // Rows start two lines after the header and end at the first line without " |".
            foreach (string line in lines.Skip(map + 2).TakeWhile(l => l.Contains(" |")))
            {
                float y = float.Parse(line.Substring(0, line.IndexOf(" |")), CultureInfo.InvariantCulture);
                string cells = line.Substring(line.IndexOf(" |") + 2);
                for (int i = 0; i < cells.Length; i++)
                {
                    if (cells[i] != '.')
                    {
                        // For example, with firstX -2 and cell 0.5, column 3 lies at x -0.5. '.'
                        // is empty, and a character missing from the legend throws.
                        Sprites.Add((firstX + i * cell, y, legend[cells[i]].Item1, legend[cells[i]].Item2));
                    }
                }
            }
        }

        public string Text(string path)
        {
            // Matches by path suffix and takes the first hit in dictionary order, or null when
            // nothing matches.
            return Texts.Where(t => t.Key.EndsWith(path)).Select(t => t.Value).FirstOrDefault();
        }

        public List<(float x, float y, string name, string color)> Board(string name = "NormalBlock")
        {
            // Name is a comma-separated list; a sprite counts if any entry equals name and it lies
            // above y -4.
            return Sprites.Where(s => s.name.Split(',').Contains(name) && s.y > -4f).ToList();
        }

        public List<(float x, float y, string name, string color)> Tray
        {
            // Blocks below y -5; those from -5 to -4 belong to neither Board nor Tray.
            get { return Sprites.Where(s => s.name.Split(',').Contains("NormalBlock") && s.y < -5f).ToList(); }
        }
    }
}
