using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using CyriTix;
using Utilities;

namespace GarlaRa
{
    using Storage        = TELTANEX.VALRIBEX.Storage;
    public partial class VRProductForm : CrownRecallSupportMasterProductForm
    {
    }
}
