// The start: dotnet run --project example [SCENE], then one command a line (see README.md).
using System;

Scenes.Start(args.Length > 0 ? args[0] : "Splash");
Player.Run(Console.In);
