using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NasuPinball;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// The start: plays the engine player's part. It loads scene 0, "menu", then runs frames and
    /// reports contacts as typed commands ask, and prints what is on screen.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            Console.WriteLine("commands: press|hold|release BUTTON, frames N, hit|enter|exit NAME, show, quit");
            Run(Console.In, Console.Out);
        }

        /// <summary>
        /// Loads the menu and carries out one command a line until the input ends, quit, or
        /// Application.Quit().
        /// </summary>
        public static void Run(TextReader input, TextWriter output)
        {
            Engine.QuitRequested = false;
            SceneManager.LoadScene("menu");
            Engine.RunFrame();
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                string error = Execute(line.Trim(), output);
                if (error != null)
                {
                    output.WriteLine(error);
                }
            }
        }

        /// <summary>
        /// Carries out one command; returns why it can't, or null.
        /// </summary>
        public static string Execute(string line, TextWriter output)
        {
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "press":
                case "hold":
                case "release":
                    try
                    {
                        Input.GetButton(argument);
                    }
                    catch (ArgumentException)
                    {
                        return "unknown button: " + argument;
                    }
                    if (command == "release")
                    {
                        Input.Release(argument);
                    }
                    else
                    {
                        Input.Hold(argument);
                    }
                    if (command == "press")
                    {
                        RunFrames(1);
                        Input.Release(argument);
                    }
                    return null;
                case "frames":
                    if (!int.TryParse(argument, out int count) || count < 0)
                    {
                        return "frames takes a count: " + argument;
                    }
                    RunFrames(count);
                    return null;
                case "hit":
                case "enter":
                case "exit":
                    return Touch(command, argument);
                case "show":
                    Show(output);
                    return null;
                case "":
                    return null;
                default:
                    return "unknown command: " + command;
            }
        }

        private static void RunFrames(int count)
        {
            for (int i = 0; i < count && !Engine.QuitRequested; i++)
            {
                Engine.RunFrame();
            }
        }

        /// <summary>
        /// Reports that the newest ball hits the named object, enters its trigger or leaves it.
        /// </summary>
        private static string Touch(string command, string name)
        {
            Pinball ball = UnityEngine.Object.FindObjectsOfType<Pinball>().LastOrDefault();
            Collider2D target = GameObject.Find(name)?.GetComponent<Collider2D>();
            if (ball == null)
            {
                return "no ball on the table";
            }
            if (target == null)
            {
                return "no object with a collider named " + name;
            }
            if (command == "hit")
            {
                Engine.ReportCollision(ball.GetComponent<Collider2D>(), target);
            }
            else
            {
                Engine.ReportTrigger(ball.GetComponent<Collider2D>(), target, command == "enter");
            }
            return null;
        }

        /// <summary>
        /// Prints the scene's name, each active object that shows a sprite or a material with its
        /// position, and the objects whose sounds are playing.
        /// </summary>
        private static void Show(TextWriter output)
        {
            output.WriteLine("scene " + Engine.SceneName);
            foreach (GameObject item in Engine.Hierarchy().Where(item => item.activeInHierarchy))
            {
                string look = item.GetComponent<SpriteRenderer>()?.sprite?.name ?? item.GetComponent<MeshRenderer>()?.material?.name;
                if (look != null)
                {
                    output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1} ({2:0.00}, {3:0.00})", item.name, look, item.transform.position.x, item.transform.position.y));
                }
            }
            string[] playing = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(source => source.isPlaying).Select(source => source.gameObject.name).Distinct().ToArray();
            output.WriteLine("playing: " + (playing.Length > 0 ? string.Join(", ", playing) : "nothing"));
        }
    }
}
