/*
 * QR payload with no members beyond BaseData's Data string.
 */
namespace LACModel
{
    public class QRData : BaseData
    {
        public QRData() : base(null) { }

        public QRData(string data = null) : base(data) { }
    }
}
