/*
 * Attributes name a bool property that enables a tab and the enum modes that select it, and the
 * mode list is checked on construction.
 */
using System;

namespace Foundation
{
    public class ModeBindingEnableTabAttribute : Attribute
    {
        public ModeBindingEnableTabAttribute(string boolProperty)
        {
            this.BoolProperty = boolProperty;
        }

        public string BoolProperty { get; protected set; }
    }

    public class ModeBindingSelectTabAttribute : Attribute
    {
        public ModeBindingSelectTabAttribute(params object[] modes)
        {
            // Params delivers the modes as objects. Any element that is null or not a boxed enum
            // throws ArgumentException.
            var modeList = new Enum[modes.Length];
            for (int i = 0; i < modes.Length; ++i)
            {
                var mode = modes[i] as Enum;
                if (mode == null)
                {
                    throw new ArgumentException("mode must be an Enum");
                }

                modeList[i] = mode;
            }

            this.Modes = modeList;
        }

        public Enum[] Modes { get; protected set; }
    }
}
