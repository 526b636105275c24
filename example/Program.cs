// The host's part: starts the game and reads the player's commands from standard input, one a line:
// tap, click NAME, wait SECONDS, quit. After each it prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

var host = new Host(Environment.GetEnvironmentVariable("GAME_PREFS_DIR"));
host.Wait(1);
Console.WriteLine(host.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "quit") break;
    if (words[0] == "tap") host.Tap();
    else if (words[0] == "click" && words.Length == 2 && host.Click(words[1])) { }
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) host.Wait(s);
    else
    {
        Console.WriteLine("commands: tap | click NAME | wait SECONDS | quit");
        continue;
    }
    Console.WriteLine(host.Status());
}
// The engine writes the saved values when the program quits.
PlayerPrefs.Save();
