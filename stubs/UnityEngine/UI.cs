// Stand-in for the Unity engine's UI text (UnityEngine.UI), which can't run here: it keeps the
// text that was set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
