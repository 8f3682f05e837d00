// Part of a plain stand-in for the Unity engine: legacy animation clips by name (their states are kept, nothing is animated).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();

        /// <summary>The state of the clip of that name (added on first use; the first one is the default clip).</summary>
        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states)
                    if (s.name == name)
                        return s;
                AnimationState state = new AnimationState();
                state.name = name;
                states.Add(state);
                return state;
            }
        }

        /// <summary>Plays the default clip; false when there is none.</summary>
        public bool Play()
        {
            return states.Count > 0;
        }
    }
}
