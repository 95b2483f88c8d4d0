// Stand-in of the Unity engine's scene module (UnityEngine.SceneManagement): only what the scripts
// in src/ call. It is not Unity, and it is not written from Unity's source.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene's objects leave, and the loaded scene's name is kept in Host.scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.objects.Clear();
            Host.scene = sceneName;
        }
    }
}
