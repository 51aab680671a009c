namespace LACModel
{
    /// <summary>
    /// Plain settable properties keep it serializable with Newtonsoft.Json.
    /// </summary>
    public class AccessoryModel
    {
        /// <summary>
        /// Accessory type selection value
        /// </summary>
        public AccessoryType Value { get; set; }

        /// <summary>
        /// Determines if accessory is enabled
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Accessory angle value
        /// </summary>
        public float AngleValue { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AccessoryModel()
        {
            // Shares the reset path so a new setting and a reset one always hold the same
            // defaults.
            Refresh();
        }

        /// <summary>
        /// Override constructor using an existing accessory model as template
        /// </summary>
        public AccessoryModel(AccessoryModel accessoryModel)
        {
            // Copies field by field, so the new setting is independent of the template; a null
            // template throws NullReferenceException before any field is set.
            Value = accessoryModel.Value;
            IsEnabled = accessoryModel.IsEnabled;
            AngleValue = accessoryModel.AngleValue;
        }

        /// <summary>
        /// Refreshes an existing accessory model
        /// </summary>
        public void Refresh()
        {
            Value = AccessoryType.None;
            IsEnabled = false;
            AngleValue = 0.0f;
        }
    }
}
