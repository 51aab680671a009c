using PMShell.Options;
using Utilities;
using Xunit;

namespace Tests.PMShell
{
    public class OptionsPagesTests
    {
        [Fact]
        public void CustomizeWarningsShowsTheStoredFlagsAndAcceptKeepsOnePriority()
        {
            var dialog = new CustomizeWarningsDialogViewModel();
            dialog.UserOptions = WarningOptions.ErrorType | WarningOptions.DeviceCategory | WarningOptions.LowPriority;
            Assert.True(dialog.ErrorType && dialog.DeviceCategory && dialog.LowPriority);
            Assert.False(dialog.WarningType || dialog.ProtocolCategory || dialog.HighPriority);

            // A higher priority wins over a lower one; type and category flags are kept as ticked.
            dialog.HighPriority = true;
            dialog.ProtocolCategory = true;
            dialog.AcceptCustomizedWarnings();
            Assert.Equal(WarningOptions.ErrorType | WarningOptions.DeviceCategory | WarningOptions.ProtocolCategory | WarningOptions.HighPriority,
                dialog.UserOptions);

            // Priorities already ticked stay ticked when new flags are shown.
            dialog.UserOptions = WarningOptions.WarningType | WarningOptions.MediumPriority;
            Assert.True(dialog.HighPriority && dialog.MediumPriority && dialog.WarningType);
            Assert.False(dialog.ErrorType);
        }
    }
}
