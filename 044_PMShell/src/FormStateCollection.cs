using System.Collections.Generic;
using Utilities;

namespace PMShell
{
    /// <summary>
    /// One window set saved with a venue: the panels that were open, in visible order, under the
    /// set's name and caption.
    /// </summary>
    public class FormStateCollection : List<FormState>
    {
        public FormStateCollection(string name)
        {
            Name = name;
            Caption = name;
        }

        public string Name { get; set; }

        public string Caption { get; set; }
    }
}
