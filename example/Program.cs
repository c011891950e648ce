// Plays planet N (0: the tutorial) from its stage button, one command a line from standard input:
// click, space, z, or an empty line for half a second. Prints what the screen shows after each.
using System;
using UnityEngine;

Scenes.Setup();
Scenes.Start(args.Length > 0 ? int.Parse(args[0]) : 1);
Console.WriteLine(Scenes.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    int scene = Host.Scene;
    switch (line.Trim())
    {
        case "click":
            Scenes.Click();
            break;
        case "space":
            Scenes.Frame(KeyCode.Space);
            break;
        case "z":
            Scenes.Frame(KeyCode.Z);
            break;
        case "":
            for (int i = 0; i < 30; i++)
                Scenes.Frame();
            break;
        default:
            Console.WriteLine("commands: click, space, z, or an empty line");
            continue;
    }
    if (Host.Scene != scene)
        Scenes.Frame();
    Console.WriteLine(Scenes.Screen());
}
