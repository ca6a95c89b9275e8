// Stands in for Unity's engine: the UI components and scene loading that the game's scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1;
        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, the objects not kept go and the host's builder for the name runs.</summary>
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
    }
}
