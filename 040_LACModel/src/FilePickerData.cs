/*
 * Holds descriptive metadata for a saved file. The parameterised constructor fills defaults and
 * timestamps, while the parameterless one leaves every property null.
 */
using System;

namespace LACModel
{
    public class FilePickerData
    {
        public string Author { get; set; }
        public string Creator { get; set; }
        public string Description { get; set; }
        public string UTCDateCreated { get; set; }
        public string UTCDateModified { get; set; }

        private readonly string _dateFormat = "dd-MM-yyyy HH:mm:ss";

        public FilePickerData()
        {
        }

        public FilePickerData(string author = null, string description = null, string dateCreated = null)
        {
            Creator = "LAC-III";
            Author = author ?? string.Empty;
            Description = description?.Trim() ?? string.Empty;
            // A blank or whitespace dateCreated is replaced by DateTime.Now in _dateFormat; any
            // other value is kept as given, without format checks.
            UTCDateCreated = string.IsNullOrWhiteSpace(dateCreated) ? DateTime.Now.ToString(_dateFormat) : dateCreated;
            UTCDateModified = DateTime.Now.ToString(_dateFormat);
        }
    }
}
