// Starts the game as Unity would: the scenes registered in build order, "StartScreen" loaded first,
// then frames run at the player's commands, one a line on standard input (see the README).
using System;
using UnityStandIn;

Scenes.Register();
Host.Load("StartScreen");
Host.RunFrame();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Execute(line);
    }
    catch (Exception e)
    {
        // As in Unity, an exception in a button's listener is printed and the game goes on.
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
