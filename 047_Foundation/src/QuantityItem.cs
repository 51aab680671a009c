using Foundation.Interfaces;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A toolbox item with the number of copies to create and the network address of the first.
    /// </summary>
    public class QuantityItem<T>
    {
        public QuantityItem(T data)
        {
            Data = data;
            Quantity = 1;
        }

        public static ProductInfoCollection TheProductInfoCollection { get; set; }

        public T Data { get; private set; }

        public int Quantity { get; set; }

        public ushort StartNodeAddress { get; set; }
    }
}
