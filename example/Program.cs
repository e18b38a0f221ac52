// The start: dotnet run --project example [SCENE], then one command a line (see README.md).
using System;
using UnityEngine;

Scenes.Start(args.Length > 0 ? args[0] : "Splash");
// A player can't tap before the first frame.
EngineHost.Frame();
Player.Run(Console.In);
