// Stand-in for the Unity engine's scene switch that src/ calls.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene of that name takes the place of this one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}
