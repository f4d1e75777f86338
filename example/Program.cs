// The host's part, done by Unity in the real game: starts the game, runs frames and takes typed
// commands, one a line, until input ends.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
    float x = 0, y = 0;
    bool numbers = words.Skip(1).All(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
    if (numbers && words.Length > 1) x = float.Parse(words[1], CultureInfo.InvariantCulture);
    if (numbers && words.Length > 2) y = float.Parse(words[2], CultureInfo.InvariantCulture);
    switch (words.FirstOrDefault())
    {
        case "wait" when words.Length == 2 && numbers:
            Engine.Run(x);
            break;
        case "click" when words.Length == 3 && numbers:
            Engine.Click(x, y);
            break;
        case "call" when words.Length >= 3 && target != null:
            target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
            break;
        case "show" when words.Length == 1:
            Engine.Roots().ForEach(o => tree(o.transform, ""));
            break;
        case "show" when target != null:
            foreach (var c in target.GetComponents<Component>())
            {
                Console.WriteLine(c.GetType().Name);
                foreach (var f in c.GetType().GetFields())
                    Console.WriteLine("  " + f.Name + " = " + text(f.GetValue(c)));
                foreach (var p in c.GetType().GetProperties())
                    Console.WriteLine("  " + p.Name + " = " + text(p.GetValue(c)));
            }
            break;
        case null:
            break;
        default:
            Console.WriteLine("can't take '" + line + "': no such command or active object");
            break;
    }
}

static void tree(Transform t, string indent)
{
    if (!t.gameObject.activeSelf) return;
    Console.WriteLine(indent + t.gameObject.name);
    for (int i = 0; i < t.childCount; i++) tree(t.GetChild(i), indent + "  ");
}

static string text(object value) => value is IEnumerable list && value is not string
    ? "[" + string.Join(", ", list.Cast<object>().Select(text)) + "]"
    : value?.ToString();
