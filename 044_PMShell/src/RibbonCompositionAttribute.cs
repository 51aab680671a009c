using System;

namespace PMShell
{
    /// <summary>
    /// Puts a view model's public method into the application menu through the ribbon composer:
    /// the entry's caption, its place (entries are ordered by it) and the tool's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RibbonCompositionAttribute : Attribute
    {
        public RibbonCompositionAttribute(string caption, int position, string name)
        {
            Caption = caption;
            Position = position;
            Name = name;
        }

        public string Caption { get; private set; }

        public int Position { get; private set; }

        public string Name { get; private set; }
    }
}
