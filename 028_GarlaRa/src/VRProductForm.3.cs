using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Shared.ProcessMessage;
using TELTANEX.VALRIBEX.Storage;
using Storage        = TELTANEX.VALRIBEX.Storage;
using CyriTix;
using CyriTix.ProductControls;
using Utilities;
using CrownLanguageFonts;
using GarlaRa.Panels;

namespace GarlaRa
{
    public partial class VRProductForm : CrownRecallSupportMasterProductForm
    {
    }
}
