// Stand-in for the Unity engine's UI package (not the package itself): the text and button
// components the scripts set. Adding one gives its object a RectTransform, as in the engine.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
