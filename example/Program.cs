using System;

namespace Example
{
    public static class Program
    {
        /// <summary>Starts at the home scene, then runs one command a line from standard input.</summary>
        public static void Main()
        {
            Scenes.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { Commands.Run(line); }
                catch (ArgumentException e) { Console.WriteLine(e.Message); }
            }
        }
    }
}
