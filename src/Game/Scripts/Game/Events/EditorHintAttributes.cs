using System;

namespace Game
{
    /// <summary>
    /// The group an event action, condition or consideration is listed under in the event editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class Group : Attribute
    {
        public Group(string name)
        {
        }
    }

    /// <summary>
    /// Help text the event editor shows beside a variable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TextHint : Attribute
    {
        public TextHint(string text)
        {
        }
    }

    /// <summary>
    /// How the event editor shows a variable (e.g. "Selection").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EditorHint : Attribute
    {
        public EditorHint(string hint)
        {
        }
    }
}
