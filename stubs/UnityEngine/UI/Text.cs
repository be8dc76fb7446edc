// Stand-in for the Unity engine's UI text, not the engine: it holds the text and draws nothing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
