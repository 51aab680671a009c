namespace Foundation.Interfaces
{
    /// <summary>
    /// A state variable (parameter) of a device, with its unit and text forms.
    /// </summary>
    public interface IDeviceStateVariable
    {
        ushort ID { get; }

        string Name { get; }

        eSvUnits UnitType { get; }

        string UnitStringFormat { get; }

        string GetUnitString(eSvUnits unit, string unitStringFormat, bool appendAttribute);

        string UnitPosToString(double position, eSvUnits unit, string unitStringFormat, bool displayUnits);

        void SetValue(object sender, object value);
    }
}
