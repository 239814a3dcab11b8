// A stand-in for the Unity engine: the named buttons, held and released by the program.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly string[] buttonNames = { "Left Flipper", "Right Flipper", "Both Flippers", "Plunger", "Pause", "Menu Up", "Menu Down", "Menu Left", "Menu Right", "Submit", "Cancel" };
        private static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();

        /// <summary>
        /// True while the button is held.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            Check(buttonName);
            return held.Contains(buttonName);
        }

        /// <summary>
        /// True only in the first frame that the button is held.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            Check(buttonName);
            return pressed.Contains(buttonName);
        }

        /// <summary>
        /// Holds the button from the next frame on.
        /// </summary>
        public static void Hold(string buttonName)
        {
            Check(buttonName);
            if (held.Add(buttonName))
            {
                pressed.Add(buttonName);
            }
        }

        public static void Release(string buttonName)
        {
            Check(buttonName);
            held.Remove(buttonName);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        private static void Check(string buttonName)
        {
            if (Array.IndexOf(buttonNames, buttonName) < 0)
            {
                throw new ArgumentException("Input Button " + buttonName + " is not set up");
            }
        }
    }
}
