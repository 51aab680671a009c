/*
 * Lets an editor read and write one value, held in memory, as a named property of a logic object
 * through IPropertyWrapper. It records the owner and property name, stores the value itself, and
 * tells ValueChanged subscribers the old and new values whenever the stored value actually
 * changes.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Caliburn.Micro;

namespace Foundation.Interfaces
{
    public class LogicObjectEditorProperty : IPropertyWrapper
    {
        #region IDeviceEditorProperty Members

        public event Action<object, object> ValueChanged;
        public ILogicObject LogicObject { get; private set; }

        private object _propertyValue = null;
        public object PropertyValue
        {
            get { return _propertyValue; }
            set
            {
                // Values that are equal by object.Equals raise no event; setting 5 while 5 is held
                // does nothing.
                if (!Equals(_propertyValue, value))
                {
                    var oldValue = _propertyValue;
                    _propertyValue = value;
                    // The handler is copied first so a subscriber removing itself after the null
                    // check cannot cause a null call.
                    var tmp = ValueChanged;
                    if (tmp != null)
                    {
                        tmp(oldValue, _propertyValue);
                    }
                }
            }
        }

        public object ExtraParam { get; set; }
        public string EditorDisplayName { get; set; }
        public override string ToString()
        {
            // Editors with no name, or only whitespace, show a prompt instead.
            return !string.IsNullOrWhiteSpace(EditorDisplayName) ? EditorDisplayName : @"Click to launch Editor...";
        }

        public string PropertyName { get; private set; }

        #endregion

        public LogicObjectEditorProperty(ILogicObject owner, string propertyName)
        {
            LogicObject = owner;
            PropertyName = propertyName;

        }

        public LogicObjectEditorProperty(ILogicObject owner, Expression<Func<object>> propertyName)
        {
            LogicObject = owner;
            // Takes the member name from a lambda such as () => owner.Gain, giving "Gain".
            PropertyName = propertyName.GetMemberInfo().Name;

        }

        #region IPropertyWrapper Members

        /// <summary>
        /// The component argument is ignored; the value lives in this wrapper, not on the
        /// component.
        /// </summary>
        public object GetValue(object component)
        {
            return PropertyValue;
        }

        public void SetValue(object component, object newValue)
        {
            PropertyValue = newValue;
        }

        #endregion
    }
}
