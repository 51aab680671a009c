/*
 * Plain message class that carries one IMeasurementGroup in a settable property.
 */
using Foundation.Interfaces;

namespace Foundation.Events
{
    public class MeasurementGroupAdded
    {
        public IMeasurementGroup MsrmtGroup { get; set; }
    }
}
