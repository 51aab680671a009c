using System;
using System.Collections.Generic;
using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace GarteDor.StateVariables
{
    /// <summary>
    /// Common base of the console state variables. Subclasses set their limits (and, for discrete
    /// ones, their acceptable values) in Initialize before calling the base, which then starts the
    /// value at its default. Every value set is kept to the limits, or moved to the closest
    /// acceptable value.
    /// </summary>
    public abstract class PellenorStateVariable : StateVariable
    {
        protected PellenorStateVariable(ushort classID, eSvValueTypes valueType)
            : base(classID, null, null)
        {
            DataType = valueType;
            ValueTransformEvent += ToAcceptableValue;
            Initialize();
        }

        /// <summary>The values a discrete state variable may take, in ascending order; empty for continuous ones.</summary>
        protected HashSet<double> AcceptableValues { get; } = new HashSet<double>();

        protected virtual void Initialize()
        {
            SetToDefault();
        }

        private object ToAcceptableValue(object value, StateVariable sv)
        {
            double v = Convert.ToDouble(value);
            if (AcceptableValues.Count > 0)
                return AcceptableValues.ClosestTo(v);
            return Math.Max(Convert.ToDouble(Min), Math.Min(Convert.ToDouble(Max), v));
        }
    }
}
