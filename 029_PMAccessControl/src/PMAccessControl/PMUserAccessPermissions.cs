/*
 * Builds and queries a user's permission tree of SelectPermissionsViewModel nodes.
 * GetDefaultPermissions creates a Root node and seven group nodes in Children: application,
 * offline, go online, online, sub-modes, tools tab and device access. Each group property stores
 * the list returned by that group's Children. IsPermissionAllowed then scans Children and those
 * lists. A function passes when some scanned node has a name among the function's description
 * texts and is not explicitly unchecked.
 */
namespace PMAccessControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AccessControl;

    [Serializable]
    public class PMUserAccessPermissions
    {
        /// <summary>
        /// Named after PMAccessFunctions.All, but IsPermissionAllowed never scans it, and
        /// GetDefaultPermissions adds no groups under it.
        /// </summary>
        SelectPermissionsViewModel _root;

        public List<SelectPermissionsViewModel> OfflineModes
        {
            get
            {
                return _offlineModes;
            }
            set
            {
                _offlineModes = value;
            }
        }
        public List<SelectPermissionsViewModel> OnlineModes
        {
            get { return _onlineModes; }
            set { _onlineModes = value; }
        }

        public List<SelectPermissionsViewModel> GoOnlineModes
        {
            get { return _goOnlineModes; }
            set { _goOnlineModes = value; }
        }

        public List<SelectPermissionsViewModel> ApplicationModes
        {
            get { return _applicationModes; }
            set { _applicationModes = value; }
        }

        /// <summary>
        /// Holds the group nodes themselves. Scanning it lets a function whose description texts
        /// include a group's label be allowed by that group node alone.
        /// </summary>
        public List<SelectPermissionsViewModel> Children { get { return _children; } set { _children = value; } }

        public SelectPermissionsViewModel Root
        {
            get { return _root; }
            set { _root = value; }
        }

        public List<SelectPermissionsViewModel> SubModes
        {
            get { return _subModes; }
            set { _subModes = value; }
        }

        public List<SelectPermissionsViewModel> ToolsTabModes
        {
            get { return _toolsTabModes; }
            set { _toolsTabModes = value; }
        }

        /// <summary>
        /// Unlike the other lists, this one is recreated empty when read as null. A null assignment
        /// here cannot make IsPermissionAllowed throw. The other lists must stay non-null, because
        /// Any throws on a null source.
        /// </summary>
        public List<SelectPermissionsViewModel> DeviceAccessModes
        {
            get
            {
                if (_deviceAccessModes == null)
                {
                    _deviceAccessModes = new List<SelectPermissionsViewModel>();
                }
                return _deviceAccessModes;
            }
            set { _deviceAccessModes = value; }
        }

        /// <summary>
        /// Scans the lists in the order shown and stops at the first match. Only the nodes held
        /// directly in each list are tested, so anything nested below a group's direct children is
        /// never seen. With every list empty the result is false.
        /// </summary>
        public bool IsPermissionAllowed(PMAccessFunctions function)
        {
            return (IsPermissionsAllowed(function, Children) ||
                   IsPermissionsAllowed(function, ApplicationModes) ||
                   IsPermissionsAllowed(function, OfflineModes) ||
                   IsPermissionsAllowed(function, GoOnlineModes) ||
                   IsPermissionsAllowed(function, OnlineModes) ||
                   IsPermissionsAllowed(function, SubModes) ||
                   IsPermissionsAllowed(function, ToolsTabModes) ||
                   IsPermissionsAllowed(function, DeviceAccessModes) );
        }

        /// <summary>
        /// Initialised empty so that a fresh instance answers false for every function instead of
        /// throwing. GetDefaultPermissions fills _children and replaces the seven group lists.
        /// </summary>
        private List<SelectPermissionsViewModel> _children = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _applicationModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _offlineModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _goOnlineModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _onlineModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _subModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _toolsTabModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _deviceAccessModes = new List<SelectPermissionsViewModel>();
        private List<SelectPermissionsViewModel> _runShowModes = new List<SelectPermissionsViewModel>();

        /// <summary>
        /// A model counts when its Name is one of the function's description texts and its
        /// IsChecked is true or null, so only false denies. The texts are rebuilt for every model
        /// tested. Example: with texts {"A", "B"}, a node A with null or a node B with true allows,
        /// while a lone node A with false denies.
        /// </summary>
        private bool IsPermissionsAllowed(PMAccessFunctions pmAccessFunctions, List<SelectPermissionsViewModel> selectPermissionsViewModels)
        {
            return selectPermissionsViewModels.Any(model=>PMUser.GetEnumerationDescriptionText(pmAccessFunctions).Contains(model.Name) && model.IsChecked == null) ||
                selectPermissionsViewModels.Any(model=>PMUser.GetEnumerationDescriptionText(pmAccessFunctions).Contains(model.Name) && model.IsChecked != null && (bool)model.IsChecked);
        }

        /// <summary>
        /// Each step assigns a group's Children to its property before adding the group to
        /// Children. The resulting order of Children is application, offline, go online, online,
        /// sub-modes, tools tab, device access.
        /// </summary>
        public static PMUserAccessPermissions GetDefaultPermissions()
        {
            var accessPermissions = new PMUserAccessPermissions();
            accessPermissions.Root = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.All), true);

            var applicationModesPermissions = GetApplicationModesPermissions();
            accessPermissions.ApplicationModes = applicationModesPermissions.Children;
            accessPermissions.Children.Add(applicationModesPermissions);

            var offlineModesPermissions = GetOfflineModesPermissions();
            accessPermissions.OfflineModes = offlineModesPermissions.Children;
            accessPermissions.Children.Add(offlineModesPermissions);

            // GoOnline, ToolsTab and DeviceAccess get group nodes with no children. Until
            // something is added to their lists, only the group node in Children can match.
            var goOnlinePermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.GoOnline), true);
            accessPermissions.GoOnlineModes = goOnlinePermissions.Children;
            accessPermissions.Children.Add(goOnlinePermissions);

            // Receives accessPermissions by reference, and what it returns holds six direct
            // children.
            var onlineModesPermissions = GetOnlineModesPermissions(ref accessPermissions);
            accessPermissions.OnlineModes = onlineModesPermissions.Children;
            accessPermissions.Children.Add(onlineModesPermissions);

            var subModesPermissions = GetSubModesPermissions();
            accessPermissions.SubModes = subModesPermissions.Children;
            accessPermissions.Children.Add(subModesPermissions);

            var toolsTabPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.ToolsTab), true);
            accessPermissions.ToolsTabModes = toolsTabPermissions.Children;
            accessPermissions.Children.Add(toolsTabPermissions);

            var deviceAccessPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.DeviceAccess), true);
            accessPermissions.DeviceAccessModes = deviceAccessPermissions.Children;
            accessPermissions.Children.Add(deviceAccessPermissions);

            return accessPermissions;
        }

        private static SelectPermissionsViewModel GetApplicationModesPermissions()
        {
            // Seven leaves, each named with GetEnumerationDescription. A function matches one only
            // if one of its description texts equals that label.
            var applicationModesPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.Aplication), true)
            {
                Children =
                {
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.New), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.OpenFile), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.OpenControlReceive), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.OpenControlSend), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.SaveFile), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.Options), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.Exit), true)
                }
            };
            return applicationModesPermissions;
        }

        private static SelectPermissionsViewModel GetOfflineModesPermissions()
        {
            // Four leaves, tested through OfflineModes.
            var offlineModesPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.OfflineModes), true)
            {
                Children =
                {
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AddArrayTemplates), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AddSpeakers), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AddAmplifiers), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.SetSpeakerTunings), true)
                }
            };
            return offlineModesPermissions;
        }

        private static SelectPermissionsViewModel GetOnlineModesPermissions(ref PMUserAccessPermissions accessPermissions)
        {
            var onlineModesPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.OnlineModes), true)
            {
                Children =
                {
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.EditGroups), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.SelectInputSources), true)
                }
            };

            // TestSystem, TuneSystem and RunShowModes come from helpers but are plain leaves with
            // no children. Being direct children of the online group, they are tested through
            // OnlineModes. They follow EditGroups and SelectInputSources in the order added.
            var testSystemModesPermissions = GetTestSystemModesPermissions();

            onlineModesPermissions.Children.Add(testSystemModesPermissions);

            var tuneSystemModes = GetTuneSystemModesPermissions();

            onlineModesPermissions.Children.Add(tuneSystemModes);
            onlineModesPermissions.Children.Add(new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.Measurement), true));
            var runShowPermissions = GetRunShowModesPermissions();
            onlineModesPermissions.Children.Add(runShowPermissions);
            return onlineModesPermissions;
        }

        /// <summary>
        /// Returned as a leaf. It is reachable only as a child of the online group.
        /// </summary>
        private static SelectPermissionsViewModel GetRunShowModesPermissions()
        {
            return new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.RunShowModes), true);
        }

        private static SelectPermissionsViewModel GetSubModesPermissions()
        {
            // Seventeen leaves. SubModes holds them directly, so unchecking one denies any
            // function whose only matching text is that leaf's label, whatever the group node's
            // state.
            var subModesPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.SubModes), true)
            {
                Children =
                {
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.ShowDeviceView), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AmplifySelection), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.DisconnectChannels), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.TestSystemModeMeters), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.MuteProtection), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.GroupArrayTapering), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.MuteMatrix), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.SelectBandpassMultipleSolo), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.ReaddressHiQnet), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.Delay), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.GroupEQ), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.ArrayLevelAndShading), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AlignAndSpace), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.InputMeters), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.InputPriorityStatus), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AESStatus), true),
                    new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.AESTrims), true)
                }
            };
            return subModesPermissions;
        }

        private static SelectPermissionsViewModel GetTestSystemModesPermissions()
        {
            // A single leaf with no children, added to the online group.
            var testSystemModesPermissions = new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.TestSystem), true);

            return testSystemModesPermissions;
        }

        private SelectPermissionsViewModel GetCalibrateArrayModesPermissions()
        {
            return new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.CalibrateArrays), true);
        }

        private static SelectPermissionsViewModel GetTuneSystemModesPermissions()
        {
            // A single leaf with no children, added to the online group after TestSystem.
            return new SelectPermissionsViewModel(PMUser.GetEnumerationDescription(PMAccessFunctions.TuneSystem), true);
        }
    }
}
