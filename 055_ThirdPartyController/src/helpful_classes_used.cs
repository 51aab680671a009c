/*
 * Declares an interface that reports a templated field's kind, picked from the four-value enum
 * below.
 */
using System.Windows;
using System.Security.Cryptography;
using Utilities;

namespace ThirdPartyController
{
    public interface ITemplateSelectedField
    {
        TemplatedFieldType FieldType { get; }
    }

    public enum TemplatedFieldType {
         TextDrivenComboBox
        ,IndexDrivenComboBox
        ,TextBox
        ,Blank
    }   
}
