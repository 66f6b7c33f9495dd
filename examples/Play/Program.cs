// The example host: builds the scene named by the first argument (menu by default), then plays it from
// commands typed one a line, printing what changed on screen after each.
using System;
using UnityEngine;

Host.Output = line =>
{
    if (line.StartsWith("load ")) Player.Forget();
    Console.WriteLine(line);
};
Player.Start(args.Length > 0 ? args[0] : "menu");
foreach (string change in Player.Changes()) Console.WriteLine(change);
string command;
while (!Host.HasQuit && (command = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + command);
    Player.Run(command);
    foreach (string change in Player.Changes()) Console.WriteLine(change);
}
