// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), which can't run
// here: scenes are not written, so loading one drops the current scene's objects but those kept
// by DontDestroyOnLoad, and the host builds the new scene's objects.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in EngineLoop.objects.ToArray())
            {
                if (!go.kept)
                {
                    go.Destroy();
                    EngineLoop.objects.Remove(go);
                }
            }
        }
    }
}
