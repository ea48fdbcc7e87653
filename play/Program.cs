using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Lean.Touch;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// The start: builds a scene, runs the engine stand-in's frames and feeds it the commands typed
    /// on stdin, one a line. The screen goes to stdout, logs to stderr.
    /// </summary>
    public static class Program
    {
        const string Usage = "usage: play game|editor [--data DIR] [--seed N]";

        public static int Main(string[] args)
        {
            string mode = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                {
                    Host.PersistentDataPath = args[++i];
                }
                else if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out int seed))
                {
                    UnityEngine.Random.InitState(seed);
                    i++;
                }
                else if (mode == null && (args[i] == "game" || args[i] == "editor"))
                {
                    mode = args[i];
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }
            if (mode == "editor")
            {
                // The editor's grid cells are one unit apart.
                ScreenPrint.Cell = 0.5f;
                Scene.BuildEditor();
            }
            else
            {
                Scene.BuildGame();
            }
            Host.Frame();

            string line;
            while ((line = Console.ReadLine()) != null && RunLogged(line))
            {
            }
            Host.Quit();
            return 0;
        }

        /// <summary>What a command's handlers throw is logged and the program goes on, as the engine does.</summary>
        static bool RunLogged(string line)
        {
            try
            {
                return Run(line, Console.Out);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                return true;
            }
        }

        /// <summary>Runs one command; false once the program should end.</summary>
        public static bool Run(string line, TextWriter output)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return true;
            }
            switch (words[0])
            {
                case "quit":
                    return false;
                case "frames" when words.Length == 2 && int.TryParse(words[1], out int count) && count >= 0:
                    for (int i = 0; i < count; i++)
                    {
                        Host.Frame();
                    }
                    break;
                case "tap" when words.Length == 2:
                    Tap(words[1], output);
                    break;
                case "type" when words.Length >= 2:
                    Type(words[1], string.Join(" ", words.Skip(2)), output);
                    break;
                case "touch" when Point(words, out Vector2 point):
                    Finger(point, LeanTouch.SimulateDown);
                    break;
                case "drag" when Point(words, out Vector2 point):
                    Finger(point, LeanTouch.SimulateMove);
                    break;
                case "release" when Point(words, out Vector2 point):
                    Finger(point, LeanTouch.SimulateUp);
                    break;
                case "key" when words.Length > 1:
                    Keys(words.Skip(1), output);
                    break;
                case "option" when words.Length == 2:
                    Option(words[1], output);
                    break;
                case "show":
                    ScreenPrint.Show(output);
                    break;
                default:
                    output.WriteLine("? unknown command: " + line.Trim() + " (frames N, tap NAME, type NAME TEXT, touch X Y, drag X Y, release X Y, key K..., option NAME, show, quit)");
                    break;
            }
            return true;
        }

        static void Tap(string name, TextWriter output)
        {
            // NAME may be qualified by its parents, e.g. CategoryList/Item0.
            Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button>()
                .Where(b => ("/" + ScreenPrint.Path(b.transform)).EndsWith("/" + name)).ToArray();
            if (buttons.Length == 0)
            {
                output.WriteLine("? no active button " + name);
                return;
            }
            // Where several are shown, the one on the topmost screen is the one a finger reaches.
            Button button = buttons.OrderBy(b => ScreenPrint.Depth(b.transform)).Last();
            if (!button.interactable)
            {
                output.WriteLine("? button " + name + " is not interactable");
                return;
            }
            button.onClick.Invoke();
        }

        /// <summary>Types TEXT into the shown input field NAME, in place of what it held.</summary>
        static void Type(string name, string text, TextWriter output)
        {
            InputField field = UnityEngine.Object.FindObjectsOfType<InputField>()
                .LastOrDefault(f => ("/" + ScreenPrint.Path(f.transform)).EndsWith("/" + name));
            if (field == null)
            {
                output.WriteLine("? no input field " + name);
                return;
            }
            field.SimulateInput(text);
        }

        static bool Point(string[] words, out Vector2 point)
        {
            point = Vector2.zero;
            if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                return false;
            }
            point = new Vector2(x, y);
            return true;
        }

        /// <summary>One finger at a world point, turned into the screen point the touch library reports.</summary>
        static void Finger(Vector2 world, Action<Vector2> simulate)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(world.x, world.y, 0));
            // A popup covers the screen, so a touch then lands on its UI, as on a phone.
            LeanTouch.SimulateOverGui = ScreenPrint.PopupShown();
            Host.MousePosition = screen;
            simulate(screen);
            Host.Frame();
        }

        static void Keys(IEnumerable<string> names, TextWriter output)
        {
            List<KeyCode> keys = new List<KeyCode>();
            foreach (string name in names)
            {
                if (!Enum.TryParse(name, true, out KeyCode key))
                {
                    output.WriteLine("? unknown key " + name);
                    return;
                }
                keys.Add(key);
            }
            Host.PressKeys(keys.ToArray());
            Host.Frame();
        }

        /// <summary>The debug options panel: calls the SROptions member of that name.</summary>
        static void Option(string name, TextWriter output)
        {
            MemberInfo member = typeof(SROptions).GetMember(name, BindingFlags.Public | BindingFlags.Instance).FirstOrDefault();
            if (member is MethodInfo method && method.GetParameters().Length == 0)
            {
                method.Invoke(SROptions.Current, null);
            }
            else if (member is PropertyInfo property)
            {
                output.WriteLine(name + " = " + property.GetValue(SROptions.Current));
            }
            else
            {
                output.WriteLine("? no option " + name);
            }
        }
    }
}
