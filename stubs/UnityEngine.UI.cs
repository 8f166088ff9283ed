// Part of the Unity engine's stand-in: its UI and scene namespaces.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
}
