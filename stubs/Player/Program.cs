/*
 * The start: a console program standing in for Unity's player executable. It starts the game
 * server's stand-in on this machine and points the game's server setting at it, or at the server
 * whose address it is given (another player's, so that two data folders share one server).
 * Usage: Player [dataFolder] [resourcesFolder] [serverUrl]; then one command a line on standard input.
 */
using System;
using System.IO;

using Assets.Scripts.Server.Requests;

using GameServer;

using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataFolder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Data");
            var resourcesFolder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "Resources");
            var host = new PlayerHost(dataFolder, resourcesFolder);
            var server = args.Length > 2 ? null : new GameServerStandIn(resourcesFolder);
            var serverUrl = server == null ? args[2] : server.Start();
            Console.WriteLine("Server: " + serverUrl);
            PlayerPrefs.SetString(Request.ServerUrlKey, serverUrl);
            host.Start();
            string line;
            while (!host.IsQuit && (line = Console.ReadLine()) != null)
            {
                Console.Write(host.Execute(line));
            }
            if (server != null) server.Stop();
            return 0;
        }
    }
}
