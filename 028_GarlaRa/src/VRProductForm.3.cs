using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Storage        = TELTANEX.VALRIBEX.Storage;
using CyriTix;
using Utilities;

namespace GarlaRa
{
    public partial class VRProductForm : CrownRecallSupportMasterProductForm
    {
    }
}
