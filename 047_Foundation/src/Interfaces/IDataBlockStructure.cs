namespace Foundation.Interfaces
{
    /// <summary>
    /// Definition of data and it type
    /// </summary>
    public interface IDataBlockStructure
    {
        /// <summary>
        /// SoundObject data type
        /// </summary>
        SAPI_DATA_TYPE DataType { get; set; }
        /// <summary>
        /// SoundObject size
        /// </summary>
        int Size { get; set; }
        /// <summary>
        /// Actual Data
        /// </summary>
        float[] Data { get; set; }
    }
}
