// The start: Unity's player for the game's scripts. It registers the scene builders, loads the
// title scene, and reads the player's input from standard input, one command a line:
//   click NAME        press the active button of that name (or ending in /NAME)
//   wait SECONDS      run that many seconds of frames
//   mouse X Y down|up move the pointer to screen pixel X,Y and press or release it
//   key NAME          tap a key (Escape)
//   show              print the scene's name and every active text
//   ads on|off        a video and an interstitial are loaded, or none (none at start)
//   network on|off    the device is online or not (online at start)
//   quit              leave the game (the app is paused, as closing it on a phone does)
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--prefs") PlayerPrefs.Path = args[1];
            SceneManager.asyncLoadSeconds = 1;
            Scenes.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0 || w[0].StartsWith("#")) continue;
                if (w[0] == "quit") break;
                Console.WriteLine(Run(w));
            }
            PlayerLoop.Pause(true);
            return 0;
        }

        static string Run(string[] w)
        {
            switch (w[0])
            {
                case "click":
                    return Scenes.Click(w[1]) ? "clicked " + w[1] : "no active button " + w[1];
                case "wait":
                    PlayerLoop.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
                    return "waited " + w[1] + "s";
                case "mouse":
                    Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                    Input.SetMouseButton(w.Length < 4 || w[3] == "down");
                    PlayerLoop.Frame();
                    return "mouse " + w[1] + " " + w[2] + " " + (w.Length < 4 ? "down" : w[3]);
                case "key":
                    Input.TapKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                    PlayerLoop.Frame();
                    return "key " + w[1];
                case "show":
                    return Scenes.Show();
                case "ads":
                    ASCSDKInterface.Instance.videoReady = ASCSDKInterface.Instance.intersReady = w[1] == "on";
                    return "ads " + w[1];
                case "network":
                    Application.internetReachability = w[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                    return "network " + w[1];
                default:
                    return "commands: click NAME, wait SECONDS, mouse X Y down|up, key NAME, show, ads on|off, network on|off, quit";
            }
        }
    }
}
