// The start: registers the five scenes with the engine stand-in, loads the main menu and runs the
// commands typed on standard input until its end or until the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Register();
        Engine.Load(0);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Host.Execute(line, Console.Out);
        }
    }
}
