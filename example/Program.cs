// The example host: plays the engine's part on the stand-in. It loads a scene, reads one step a
// line from standard input and prints what the screen shows after each step.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Loads the scene named by the first argument, "Main UI" by default, then takes one step per input
// line. A "click" line presses the live button with that name or "Parent/Child" path; any other
// line gives a number of seconds and key names to run with. After each step it prints the clock,
// every Text, and the position and HP of units, buildings, cameras and bullets. The invariant
// culture makes "0.5" parse and "0.00" print with a dot on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Runner.Load(args.Length > 0 ? args[0] : "Main UI");
string line;
while (!Runner.Quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "click")
    {
        // The name is cut from the raw line rather than from words, so a name with spaces stays
        // whole.
        string name = line.Substring(line.IndexOf("click") + 5).Trim();
        // Find only sees live objects, so a button on a hidden panel is reported as missing.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (!button)
        {
            Console.Error.WriteLine("No active button named " + name);
            continue;
        }
        Runner.Click(button);
    }
    else
    {
        var keys = new List<KeyCode>();
        float? seconds = null;
        string wrong = null;
        foreach (string word in words)
        {
            // The first number is the seconds and the rest are keys, so "0.5 W D" runs half a
            // second holding W and D. The digit check stops Enum.TryParse from taking a bare
            // number as a key, so a second number such as "2" ends up in wrong.
            if (float.TryParse(word, out float s) && seconds == null) seconds = s;
            else if (!char.IsDigit(word[0]) && Enum.TryParse(word, out KeyCode key)) keys.Add(key);
            else wrong = word;
        }
        if (wrong != null)
        {
            Console.Error.WriteLine("Not a key name or a number of seconds: " + wrong);
            continue;
        }
        Runner.Run(seconds ?? 0, keys.ToArray());
    }
    Console.WriteLine("-- " + Runner.Now.ToString("0.00") + " s");
    foreach (GameObject g in Runner.Objects)
    {
        Text text = g.GetComponent<Text>();
        if (text) Console.WriteLine(g.name + ": " + text.text.Replace('\n', ' '));
    }
    foreach (GameObject g in Runner.Objects)
    {
        if (g.tag is "Team1" or "Team2" or "enemy" or "enemyBug" || g.GetComponent<BCameraControler>() || g.GetComponent<RCameraControler>() || g.name.StartsWith("Bullet"))
        {
            Vector3 p = g.transform.position;
            Monster monster = g.GetComponent<Monster>();
            CannonHP cannon = g.GetComponent<CannonHP>();
            string hp = monster ? " HP " + Math.Round(monster.HP) : cannon ? " HP " + Math.Round(cannon.HP) : "";
            Console.WriteLine(g.name + " (" + Math.Round(p.x) + ", " + Math.Round(p.y) + ", " + Math.Round(p.z) + ")" + hp);
        }
    }
}
