using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BrataRen.MenuSystem;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Prints the screen: the menus shown (topmost last), their buttons, texts and icons ([sprite]), and a character
    /// map of the sprites in the camera's view, one character a cell of world space.
    /// </summary>
    public static class ScreenPrint
    {
        /// <summary>World units a character: the game's board cells are 1.1 apart.</summary>
        public static float Cell = 0.55f;
        const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static void Show(TextWriter output)
        {
            MonoBehaviour[] menus = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
                .Where(m => m is Menu || m is BrataRen.TenTenWorldTour.LevelEditor.Menu)
                .OrderBy(m => Depth(m.transform)).ToArray();
            output.WriteLine("menus: " + string.Join(" > ", menus.Select(m => m.GetType().Name)));
            output.WriteLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Button>()
                .OrderBy(b => Depth(b.transform))
                .Select(b => b.gameObject.name + (b.interactable ? "" : "(off)"))));
            foreach (var (path, text) in Texts())
            {
                output.WriteLine("  " + path + ": " + text.Replace("\n", " / "));
            }
            Map(output);
        }

        static IEnumerable<(string, string)> Texts()
        {
            IEnumerable<(Component, string)> texts = UnityEngine.Object.FindObjectsOfType<TMP_Text>().Select(t => ((Component)t, t.text))
                .Concat(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => ((Component)t, t.text)))
                .Concat(UnityEngine.Object.FindObjectsOfType<InputField>().Select(t => ((Component)t, t.text)))
                .Concat(UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.sprite != null).Select(i => ((Component)i, "[" + i.sprite.name + "]")));
            return texts.Where(t => !string.IsNullOrEmpty(t.Item2))
                .OrderBy(t => Depth(t.Item1.transform))
                .Select(t => (Path(t.Item1.transform), t.Item2));
        }

        public static string Path(Transform transform)
        {
            List<string> names = new List<string>();
            for (; transform != null; transform = transform.parent)
            {
                if (transform.GetComponent<Canvas>() == null && transform.GetComponent<MenuManager>() == null)
                {
                    names.Insert(0, transform.gameObject.name);
                }
            }
            return string.Join("/", names);
        }

        /// <summary>
        /// How high on the screen an object sits: the current menu 0, each open popup above the one
        /// before, and what lies outside the menus (the ad and tutorial overlays) above them all.
        /// </summary>
        public static int Depth(Transform transform)
        {
            Menu menu = transform.GetComponentInParent<Menu>(true);
            if (menu == null)
            {
                return transform.GetComponentInParent<BrataRen.TenTenWorldTour.LevelEditor.Menu>(true) == null ? 1000 : 0;
            }
            MenuManager manager = menu.GetComponentInParent<MenuManager>(true);
            LinkedList<Menu> popups = manager == null ? null : (LinkedList<Menu>)Scene.Field(manager, "popups");
            int index = popups == null ? -1 : popups.TakeWhile(m => m != menu).Count();
            return popups != null && index < popups.Count ? index + 1 : 0;
        }

        public static bool PopupShown()
        {
            MenuManager manager = UnityEngine.Object.FindObjectOfType<MenuManager>();
            Menu popup = manager == null ? null : manager.GetPresentingPopup();
            return popup != null && popup.gameObject.activeInHierarchy;
        }

        static void Map(TextWriter output)
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return;
            }
            // Cells sit at whole multiples of Cell, so evenly spaced sprites keep even spacing.
            float halfHeight = camera.orthographicSize;
            float halfWidth = halfHeight * UnityEngine.Screen.width / UnityEngine.Screen.height;
            Vector3 center = camera.transform.position;
            int first = (int)Math.Ceiling((center.x - halfWidth) / Cell), top = (int)Math.Floor((center.y + halfHeight) / Cell);
            int columns = (int)Math.Floor((center.x + halfWidth) / Cell) - first + 1, rows = top - (int)Math.Ceiling((center.y - halfHeight) / Cell) + 1;

            char[,] map = new char[rows, columns];
            (int, int)[,] order = new (int, int)[rows, columns];
            Dictionary<Color, (char letter, HashSet<string> names, int count)> legend = new Dictionary<Color, (char, HashSet<string>, int)>();
            foreach (SpriteRenderer sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
            {
                if (!sprite.enabled || sprite.color.a < 0.05f)
                {
                    continue;
                }
                Vector3 position = sprite.transform.position;
                int column = (int)Math.Round(position.x / Cell) - first, row = top - (int)Math.Round(position.y / Cell);
                if (row < 0 || row >= rows || column < 0 || column >= columns)
                {
                    continue;
                }
                SortingGroup group = sprite.GetComponentInParent<SortingGroup>();
                (int, int) sorting = (group != null ? group.sortingOrder : sprite.sortingOrder, sprite.sortingOrder);
                if (map[row, column] != '\0' && sorting.CompareTo(order[row, column]) < 0)
                {
                    continue;
                }
                if (!legend.TryGetValue(sprite.color, out var entry))
                {
                    entry = (legend.Count < Letters.Length ? Letters[legend.Count] : '?', new HashSet<string>(), 0);
                }
                entry.names.Add(sprite.gameObject.name.Replace("(Clone)", ""));
                legend[sprite.color] = (entry.letter, entry.names, entry.count + 1);
                map[row, column] = entry.letter;
                order[row, column] = sorting;
            }

            StringBuilder ruler = new StringBuilder(new string(' ', 8 + columns + 6));
            for (int column = 0; column < columns; column++)
            {
                if ((first + column) % 8 == 0)
                {
                    string x = Format((first + column) * Cell);
                    ruler.Remove(8 + column, x.Length).Insert(8 + column, x);
                }
            }
            output.WriteLine("map: columns from x = " + Format(first * Cell) + " by " + Format(Cell) + ", rows at the y on the left, background #" + Hex(camera.backgroundColor));
            output.WriteLine(ruler.ToString().TrimEnd());
            for (int row = 0; row < rows; row++)
            {
                StringBuilder line = new StringBuilder(Format((top - row) * Cell).PadLeft(6) + " |");
                for (int column = 0; column < columns; column++)
                {
                    line.Append(map[row, column] == '\0' ? '.' : map[row, column]);
                }
                output.WriteLine(line.ToString());
            }
            foreach (var entry in legend.OrderBy(e => e.Value.letter))
            {
                output.WriteLine("  " + entry.Value.letter + " #" + Hex(entry.Key) + " " + string.Join(",", entry.Value.names.OrderBy(n => n)) + " x" + entry.Value.count);
            }
        }

        static string Format(float value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string Hex(Color color)
        {
            return string.Concat(new[] { color.r, color.g, color.b, color.a }.Select(c => Mathf.RoundToInt(Mathf.Clamp01(c) * 255).ToString("X2")));
        }
    }
}
