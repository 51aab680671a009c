using System.ComponentModel;
using System.Drawing;
using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// A control bound to state variables through its StateVariableItems. Attached, it hears each
    /// variable's changes (StateVariableValueChanged, on the control's thread) and writes a user's
    /// change to every bound variable with itself as the sender.
    /// </summary>
    public class TeltaNexSVControl : TeltaNexControl
    {
        /// <summary>The bound items, as a list.</summary>
        protected System.Collections.ArrayList _StateVariableItems = new System.Collections.ArrayList();

        private StateVariableItem[] _items
        {
            get { return (StateVariableItem[])_StateVariableItems.ToArray(typeof(StateVariableItem)); }
            // Empty entries (a panel binding nothing for a choice) are not kept.
            set { _StateVariableItems = new System.Collections.ArrayList(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(value, i => i != null))); }
        }

        /// <summary>The change type a control passes to StateVariable.FireChangeNotification after writing a whole value.</summary>
        protected const eSvChangeType FULL_CHANGE_FLAGS = eSvChangeType.ValueChanged;
        private bool _attached;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StateVariableItem[] StateVariableItems
        {
            get { return _items; }
            set
            {
                bool wasAttached = _attached;
                Detach();
                _items = value ?? new StateVariableItem[0];
                if (wasAttached) Attach();
            }
        }

        /// <summary>The first bound variable.</summary>
        [Browsable(false)]
        public StateVariable SV { get { return _items.Length > 0 ? _items[0].SV : null; } }

        public ushort SVID
        {
            get { return _items.Length > 0 ? _items[0].ParamID : (ushort)0; }
            set { if (_items.Length > 0) _items[0].ParamID = value; }
        }

        /// <summary>The control follows its variables; AttachControls turns it on as it attaches the control.</summary>
        public bool LiveControl { get; set; }

        /// <summary>How the designer combines several bound variables into the shown value (for example "Or(P)"), and how the result is read.</summary>
        public string ValueEquation { get; set; }
        public VEQSelect VEQSelection { get; set; }
        public System.Guid GroupID { get; set; }
        public string Grouping { get; set; }

        /// <summary>Told after the user changed the value.</summary>
        public System.EventHandler ValueChanged { get; set; }
        public string AlertString { get; set; }

        [Browsable(false)]
        public bool IsAttached { get { return _attached; } }

        /// <summary>How the control is tied to its variables: svAttached while attached.</summary>
        [Browsable(false)]
        public ControlAttachMode ControlAttachMode { get { return _attached ? ControlAttachMode.svAttached : ControlAttachMode.Normal; } }

        /// <summary>Binds every item to the variable of its parameter id on the object.</summary>
        public virtual void Attach(TELTANEX.VALRIBEX.Storage.Object obj)
        {
            Detach();
            foreach (StateVariableItem item in _items)
            {
                item.OBJ = obj;
                item.SV = obj != null ? obj.StateVariables[item.ParamID] : null;
            }
            Attach();
        }

        /// <summary>Takes these items (already bound to their variables) as the control's and attaches them.</summary>
        public virtual void Attach(StateVariableItem[] svs)
        {
            Detach();
            _items = svs ?? new StateVariableItem[0];
            Attach();
        }

        /// <summary>Subscribes to the bound variables and shows their current value.</summary>
        public virtual void Attach()
        {
            Detach();
            foreach (StateVariableItem item in _items)
                item.SubscribeSvChangedEvents(SvChanged);
            _attached = true;
            AssessControlAttachMode();
            StateVariable sv = SV;
            if (sv != null) StateVariableValueChanged(sv.Object, sv.ID);
        }

        public virtual void Detach()
        {
            foreach (StateVariableItem item in _items)
                item.Detach();
            _attached = false;
        }

        /// <summary>The variables the control is bound to.</summary>
        [Browsable(false)]
        public System.Collections.Generic.List<StateVariable> StateVariables
        {
            get { return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(_items, i => i.SV), v => v != null)); }
        }

        /// <summary>
        /// The access to the bound variables changed: the control is usable when an alert
        /// override is set, or when its first variable is writable.
        /// </summary>
        public virtual void StateVariableAccessChanged()
        {
            StateVariable sv = SV;
            Enabled = OverrideAlert || sv == null || sv.IsWriteable;
            InvalidateEx();
        }

        /// <summary>Puts the first bound variable's value on the clipboard as text.</summary>
        public void CopyStateVariable()
        {
            StateVariable sv = SV;
            if (sv != null && sv.Value != null)
                System.Windows.Forms.Clipboard.SetText(sv.StringValue);
        }

        /// <summary>Sets the bound variables to the value text on the clipboard.</summary>
        public void PasteStateVariable()
        {
            if (System.Windows.Forms.Clipboard.ContainsText())
                SetValue(System.Windows.Forms.Clipboard.GetText());
        }

        /// <summary>Shows the first bound variable's current value again.</summary>
        public void StateVariableValueChanged()
        {
            StateVariable sv = SV;
            StateVariableValueChanged(sv != null ? sv.Object : null, sv != null ? sv.ID : (ushort)0);
        }

        /// <summary>Called once attached, before the first value is shown; subclasses adjust to their variables.</summary>
        public virtual void AssessControlAttachMode()
        {
        }

        private void SvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new SvChangeHandler(SvChanged), sender, sv, type);
                return;
            }
            StateVariableValueChanged(sv.Object, sv.ID);
        }

        /// <summary>A bound variable changed: the base repaints.</summary>
        public virtual void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            InvalidateEx();
        }

        /// <summary>Sets every bound variable to the value in units (the user changed the control).</summary>
        protected void SetUnitValue(double unitValue)
        {
            foreach (StateVariableItem item in _items)
                if (item.SV != null) item.SV.SetValue(this, item.SV.UnitValueToValue(unitValue));
            if (ValueChanged != null) ValueChanged(this, System.EventArgs.Empty);
        }

        /// <summary>A text for a variable that is not a text is read as one of its unit strings ("Locked", "1").</summary>
        private static object TextToValue(StateVariable sv, object value)
        {
            string text = value as string;
            if (text == null || sv.DataType == Foundation.eSvValueTypes.UTF8) return value;
            return sv.UnitValueToValue(sv.UnitStringToUnitValueAttributed(text, sv.UnitType));
        }

        /// <summary>Sets every bound variable to the raw value.</summary>
        protected void SetValue(object value)
        {
            foreach (StateVariableItem item in _items)
                if (item.SV != null) item.SV.SetValue(this, TextToValue(item.SV, value));
            if (ValueChanged != null) ValueChanged(this, System.EventArgs.Empty);
        }

        /// <summary>The first variable's value as its unit string, or Text when unbound.</summary>
        protected string ValueText(bool displayUnits, string format)
        {
            StateVariable sv = SV;
            if (sv == null) return Text;
            // A text variable (a label, a model name) shows its text.
            if (sv.Value is string) return sv.StringValue;
            return sv.UnitValueToUnitStringAttributed(sv.UnitValue, sv.UnitType, format, displayUnits);
        }

        protected void DrawText(Graphics gr, string text, Rectangle r)
        {
            using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                gr.DrawString(text ?? "", Font, b, r, f);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Detach();
            base.Dispose(disposing);
        }
    }
}
