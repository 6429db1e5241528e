// The start: the Menu scene and its first frame, then one command a line from standard input.
using System;
using UnityEngine;

Engine.BuildScene = Scenes.Build;
Engine.Launch("Menu");
Scenes.Show();
string line;
while (Engine.Running && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "") continue;
    Engine.Catch(() => Scenes.Run(line));
    if (Engine.Running) Scenes.Show();
}
