// Part of a plain stand-in for the Unity engine: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField]
        bool isEnabled = true;

        /// <summary>Changing it on an active object in the scene calls OnEnable/OnDisable.</summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour && gameObject.activeInHierarchy && gameObject.live)
                    Engine.Send((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
