/*
 * Message types for the performance meter: group dialog actions, venue and circuit changes,
 * amplification, bandpass and meter-type selection, theme changes and selection shifts. Most are
 * mutable property bags. PMThemeChangeEvent sets its theme only through its constructor, and some
 * classes expose public fields rather than properties.
 */
using Foundation.Enumerations;
using Foundation.Interfaces;
using System;
using System.Collections.Generic;

namespace Foundation.Events {
  /// <summary>
  /// The classes from here to PMGroupCancelEvent are payload-free signals, one for each group
  /// editing action.
  /// </summary>
  public class PMGroupNewEvent        { }
  public class PMGroupEditEvent       { }
  public class PMGroupDeleteEvent     { }
  public class PMGroupDuplicateEvent  { }
  public class PMGroupRenameEvent     { }
  public class PMGroupOKEvent         { }
  public class PMGroupCancelEvent     { }

  public class CustomCircuitChangedEvent { }
  public class VenueModelLoadedEvent { }

  public class PMAmplifyEvent {
    public AmplificationState State {get;set;}
    public bool DoZoom {get;set;}
    /// <summary>
    /// Maps each venue element key to a boolean status for that device.
    /// </summary>
    public Dictionary<IVenueElementKey, bool> DeviceStatus {get;set;}
  }

  /// <summary>
  /// Gives both names so handlers can find the entry under OldName and rename it to NewName.
  /// </summary>
  public class CollectionNameChangedEvent {
      public string OldName { get; set; }
      public string NewName { get; set; }
      public IVenueElementKey Key { get; set; }
  }

  /// <summary>
  /// Bandpass is typed as object, so handlers must cast it to the type they expect.
  /// </summary>
  public class PMBandpassSelectionChangeEvent { public Object Bandpass {get; set;} }
  public class PMMeterTypeChangeEvent         { public PMMeterType NewType {get; set;}
                                                /// <summary>
                                                /// StartMeters tells handlers whether meters should
                                                /// start after the type changes.
                                                /// </summary>
                                                public bool StartMeters {get;set;}}
  public class PMMeterKindChangeEvent         { public PMMeterKind NewKind {get; set;}}

  public class PMGenericSpeakersLoaded        { }
  public class PMArrayConfigDialogChanged     { public bool IsChanged {get; set;} }
  public class PMOpenForControlSyncCompleteEvent     { }
  public class PMRearFiringChangedEvent       { }
  public class PMNodeSyncCompletedEvent {
    public INode OnlineNode {get; set;}}

  /// <summary>
  /// A public field rather than a property turns bandpass multi-select on or off.
  /// </summary>
  public class PMEnableBandpassMultiSelect    { public bool enable; }
  
  public class PMThemeChangeEvent {
    public PMThemeChangeEvent(PMThemes theme) { ChangedToTheme = theme; }
    /// <summary>
    /// Set only in the constructor, so the theme cannot change after the event is created.
    /// </summary>
    public PMThemes ChangedToTheme { get; private set; }
  }

  /// <summary>
  /// Lists items added to and removed from the selection, plus the source of the change.
  /// </summary>
  public class ShiftSelectionEvent {
    public Object[]           SelectedItems;
    public Object[]           DeselectedItems;
    public SelectionSourceType SourceType;
  }
}
