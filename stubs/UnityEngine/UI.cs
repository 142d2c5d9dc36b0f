// A plain stand-in for the Unity engine's UI (Text, InputField) and UnityScript's Array.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";

        // The focus, visible to the host.
        public bool isFocused { get; private set; }

        public void Select()
        {
            isFocused = true;
        }

        public void ActivateInputField()
        {
            isFocused = true;
        }
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public void Push(object value)
        {
            items.Add(value);
        }

        public object this[int index]
        {
            get { return items[index]; }
        }
    }
}
