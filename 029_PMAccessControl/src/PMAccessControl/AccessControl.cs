/*
 * Declares the names the access-control code works with. PMAccessFunctions lists the application's
 * functions, from menu commands to tuning and show-mode tools, and PMUserType lists the roles a
 * user can hold. Each member carries its display text in a DescriptionAttribute, read by
 * reflection from that member's field. A few members also carry a DescriptionText pair of
 * comma-separated labels. Later members of both enums are aliases that reuse an earlier member's
 * value. Neither enum is marked [Flags], so each value is one integer and not a set of bits.
 */
namespace PMAccessControl
{
    /// <summary>
    /// The members without an explicit value count up from All = 0 to AccessLackLimited = 48. With
    /// no [Flags], All is only the value 0 and not a union of the others. OR-ing two values gives
    /// another single number: OpenFile | SaveFile is 3 | 6 = 7, which is Exit.
    /// </summary>
    public enum PMAccessFunctions
    {
        /// <summary>
        /// Because All is 0, default(PMAccessFunctions) and any field that is never assigned read
        /// as All.
        /// </summary>
        [System.ComponentModel.Description("All")]
        All,
        // group menu
        [System.ComponentModel.Description("Application")]
        Aplication,
        /// <summary>
        /// New is 2 and OpenFile is 3. Each value comes from the member's position, so moving or
        /// inserting a member above it changes its number.
        /// </summary>
        [System.ComponentModel.Description("New")]
        New,
        [System.ComponentModel.Description("Open File")]
        OpenFile,
        [System.ComponentModel.Description("Open for Control/Receive")]
        OpenControlReceive,
        [System.ComponentModel.Description("Open for Control/Send")]
        OpenControlSend,
        [System.ComponentModel.Description("Save File")]
        SaveFile,
        [System.ComponentModel.Description("Exit")]
        Exit,
        [System.ComponentModel.Description("Options")]
        Options,
        [System.ComponentModel.Description("Offline Modes")]
        OfflineModes,
        // array definition group
         [System.ComponentModel.Description("Add Array Templates")]
        AddArrayTemplates,
        [System.ComponentModel.Description("Add Speakers")]
        AddSpeakers,
        [System.ComponentModel.Description("Add Amps and DSP")]
        AddAmplifiers,
        [System.ComponentModel.Description("Set Speaker Presets")]
        SetSpeakerTunings,
        // system group
        [System.ComponentModel.Description("Connect"), DescriptionText("Connect,Go Online")]
        GoOnline,
        // online modes
        [System.ComponentModel.Description("Online Modes")]
        OnlineModes,
        /// <summary>
        /// EditGroups is 16. The aliases TouringMenu_EditGroups and EditGroupsAccess are assigned
        /// by name, so they keep following it if it is renumbered.
        /// </summary>
        [System.ComponentModel.Description("Edit Groups")]
        EditGroups,
        /// <summary>
        /// DescriptionText holds a short label and a longer one, separated by a comma. The first
        /// label repeats the Description text, here "Inputs".
        /// </summary>
        [System.ComponentModel.Description("Inputs"), DescriptionText("Inputs,Select Input Sources")]
        SelectInputSources,
        [System.ComponentModel.Description("Test"), DescriptionText("Test,Test System")]
        TestSystem,
        /// <summary>
        /// CalibrateArrays is 19.
        /// </summary>
        [System.ComponentModel.Description("Calibrate Arrays")]
        CalibrateArrays,
        [System.ComponentModel.Description("Tune"), DescriptionText("Tune,Tune System")]
        TuneSystem,
        // measurement
        [System.ComponentModel.Description("Measurement")]
        Measurement,
        // show
        [System.ComponentModel.Description("Show"), DescriptionText("Show,Run Show Modes")]
        RunShowModes,
        // submodes
        [System.ComponentModel.Description("Mode Functions")]
        SubModes,
        // device view
        [System.ComponentModel.Description("Device View")]
        ShowDeviceView,
        // test system modes
        [System.ComponentModel.Description("Amplify Selection")]
        AmplifySelection,
        [System.ComponentModel.Description("Test System Mode Meters")]
        TestSystemModeMeters,
        // bandpass tuning
        [System.ComponentModel.Description("Select Bandpass Multiple / Solo")]
        SelectBandpassMultipleSolo,
        // tune system modes
        [System.ComponentModel.Description("Mute Protection")]
        MuteProtection,
        /// <summary>
        /// GroupArrayTapering (29) uses the same text as CalibrateArrays (19). The label "Calibrate
        /// Arrays" alone therefore cannot tell the two values apart.
        /// </summary>
        [System.ComponentModel.Description("Calibrate Arrays")]
        GroupArrayTapering,
        [System.ComponentModel.Description("Array Shading")]
        ArrayShading,
        [System.ComponentModel.Description("Mute Matrix")]
        MuteMatrix,
        [System.ComponentModel.Description("Delay")]
        Delay,
        [System.ComponentModel.Description("Group EQ")]
        GroupEQ,
        [System.ComponentModel.Description("Tools Ribbon Tab")]
        ToolsTab,
        [System.ComponentModel.Description("Device Access")]
        DeviceAccess,
        [System.ComponentModel.Description("Array Volume")]
        ArrayVolume,
        [System.ComponentModel.Description("Array Level & Shading")]
        ArrayLevelAndShading,
        [System.ComponentModel.Description("Disconnect Channels")]
        DisconnectChannels,
        [System.ComponentModel.Description("Readdress HiQnet")]
        ReaddressHiQnet,
        [System.ComponentModel.Description("Align & Space")]
        AlignAndSpace,
        [System.ComponentModel.Description("Input Meters")]
        InputMeters,
        [System.ComponentModel.Description("Input Priority Status")]
        InputPriorityStatus,
        [System.ComponentModel.Description("AES Status")]
        AESStatus,
        [System.ComponentModel.Description("AES Trims")]
        AESTrims,
        [System.ComponentModel.Description("Sound Check")]
        SOUNDCHECK,
        [System.ComponentModel.Description("EQ Tuning")]
        EQTuning,
        [System.ComponentModel.Description("Set Solo Mode")]
        SetSoloMode,
        /// <summary>
        /// AccessLackLimited is the last member that takes its value from its position, 48. A new
        /// member inserted above it moves everything below it up by one. The aliases move with
        /// their targets, because every alias is assigned by name.
        /// </summary>
        [System.ComponentModel.Description("Limited Access")]
        AccessLackLimited,
        // The application menu's spellings: aliases carrying their member's attributes, so a
        // value's description is the same whichever name it prints as.
        [System.ComponentModel.Description("New")]
        FileMenu_New = New,
        /// <summary>
        /// FileMenu_Open is OpenFile (3). Checking either name tests the same value.
        /// </summary>
        [System.ComponentModel.Description("Open File")]
        FileMenu_Open = OpenFile,
        /// <summary>
        /// FileMenu_OpenForShow resolves to OnlineModes (15), so opening for show is governed by
        /// the Online Modes entry.
        /// </summary>
        [System.ComponentModel.Description("Online Modes")]
        FileMenu_OpenForShow = OnlineModes,
        [System.ComponentModel.Description("Save File")]
        FileMenu_Save = SaveFile,
        [System.ComponentModel.Description("Options")]
        FileMenu_Options = Options,
        [System.ComponentModel.Description("Exit")]
        FileMenu_Exit = Exit,
        [System.ComponentModel.Description("Device Access")]
        TouringMenu_DeviceAccess = DeviceAccess,
        [System.ComponentModel.Description("Connect"), DescriptionText("Connect,Go Online")]
        TouringMenu_GoOnline = GoOnline,
        [System.ComponentModel.Description("Edit Groups")]
        TouringMenu_EditGroups = EditGroups,
        [System.ComponentModel.Description("Inputs"), DescriptionText("Inputs,Select Input Sources")]
        TouringMenu_EditInputSources = SelectInputSources,
        [System.ComponentModel.Description("Test"), DescriptionText("Test,Test System")]
        TouringMenu_TestSystem = TestSystem,
        [System.ComponentModel.Description("Tune"), DescriptionText("Tune,Tune System")]
        TouringMenu_TuneSystem = TuneSystem,
        [System.ComponentModel.Description("Show"), DescriptionText("Show,Run Show Modes")]
        TouringMenu_RunShow = RunShowModes,
        [System.ComponentModel.Description("Add Array Templates")]
        DesignMenu_AddArrays = AddArrayTemplates,
        [System.ComponentModel.Description("Add Speakers")]
        DesignMenu_AddSpeakers = AddSpeakers,
        /// <summary>
        /// DesignMenu_ImportDesignFile, and ImportDesignFileAccess further down, both equal
        /// OfflineModes (9). Importing a design falls under the Offline Modes entry.
        /// </summary>
        [System.ComponentModel.Description("Offline Modes")]
        DesignMenu_ImportDesignFile = OfflineModes,
        [System.ComponentModel.Description("Add Amps and DSP")]
        DesignMenu_AddAmplifiers = AddAmplifiers,
        [System.ComponentModel.Description("Set Speaker Presets")]
        DesignMenu_SetSpeakerTunings = SetSpeakerTunings,
        /// <summary>
        /// PMDeviceAccess, TouringMenu_DeviceAccess and DeviceAccess are all 35. Enum.Parse with
        /// any of these names returns the same value.
        /// </summary>
        [System.ComponentModel.Description("Device Access")]
        PMDeviceAccess = DeviceAccess,
        [System.ComponentModel.Description("Align & Space")]
        AlignElements = AlignAndSpace,
        [System.ComponentModel.Description("Disconnect Channels")]
        Menu_Disconnect = DisconnectChannels,
        /// <summary>
        /// Menu_NetworkAdapter equals Options (8), so whatever allows or denies Options does the
        /// same for the network adapter item.
        /// </summary>
        [System.ComponentModel.Description("Options")]
        Menu_NetworkAdapter = Options,
        [System.ComponentModel.Description("Offline Modes")]
        ImportDesignFileAccess = OfflineModes,
        /// <summary>
        /// ConfigOfflineDesign is AddArrayTemplates (10). Configuring an offline design is checked
        /// as adding array templates.
        /// </summary>
        [System.ComponentModel.Description("Add Array Templates")]
        ConfigOfflineDesign = AddArrayTemplates,
        [System.ComponentModel.Description("Amplify Selection")]
        AmplifySelectionAccess = AmplifySelection,
        [System.ComponentModel.Description("Set Speaker Presets")]
        SpkrTuningsAccess = SetSpeakerTunings,
        [System.ComponentModel.Description("Readdress HiQnet")]
        NetSetterAccess = ReaddressHiQnet,
        /// <summary>
        /// NodeSetterAccess resolves to GoOnline (14), so it carries the "Connect,Go Online"
        /// labels.
        /// </summary>
        [System.ComponentModel.Description("Connect"), DescriptionText("Connect,Go Online")]
        NodeSetterAccess = GoOnline,
        [System.ComponentModel.Description("Edit Groups")]
        EditGroupsAccess = EditGroups,
        [System.ComponentModel.Description("Inputs"), DescriptionText("Inputs,Select Input Sources")]
        SelectSourcesAccess = SelectInputSources,
        [System.ComponentModel.Description("Test"), DescriptionText("Test,Test System")]
        DeviceTestAccess = TestSystem,
        [System.ComponentModel.Description("Input Meters")]
        MeterAccess = InputMeters,
        [System.ComponentModel.Description("Mute Matrix")]
        MatrixMuteAccess = MuteMatrix,
        [System.ComponentModel.Description("Delay")]
        DelayModeAccess = Delay,
        [System.ComponentModel.Description("Measurement")]
        MeasurementModeAccess = Measurement,
        [System.ComponentModel.Description("Show"), DescriptionText("Show,Run Show Modes")]
        RunShowControlAccess = RunShowModes,
        /// <summary>
        /// Readdress and NetSetterAccess both equal ReaddressHiQnet (39).
        /// </summary>
        [System.ComponentModel.Description("Readdress HiQnet")]
        Readdress = ReaddressHiQnet,
        [System.ComponentModel.Description("Align & Space")]
        AlignSpacingObjects = AlignAndSpace,
        [System.ComponentModel.Description("Array Volume")]
        ShowArrayVolume = ArrayVolume,
        [System.ComponentModel.Description("Array Shading")]
        ShowArrayShading = ArrayShading,
        /// <summary>
        /// ShowMuteMatrix is MuteMatrix (31). A member added after the final alias without a value
        /// of its own would take that alias's value plus one. ShowDeviceView is 24, so the new
        /// member would get 25 and become an alias of AmplifySelection.
        /// </summary>
        [System.ComponentModel.Description("Mute Matrix")]
        ShowMuteMatrix = MuteMatrix,
        // The run-show views of rack and speaker information (circuits, thermal, meters) are
        // granted with the sub-mode permission to show devices' views (placeholder: no
        // permission of their own is listed).
        [System.ComponentModel.Description("Device View")]
        ShowRackandSpeakerInfo = ShowDeviceView
    }

    /// <summary>
    /// PMUserType values count up from SystemEngineer = 0 to None = 4.
    /// </summary>
    public enum PMUserType
    {
        /// <summary>
        /// SystemEngineer is 0, so default(PMUserType) and any role field never assigned read as
        /// SystemEngineer, not None.
        /// </summary>
        [System.ComponentModel.Description("Venue (System Engineer)")]
        SystemEngineer,
        [System.ComponentModel.Description("Front Of House Engineer")]
        FoHEngineer,
        [System.ComponentModel.Description("Guest #1")]
        Guest1,
        [System.ComponentModel.Description("Guest #2")]
        Guest2,
        /// <summary>
        /// None is 4, not 0. A variable that was never assigned therefore does not mean "no role".
        /// </summary>
        [System.ComponentModel.Description("None")]
        None,
        /// <summary>
        /// TechnicalEngineer is another name for SystemEngineer (0). It repeats the same
        /// Description, so either name shows "Venue (System Engineer)".
        /// </summary>
        [System.ComponentModel.Description("Venue (System Engineer)")]
        TechnicalEngineer = SystemEngineer
    }
}
