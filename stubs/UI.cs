// Stand-in of the Unity engine's UI module (UnityEngine.UI): only what the scripts in src/ call.
// It is not Unity, and it is not written from Unity's source.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    /// <summary>Its label is the Text of a child object.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
