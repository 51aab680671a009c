using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using WelneTix;
using Xunit;

namespace Tests.WelneTix
{
    public class WelneTixPanelTests
    {
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void PilotToneDetectorPanelSetsTheChannelsThreshold()
        {
            NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(NodeCollectionManager.Instance);
            var node = new WelneTixBase(61, false, null, false);
            using (var form = new PilotToneDetector(node))
            {
                Find<TeltaNexSpinner>(form, "spLowerThresholdCH1").Bump(3);
                Assert.Equal(3, System.Convert.ToInt32(node.ObjPilotToneDetector[0].StateVariables[2].Value));
                Assert.Equal(0, System.Convert.ToInt32(node.ObjPilotToneDetector[1].StateVariables[2].Value));
            }
        }
    }
}
