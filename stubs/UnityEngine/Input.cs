// Part of a plain stand-in for the Unity engine: input, answering what the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Dictionary<string, bool> buttons = new Dictionary<string, bool>();

        public static bool multiTouchEnabled { get; set; }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetButton(string buttonName, bool down)
        {
            buttons[buttonName] = down;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            // An unset axis reads 0 here, while Unity throws an ArgumentException for an axis that
            // is not set up.
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static bool GetButton(string buttonName)
        {
            bool down;
            return buttons.TryGetValue(buttonName, out down) && down;
        }
    }
}
