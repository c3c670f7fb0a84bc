/*
 * The start: a console program standing in for Unity's player executable.
 * Usage: Player [dataFolder] [resourcesFolder]; then one command a line on standard input.
 */
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataFolder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Data");
            var resourcesFolder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "Resources");
            var host = new PlayerHost(dataFolder, resourcesFolder);
            host.Start();
            string line;
            while (!host.IsQuit && (line = Console.ReadLine()) != null)
            {
                Console.Write(host.Execute(line));
            }
            return 0;
        }
    }
}
