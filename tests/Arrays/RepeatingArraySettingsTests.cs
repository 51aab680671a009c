/*
 * Checks through reflection how the internal comparer reacts to a template change. The cases are
 * growing the count, linking arrays that differ, and shrinking a filled symmetric template. It
 * also drives the group options dialog for a distributed subwoofer against a mocked options
 * object. The comparer is built from two mocked option sets plus three flags. Its answers are read
 * by name through a small lookup function.
 */
using System;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using Caliburn.Micro;
using Moq;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Xunit;

namespace Tests.Arrays
{
    // Repeating arrays: changing a repeating array template's options goes through
    // RATSettingsComparer (048, internal), which says how many arrays to add or remove and
    // whether the user must confirm the DSP settings that will be reset.
    public class RepeatingArraySettingsTests
    {
        /// <summary>
        /// Mocks only the four getters the comparer is given here. Every other member keeps Moq's
        /// default.
        /// </summary>
        private static IRepeatingArrayOptions Options(int count, bool link = false, bool insideOut = false, DroppedArrayType type = DroppedArrayType.RepeatingArray)
        {
            var o = new Mock<IRepeatingArrayOptions>();
            o.SetupGet(x => x.RepeatingArrayCount).Returns(count);
            o.SetupGet(x => x.LinkHardwareConfiguration).Returns(link);
            o.SetupGet(x => x.HasInsideOutSymmetry).Returns(insideOut);
            o.SetupGet(x => x.ArrayType).Returns(type);
            return o.Object;
        }

        /// <summary>
        /// Loads the internal comparer from the PMComponents assembly, found through MeterTypes.
        /// Passing true makes a missing type throw at once. The constructor takes, in order: old
        /// options, new options, whether the template is filled, whether the arrays differ, and
        /// whether they hold only subs.
        /// </summary>
        private static Func<string, object> Compare(IRepeatingArrayOptions oldOptions, IRepeatingArrayOptions newOptions, bool isFilled, bool areArraysDifferent, bool containOnlySub)
        {
            var type = typeof(global::PMComponents.MeterTypes).Assembly.GetType("PMComponents.RepeatingArrayTemplateHelper.RATSettingsComparer", true);
            var comparer = Activator.CreateInstance(type, oldOptions, newOptions, isFilled, areArraysDifferent, containOnlySub);
            // "Message" is not a property, so that one name calls GetChangedSettings. Any other
            // name is read as a property of the comparer.
            return name => name == "Message" ? type.GetMethod("GetChangedSettings").Invoke(comparer, null) : type.GetProperty(name).GetValue(comparer);
        }

        [Fact]
        public void GrowingTheCountAddsArraysWithoutAsking()
        {
            // Going from 2 to 5 arrays gives an increment of 3 and a decrement of 0. A pure
            // increase asks nothing and lists no resets.
            var result = Compare(Options(2), Options(5), true, false, false);
            Assert.True((bool)result("HasCountChanged"));
            Assert.Equal(3, result("IncrementCount"));
            Assert.Equal(0, result("DecrementCount"));
            Assert.False((bool)result("ShowConfirmationDialog"));
            Assert.Empty((ChangedSettingsMessage)result("Message"));
        }

        [Fact]
        public void LinkingDifferentArraysAsksAndListsTheSettingsReset()
        {
            // The count stays at 3. Only linking the hardware configuration of arrays that differ
            // changes, and that alone requires confirmation.
            var result = Compare(Options(3), Options(3, link: true), true, true, false);
            Assert.True((bool)result("ShowConfirmationDialog"));
            var message = (ChangedSettingsMessage)result("Message");
            Assert.Equal(new[] { "First Container will be duplicated", "The following parameters will be changed to the default values" }, message.Select(m => m.Message));
            Assert.Contains("Calibration Settings", message[1].SubMessages);

            // arrays of subs only have no calibration to reset
            var subs = (ChangedSettingsMessage)Compare(Options(3), Options(3, link: true), true, true, true)("Message");
            Assert.DoesNotContain("Calibration Settings", subs[1].SubMessages);
            Assert.Contains("Delay Values", subs[1].SubMessages);
        }

        [Fact]
        public void ShrinkingAFilledSymmetricTemplateRemovesArraysAfterConfirmation()
        {
            // Going from 4 to 2 arrays gives a decrement of 2. On a filled template this needs
            // confirmation.
            var result = Compare(Options(4), Options(2, insideOut: true), true, false, false);
            Assert.Equal(2, result("DecrementCount"));
            Assert.Equal(0, result("IncrementCount"));
            Assert.True((bool)result("ShowConfirmationDialog"));

            // an empty template changes without asking
            Assert.False((bool)Compare(Options(4), Options(2, insideOut: true), false, false, false)("ShowConfirmationDialog"));
        }
        // The group options dialog of a repeating array: a subwoofer group shows its orientation
        // row (not the configuration one), and choosing an item writes it into the options.
        [Fact]
        public void SubwooferGroupDialogWritesTheChosenOrientation()
        {
            // IoC.GetInstance is global, so the old resolver is kept and put back in the finally
            // block.
            var old = IoC.GetInstance;
            // Only the enum description cache is resolved. Any other service request gets null.
            IoC.GetInstance = (t, k) => t == typeof(IEnumDescConverterCache) ? new global::Storage.EnumDescConverterCache() : null;
            try
            {
                var options = new Mock<IRepeatingArrayOptions>();
                // SetupAllProperties makes the setters store values, so the test can read back
                // what the dialog writes. ArrayType is then fixed to a distributed subwoofer.
                options.SetupAllProperties();
                options.SetupGet(o => o.ArrayType).Returns(DroppedArrayType.DistributedSubwoofer);
                options.Object.DistributedSubwooferOrientation = DistributedSubwooferOrientation.Classic;
                var dialog = new RepeatingArrayOptionsViewModel();
                dialog.SetRepeatingArrayOptions(options.Object, true);

                Assert.Equal("Subwoofer Group Options", dialog.DisplayName);
                // The repeating-array orientation row exists but is hidden for a subwoofer group.
                Assert.False(dialog.Options.OfType<RATOption<RepeatingArrayOrientation>>().Single().IsVisible);
                var orientation = dialog.Options.OfType<RATOption<DistributedSubwooferOrientation>>().Single();
                Assert.True(orientation.IsVisible && orientation.IsEnabled);
                var classic = orientation.Items.Single(i => i.Value == DistributedSubwooferOrientation.Classic);
                Assert.True(classic.IsChecked);

                // Checking Render writes it into the options and unchecks Classic, so only one
                // item stays checked.
                orientation.Items.Single(i => i.Value == DistributedSubwooferOrientation.Render).IsChecked = true;
                Assert.Equal(DistributedSubwooferOrientation.Render, options.Object.DistributedSubwooferOrientation);
                Assert.False(classic.IsChecked);

                // The array count in the dialog goes straight through to RepeatingArrayCount.
                dialog.NumberOfArrays = 6;
                Assert.Equal(6, options.Object.RepeatingArrayCount);
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }
    }
}
