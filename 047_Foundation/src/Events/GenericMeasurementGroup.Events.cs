/*
 * Message types for measurement work: groups and channels being added or removed, received
 * messages, running state, averaging, delay find/set/track results, and panel resets. Each class
 * is a plain property bag with no behavior. Classes with no members carry no data and work only as
 * signals.
 */
using Foundation.Interfaces;
using System.Collections.Generic;

namespace Foundation.Events {
  #region Measurement Events
  /// <summary>
  /// Reports a whole batch of group names for one group type at once, not one event per group.
  /// </summary>
  public class MeasurementAllGroupsAdded { 
    public SAPI_GROUP_TYPE GroupType {get;set;}
    public List<string> GroupNames {get;set;}
  }

  public class MeasurementGroupRemoved { 
    public IMeasurementGroup MsrmtGroup {get;set;}
  }

  public class MeasurementChannelAdded {
    public IMeasurementGroup MsrmtGroup {get;set;}
    public IMeasurementParam MsrmtChannel {get;set;}
  }

  public class MeasurementChannelRemoved { 
    public IMeasurementGroup MsrmtGroup {get;set;}
    public IMeasurementParam MsrmtChannel {get;set;}
  }

  public class MsrmtMsgReceived {
    public ISAPIMsg Message {get;set;}
  }

  public class MsrmtActiveGroupChanged { 
    /// <summary>
    /// True when the active group is the spec kind, false otherwise.
    /// </summary>
    public bool IsSpec {get;set;}
  }

  /// <summary>
  /// Signal with no payload: all measurement groups were cleared.
  /// </summary>
  public class MsrmtGroupsCleared { }

  /// <summary>
  /// Identifies the channel whose delay-tracking state changed by group name, channel name and
  /// group type.
  /// </summary>
  public class DelayTrackStateChanged {
    public string     GroupName   {get;set;}
    public string     ChannelName {get;set;}
    public SAPI_GROUP_TYPE GroupType   {get;set;}
  }

  /// <summary>
  /// IsPlaying gives the new running state of the named channel.
  /// </summary>
  public class MsrmtRunningStatusChangedEvent {
    public string     ChannelName {get;set;}
    public SAPI_GROUP_TYPE GroupType   {get;set;}
    public bool       IsPlaying   {get;set;}
  }

  public class StartMeasMsgReply  {public string  MeasName     {get; set;}}
  public class StopMeasMsgReply   {public string  MeasName     {get; set;}}
  /// <summary>
  /// The graph to clear is identified by both measurement name and group type.
  /// </summary>
  public class ClearMsrmtGraph    {public string  MeasName     {get; set;}  
                                   public SAPI_GROUP_TYPE GroupType {get; set;}}
  public class UpdateMsrmtDisplayGraph { }
  public class MeasurementAveragingChanged { public SAPI_GROUP_TYPE GroupType {get; set;}
                                             public SAPI_AVERAGE AvgValue {get; set;} }
  /// <summary>
  /// DelayOutput holds the delay value found for the named channel.
  /// </summary>
  public class MeasurementFindDelayReply {public string ChannelName {get;set;}
                                          public float DelayOutput {get;set;}}
  public class MeasurementSetDelayReply  {public string ChannelName {get;set;}
                                          public float DelayOutput {get;set;}}

  public class MeasurementTrackDelayStateChanged { public string ChannelName {get;set;}
                                                   public bool IsTrackDelay {get;set;}}
  /// <summary>
  /// Carries a delay value for a channel that arrived from the network.
  /// </summary>
  public class MsrmtSetDelayFromNetwork          { public string ChannelName {get;set;}
                                                   public float DelayOutput {get;set;}}
  /// <summary>
  /// IsExitingMsrmtMode tells handlers whether the reset happens because measurement mode is being
  /// left.
  /// </summary>
  public class ResetMsrmtControlPanel { public bool IsExitingMsrmtMode {get;set;}}
  #endregion

  #region Coherence Events
  /// <summary>
  /// Signals only that the coherence settings changed; listeners read the new values elsewhere.
  /// </summary>
  public class MsrmtCohSettingsChanged { }
  #endregion

  #region Delay Events
  public class MsrmtDelaySettingsChanged { }
  #endregion

  #region Measurement Selection Events
  public class MsrmtChannelsPopulated { }
  #endregion
}
