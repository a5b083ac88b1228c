// Plays the game without Unity: builds the scenes on the engine stand-in and reads commands from standard input,
// one a line. "wait S" plays S seconds of frames; any other word clicks the button of that name. After each
// command it prints the screen. It ends at the end of its input or when the game quits.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Begin();
for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    if (words[0] == "wait")
        Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
    else
        Scenes.Click(words[0]);
    Scenes.Print();
}
