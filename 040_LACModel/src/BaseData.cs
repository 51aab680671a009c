/*
 * Abstract base whose Data string starts empty, not null, when no data is given.
 */
namespace LACModel
{
    public abstract class BaseData
    {
        public string Data { get; set; }

        public BaseData(string data = null)
        {
            Data = data ?? string.Empty;
        }
    }
}
