namespace PMShell
{
    /// <summary>
    /// What a venue file entry holds. The writer and the reader name some kinds differently; those
    /// names are aliases of one value (each pair is written by one PMVenueFileWriter method and read
    /// back by the matching PMVenueFileReader method).
    /// </summary>
    public enum EntryType
    {
        Device = 1,
        Container = 2,
        DeviceGroup = 3,
        AccessControl = 4,
        VenueRecall = 5,
        VenueRecallPresets = VenueRecall,
        ExplorerView = 6,
        VenueView = ExplorerView,
        LogicStatements = 7,
        LogicStates = LogicStatements,
        Scheduler = 8,
        EventScheduler = Scheduler,
        GroupingTree = 9,
        VenueGroups = GroupingTree,
        UserGroups = 10,
        EQGroupMapping = 11,
        EQMapping = EQGroupMapping,
        CustomPanel = 12,
        CustomControlPanel = CustomPanel,
        ControlPanel = 13,
        MasterControlPanel = ControlPanel,
        OpenWindows = 14,
        OpenedForms = OpenWindows,
        Model = 15,
        VenueModelInfo = Model,
        GroupingInfo = 16,
        VenueStorageInfo = GroupingInfo,
        ImageLibrarian = 17,
        VenueSpecificInfo = 18,
        VenuePreferences = VenueSpecificInfo,
        BLULinkBus = 19,
        NonHiQNetAVBSpecificInfo = 20,
        NonHiQnetAVBStreams = NonHiQNetAVBSpecificInfo,
        PresetTemplate = 21,
        PresetCollection = PresetTemplate,
        VenueNode = 22,
        VenueNodeInfo = VenueNode,
        CrownChannelMap = 23,
        CrownFsvStoreInfo = CrownChannelMap,
        AVBStreams = 24,
        RackTemplate = 25,
        RackTemplates = RackTemplate,
        Helios = 26,
        GenericSpeaker = Helios,
        HelioCrossoverAssociation = 27,
        BandpassAssociations = HelioCrossoverAssociation,
        RoomCombine = 28,
    }
}
