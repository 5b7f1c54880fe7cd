// Stands in for Unity (UnityEngine.UI, and the namespaces that the scripts import and leave unused). Not Unity's code.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.UIElements
{
    public class VisualElement { }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}
