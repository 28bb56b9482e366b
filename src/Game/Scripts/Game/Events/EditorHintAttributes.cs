using System;

namespace Game
{
    /// <summary>
    /// The group an event action, condition or consideration is listed under in the event editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class Group : Attribute
    {
        private readonly string name;

        public Group(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// Help text the event editor shows beside a variable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TextHint : Attribute
    {
        private readonly string text;

        public TextHint(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
        }
    }

    /// <summary>
    /// How the event editor shows a variable (e.g. "Selection").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EditorHint : Attribute
    {
        private readonly string hint;

        public EditorHint(string hint)
        {
            this.hint = hint;
        }

        public string Hint
        {
            get { return hint; }
        }
    }
}
