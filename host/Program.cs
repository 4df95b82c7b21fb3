// The Unity player: registers the game's scenes and prefabs and runs the player loop on standard input.
using System;

class Program
{
    static void Main(string[] args)
    {
        Start.Definicje.Zarejestruj();
        UnityEngine.Player.Run(Console.In, args.Length > 0 ? args[0] : null);
    }
}
