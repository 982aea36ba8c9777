// The host's part: starts in the Menu scene and reads one command a line from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Begin();
        string line;
        while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
        {
            Host.Execute(line);
        }
    }
}
