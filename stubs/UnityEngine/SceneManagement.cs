// Stand-in for the Unity engine: UnityEngine.SceneManagement (SceneManager, LoadSceneMode) and UnityEngine.UI (Text).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame; a name missing from the scene list is an error, as in the engine.
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.pending = sceneName;
            }
            else
            {
                Debug.Log("Error: scene '" + sceneName + "' is not in the scene list");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
