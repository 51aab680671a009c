/*
 * Turns a line-array template dropped on the venue into speaker arrays, grouping templates and
 * view models. HandleDrop picks one of three paths: a LAC import that builds subwoofer ground
 * stacks, a multi-drop path that asks the user for repeat options or spaces fills evenly, or an
 * XML path that walks nested VenueGroup elements and places each VenueShape. Every path registers
 * a master template with GroupingToolboxViewModel first, then hangs child templates and array keys
 * under it. New view models are appended to the caller's list. IncrementArrayCount reuses the
 * multi-drop builders to add arrays to a group that already exists.
 */
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using Utilities;

namespace PMComponents
{
  /// <summary>
  /// Handles the process of building arrays from line array templates.
  /// </summary>
  public class LineArrayBuilder : AbstractArrayBuilder
  {

    /// <summary>
    /// the template information for the object that was dropd into the venue.
    /// </summary>
    IPMLineArrayTemplateInfo _lineArray { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public LineArrayBuilder( IPMLineArrayTemplateInfo lineArray )
    {
      _lineArray = lineArray;
    }

    protected override void HandleDrop( Point position, List<ContainerPanelViewModel> viewModels )
    {
      // IsLACImport is tested before IsVariableCount, so a template with both flags set always
      // takes the import path.
      if( _lineArray.IsLACImport )
      {
        _lineArray.StackCount = 4;
        MakeImportedTemplate( _lineArray, position, viewModels );
      }
      else if( _lineArray.IsVariableCount )
      {
        // this is for multidrop arrays
        XAttribute d = _lineArray.TheTemplate.Attribute( "DroppedArrayType" );
        if( d != null )
        {
          DroppedArrayType t = DroppedArrayTypeUtility.ConvertToEnum( d.Value );
          switch( t )
          {
            case DroppedArrayType.RAT:
              break;

            case DroppedArrayType.DSW:
              CreateDistributedSubwooferArrays( _lineArray, position, viewModels );
              break;

            case DroppedArrayType.MANRAT:
              CreateRepeatingArrays( _lineArray, position, viewModels );
              break;

            case DroppedArrayType.DFILL:
              CreateDistributedFills( _lineArray, position, viewModels );
              break;

            case DroppedArrayType.NONE:
              break;
          }
        }
      }
      else
      {
        CreateArrayTemplate( _lineArray, position, viewModels );
      }
    }

    /// <summary>
    /// Load array from xml template.
    /// </summary>
    private void CreateArrayTemplate( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels )
    {
      // Every top-level VenueGroup is parsed under one master template named after the toolbox
      // entry, so the whole drop shows up as a single group.
      Guid parent = AddMasterTemplate( item.ToolboxName ).GuidId;

      IEnumerable<XElement> vg = item.TheTemplate.Elements( "VenueGroup" );
      foreach( XElement group in vg )
      {
        ExtractTemplatesOrArrays( group, location, viewModels, parent );
      }
    }

    private void ExtractTemplatesOrArrays( XElement xmlTemplate, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels, Guid parent )
    {
      // A VenueGroup holding nested VenueGroups only adds a grouping level and recurses. A group
      // with no nested groups is a leaf, and its VenueShape descendants become arrays. For
      // example, Main > (Left, Right) yields a "Main" template with "Left" and "Right" child
      // templates, each holding its own arrays.
      IEnumerable<XElement> VenueGroups = xmlTemplate.Elements( "VenueGroup" );
      // addedVms is kept separate from the caller's list, so the template created below receives
      // the keys of this leaf's arrays only.
      List<ControlPanels.ContainerPanelViewModel> addedVms = new List<ControlPanels.ContainerPanelViewModel>();
      if( VenueGroups.Any() )
      {
        // A group that holds nested groups must carry a Name attribute, because its value is read
        // without a null check.
        XAttribute att = xmlTemplate.Attribute( "Name" );
        Guid key = GroupingToolboxViewModel.AddTemplate( att.Value, parent ).GuidId;
        foreach( XElement venueGroup in VenueGroups )
        {
          ExtractTemplatesOrArrays( venueGroup, location, viewModels, key );
        }
      }
      else
      {
        XAttribute att = xmlTemplate.Attribute( "Name" );
        // A leaf without a Name attribute creates no template of its own, and its arrays are
        // attached to the parent template.
        Guid guid = parent;
        if( att != null )
        {
          guid = GroupingToolboxViewModel.AddTemplate( att.Value, parent ).GuidId;
        }
        IEnumerable<XElement> component = xmlTemplate.Descendants( "VenueShape" );
        List<CircuitableGriddedNodeCollection> arraysInGroup = new List<CircuitableGriddedNodeCollection>();
        foreach( XElement vs in component )
        {
          CreateDroppedArray( vs, location, addedVms, arraysInGroup );
        }

        viewModels.AddRange( addedVms );

        // When a leaf produces several arrays, each one is aliased to all the others. With arrays
        // A, B and C, A gets B and C, B gets A and C, and so on. Each array then copies the keys
        // of its aliased arrays into AliasedArrayKeys.
        if( arraysInGroup.Count > 1 )
        {
          foreach( CircuitableGriddedNodeCollection cgnc in arraysInGroup )
          {
            cgnc.AddAliasedArrayRange( arraysInGroup.Where( arr => arr.ID != cgnc.ID ) );
            cgnc.AliasedArrayKeys.AddRange( cgnc.AliasedArrays.Select( arr => arr.Key ) );
          }
        }

        SpeakerTemplate newTemplate = GroupingToolboxViewModel.GetTemplate( guid );
        if( newTemplate != null )
        {
          newTemplate.ArrayChildrenKeys.AddRange( addedVms.Select( vm => vm.Model.Key ) );
        }
      }
    }


    private void CreateDroppedArray( XElement xArray, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels, List<CircuitableGriddedNodeCollection> arraysInGroup )
    {
      DroppedArrayType type = DroppedArrayType.NONE;
      // A missing DroppedArrayType is reported through TelnetLog.Fail, and the shape is still
      // built with type NONE.
      XAttribute xType = xArray.Attribute( "DroppedArrayType" );
      if( xType != null )
      {
        type = ( DroppedArrayType )Enum.Parse( typeof( DroppedArrayType ), xType.Value );
      }
      else
      {
        TelnetLog.Fail( "Dropped Array Type attribute not set in templates.xmo file" );
      }

      // The array's position is the shape's VenueX/VenueY offset plus the drop point. For example,
      // offset (100, -50) dropped at (400, 300) gives (500, 250). The invariant culture makes
      // "100.5" parse the same way on any locale.
      Point pt = new Point()
      + new Vector( ( double )Convert.ToSingle( xArray.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
          ( double )Convert.ToSingle( xArray.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) )
      + new Vector( location.X, location.Y );
      string name = xArray.Attribute( "Name" ).Value;
      SpeakerContainers newArrayType = ConvertToSpeakerType( type );

      // The stack is created under the root node collection. If the result is not a
      // CircuitableGriddedNodeCollection, the shape is skipped, with no view model and no alias.
      CircuitableGriddedNodeCollection stackArray = Surface.DoAddStack( name, pt, NodeCollectionManager.Instance.RootNodeCollection.Key, newArrayType, false ) as CircuitableGriddedNodeCollection;
      if( stackArray != null )
      {
        // AmplificationOrder, Slots and HouseOrientation are optional. When absent, the new stack
        // keeps whatever DoAddStack gave it.
        XAttribute att = xArray.Attribute( "AmplificationOrder" );
        if( att != null )
        {
          stackArray.AmplificationOrder = Convert.ToInt16( att.Value );
        }
        att = xArray.Attribute( "Slots" );
        if( att != null )
        {
          stackArray.DefaultColumnHeight = Convert.ToUInt16( att.Value );
        }
        if( ( att = xArray.Attribute( "HouseOrientation" ) ) != null )
        {
          stackArray.AssociatedRackOrientation = ( HouseOrientation )Enum.Parse( typeof( HouseOrientation ), att.Value );
        }
        IEnumerable<XElement> rackSuggestions = xArray.Descendants( "RackSuggestion" );
        // The descendants are materialised once, so the Any and First calls below don't enumerate
        // the query twice.
        XElement[] singleArray = rackSuggestions as XElement[] ?? rackSuggestions.ToArray();
        if( singleArray.Any() )
        {
          // Only the first RackSuggestion is used. Once one exists, its VenueX, VenueY, Width,
          // Height and SuggestedOffsetFrom attributes are all required.
          XElement xReckSuggestion = singleArray.First();
          Vector rackOffset = new Vector(
            Convert.ToDouble( xReckSuggestion.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
            Convert.ToDouble( xReckSuggestion.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) );
          stackArray.SuggestedRackOffset = rackOffset;
          Size rackRegion = new Size( Convert.ToDouble( xReckSuggestion.Attribute( "Width" ).Value, CultureInfo.InvariantCulture ),
            Convert.ToDouble( xReckSuggestion.Attribute( "Height" ).Value, CultureInfo.InvariantCulture ) );
          stackArray.SuggestedRackRegion = rackRegion;
          stackArray.SuggestedOffsetFrom = ( OffsetOrientation )Enum.Parse( typeof( OffsetOrientation ), xReckSuggestion.Attribute( "SuggestedOffsetFrom" ).Value );
        }
        viewModels.Add( FindElement( stackArray ) as ControlPanels.ContainerPanelViewModel );
        arraysInGroup.Add( stackArray );
      }
    }

    /// <summary>
    /// create a multi-drop set of arrays that are evenly spaced apart and are symmetrical 
    /// across X=0.
    /// </summary>
    private void CreateDistributedFills( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels )
    {
      // StackCount sets how many fills are placed, and it also becomes part of the group name. For
      // example, 3 gives a base of "3-PT" before MakeGroupName makes it unique among top-level
      // groups.
      int count = item.StackCount;
      Vector v = new Vector( ( double )Convert.ToSingle( item.TheTemplate.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
        ( double )Convert.ToSingle( item.TheTemplate.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) );

      string templateName = MakeGroupName( string.Format( "{0}-PT", count ), NameFormat.BaseNoSpace );
      SpeakerTemplate masterTemplate = AddMasterTemplate( templateName, PMGroupColorHelper.Instance.Color );

      // Each index is named by its place in the row, so a five-fill drop is named LL, Left,
      // Center, Right, RR, provided the unshown IsCenter and IsLeft split the indices that way.
      IEnumerable<string> arrayNames = Enumerable.Range( 0, count ).Select( i => MakeDistributedFillArrayName( i, count ) );
      CreateDistributedFills( location, count, 1, v, arrayNames, masterTemplate, viewModels );
    }

    private string MakeDistributedFillArrayName( int idx, int total )
    {
      if( IsCenter( idx, total ) )
      {
        return "Center";
      }
      else if( IsLeft( idx, total ) )
      {
        // Counts outward from the middle. With total 5, idx 0 gives 5/2-0 = 2, so "LL", and idx 1
        // gives 1, so "Left". A count of n yields n "L" characters.
        int currentLeft = total / 2 - idx;
        if( currentLeft == 1 )
        {
          return "Left";
        }
        else
        {
          StringBuilder sb = new StringBuilder();
          for( int i = 0; i < currentLeft; ++i )
          {
            sb.Append( "L" );
          }
          return sb.ToString();
        }
      }
      else
      {
        // With total 5, idx 3 gives 3-2 = 1, "Right", and idx 4 gives "RR". With an even total
        // there is no center, so the first right index equals total/2 and would give 0. The
        // increment shifts it: with total 4, idx 2 becomes 1, "Right", and idx 3 becomes "RR".
        int rightNumber = idx - total / 2;
        if( total % 2 == 0 )
        {
          rightNumber++;
        }
        if( rightNumber == 1 )
        {
          return "Right";
        }
        else
        {
          StringBuilder sb = new StringBuilder();
          for( int i = 0; i < rightNumber; ++i )
          {
            sb.Append( "R" );
          }
          return sb.ToString();
        }
      }
    }

    private void CreateRepeatingArrays( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels )
    {
      // Opens the repeat-options dialog pre-filled with MANRAT and the template's StackCount. A
      // cancelled dialog returns null, and no group or array is created.
      IRepeatingArrayOptions repeatingArrayOptions = ShowRepeatingArraySettings( DroppedArrayType.MANRAT, item.StackCount );
      if( repeatingArrayOptions != null )
      {

        string templateName = MakeGroupName( "Group" );
        SpeakerTemplate masterTemplate = AddMasterTemplate( templateName, PMGroupColorHelper.Instance.Color );

        CreateRepeatingArrays( item, location, viewModels, repeatingArrayOptions, repeatingArrayOptions.RepeatingArrayCount, masterTemplate );
      }
    }

    /// <summary>
    /// This overload is shared by the drop path and IncrementArrayCount. The drop path starts at 0
    /// under a fresh master template, while IncrementArrayCount passes the existing master template
    /// and its start index.
    /// </summary>
    private void CreateRepeatingArrays( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels, IRepeatingArrayOptions repeatingArrayOptions, int templateCount, SpeakerTemplate masterTemplate, int start = 0 )
    {
      // The suspended option picks the flown element and otherwise the ground-stack element. That
      // element's VenueX/VenueY becomes the step between arrays, and its Slots becomes the column
      // height.
      XElement xml = repeatingArrayOptions.IsSuspendedRAT ? GetFlownArrayElement( item.TheTemplate ) : GetGroundStackElement( item.TheTemplate );
      Vector move = new Vector( ( double )Convert.ToSingle( xml.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
          ( double )Convert.ToSingle( xml.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) );
      ushort height = Convert.ToUInt16( xml.Attribute( "Slots" ).Value );
      IEnumerable<string> arrayNames = MakeArrayNames( masterTemplate, templateCount, DroppedArrayType.MANRAT );
      CreateRepeatingArrays( location, templateCount, height, move, repeatingArrayOptions, arrayNames, masterTemplate, viewModels, start );
    }

    /// <summary>
    /// Gathers the display names of arrays already listed under the master template's child
    /// templates. Arrays whose view model can't be found, or whose model is not a
    /// CircuitableGriddedNodeCollection, are left out. The helper receives these names together
    /// with templateCount and the type.
    /// </summary>
    private IEnumerable<string> MakeArrayNames( SpeakerTemplate masterTemplate, int templateCount, DroppedArrayType type )
    {
      List<string> names = new List<string>();
      IEnumerable<SpeakerTemplate> list = GroupingToolboxViewModel.AllTemplates.Where( t => t.ParentGuid == masterTemplate.GuidId );
      IEnumerable<IVenueElementKey> keys = list.SelectMany( t => t.ArrayChildrenKeys );
      foreach( IVenueElementKey key in keys )
      {
        SpeakerCollectionBaseViewModel arrayVm = VenueViewModel.Find( key ) as SpeakerCollectionBaseViewModel;
        if( arrayVm != null )
        {
          CircuitableGriddedNodeCollection array = arrayVm.Model as CircuitableGriddedNodeCollection;
          if( array != null )
          {
            names.Add( array.DisplayName );
          }
        }
      }

      return Utilities.GenerateUniqueNameHelper.GenerateUniqueNameForArray( names, templateCount, type );
    }

    private void CreateDistributedSubwooferArrays( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels )
    {
      IRepeatingArrayOptions repeatingArrayOptions = ShowRepeatingArraySettings( DroppedArrayType.DSW, item.StackCount );
      if( repeatingArrayOptions != null )
      {
        string templateName = MakeGroupName( "Group" );
        SpeakerTemplate masterTemplate = AddMasterTemplate( templateName, PMGroupColorHelper.Instance.Color );

        CreateDistributedSubwooferArrays( item, location, viewModels, repeatingArrayOptions, repeatingArrayOptions.RepeatingArrayCount, masterTemplate );
      }
    }

    private void CreateDistributedSubwooferArrays( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels, IRepeatingArrayOptions repeatingArrayOptions, int templateCount, SpeakerTemplate masterTemplate, int start = 0, List<int> templatesInsertAt = null )
    {
      // The row option picks the horizontal element and otherwise the vertical one, in the same
      // way the suspended flag works for repeating arrays.
      XElement xml = repeatingArrayOptions.IsRowDSW ? GetHorizontalArrayElement( item.TheTemplate ) : GetVerticalArrayElement( item.TheTemplate );
      Vector move = new Vector( ( double )Convert.ToSingle( xml.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
          ( double )Convert.ToSingle( xml.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) );
      ushort height = Convert.ToUInt16( xml.Attribute( "Slots" ).Value );
      IEnumerable<string> arrayNames = MakeArrayNames( masterTemplate, templateCount, DroppedArrayType.DSW );
      List<DistributedSubwooferDetail> details = new List<DistributedSubwooferDetail>();
      // One detail is built per new array. It pairs a generated name with the shared height and
      // options, so the name helper must yield at least templateCount names or ElementAt throws.
      for( int i = 0; i < templateCount; ++i )
      {
        details.Add( new DistributedSubwooferDetail( arrayNames.ElementAt( i ), height, repeatingArrayOptions ) );
      }

      CreateDistributedSubwooferArrays( location, masterTemplate, move, details, viewModels, start, templatesInsertAt );
    }

    private SpeakerTemplate MakeImportedTemplate( IPMLineArrayTemplateInfo item, Point location, List<ControlPanels.ContainerPanelViewModel> viewModels )
    {
      IVenueElementKey key = NodeCollectionManager.Instance.RootNodeCollection.Key;

      var vm = Caliburn.Micro.IoC.Get<IPMVenueViewModel>();
      // The placeholder collection exists only to receive the import. When the import reports
      // failure, the method returns null before any template or array is added.
      CircuitableGriddedNodeCollection stackArray = new CircuitableGriddedNodeCollection( "dummy", true, null );
      LACWrapper lacWrapper = new LACWrapper( vm );
      if( !lacWrapper.ImportSubwooferGroundStacksFromLAC( stackArray ) )
      {
        return null;
      }

      SpeakerTemplate subwooferTemplate = AddMasterTemplate( "Subwoofer Ground Stack" );
      XElement xml = item.TheTemplate;
      Vector move = new Vector( ( double )Convert.ToSingle( xml.Attribute( "VenueX" ).Value, CultureInfo.InvariantCulture ),
          ( double )Convert.ToSingle( xml.Attribute( "VenueY" ).Value, CultureInfo.InvariantCulture ) );
      int count = lacWrapper.SubwooferGroundStackCount;
      SpeakerContainers speakerType = lacWrapper.ArrayType;
      // The stacks are laid out along the template's VenueX/VenueY step. For example, a step of
      // (300, 0) puts stack i = 2 at location + (600, 0), named "Stack 3".
      for( int i = 0; i < count; ++i )
      {
        Vector v = move * i;
        Point newLocation = location + v;
        string arrayName = string.Format( "Stack {0}", i + 1 );

        CircuitableGriddedNodeCollection newArray = Surface.DoAddStack( arrayName, newLocation, key, speakerType ) as CircuitableGriddedNodeCollection;
        // Every imported stack is tagged as DSW and gets fixed defaults: 6 slots, its rack on the
        // right at offset (0, 500), and a symmetric horizontal repeat of count arrays.
        newArray.DroppedArrayType = DroppedArrayType.DSW;
        newArray.DefaultColumnHeight = 6;
        newArray.AssociatedRackOrientation = FindHouseOrientation( i, count );
        newArray.SuggestedOffsetFrom = OffsetOrientation.RIGHT;
        newArray.SuggestedRackOffset = new Vector( 0, 500 );
        newArray.SuggestedRackRegion = new Size( 200, 10000 );
        newArray.RepeatingArrayOptions = new RepeatingArrayOptions( DroppedArrayType.DSW, count, RATSymmetry.SYMMETRIC,
          RepeatingArrayOrientation.HORIZONTAL, true, DistributedSubwooferOrientation.DONT_CARE );

        SpeakerCollectionBaseViewModel vmArray = FindElement( newArray ) as SpeakerCollectionBaseViewModel;
        viewModels.Add( vmArray );
        // Each stack gets its own child template under "Subwoofer Ground Stack", holding just that
        // stack's key.
        GroupingToolboxViewModel.AddTemplate( newArray.Name, subwooferTemplate.GuidId ).ArrayChildrenKeys.Add( vmArray.Key );

        IConfigByLAC iconfig = vmArray.GetLacColumnHelper();
        // Passing index i configures each stack from its own entry in the imported LAC data, after
        // its view model exists.
        lacWrapper.UpdateArrayFromLAC3( iconfig, i, true );
      }
      return subwooferTemplate;
    }

    /// <summary>
    /// Adds new arrays to the venue. Used when drop multiple.
    /// </summary>
    /// <param name="venueViewModel">The venue view model that is used for adding the arrays.</param>
    /// <param name="containerKey">container key that will be used to get the template that the arrays are based off of.</param>
    /// <param name="item">item dragged and dropped on the venue.</param>
    /// <param name="location">where the item was dropped in the venue.</param>
    /// <param name="repeatingArrayOptions">contains the number and order of rats or dsw.</param>
    /// <param name="count">number of arrays to add.</param>
    /// <param name="start">index of array we are starting at.</param>
    /// <param name="templatesInsertAt">contains the venue index in for new arrays.</param>
    /// <returns>the array view models for the new arrays.</returns>
    public IEnumerable<PMSpeakerRATArrayViewModel> IncrementArrayCount( IPMVenueViewModel venueViewModel, IVenueElementKey containerKey, IPMLineArrayTemplateInfo item, Point location, IRepeatingArrayOptions repeatingArrayOptions, int count, int start, List<int> templatesInsertAt = null )
    {
      // The venue view model must be assigned before anything else, because MakeArrayNames looks
      // arrays up through VenueViewModel.
      VenueViewModel = venueViewModel;

      // need to get master template.
      List<ControlPanels.ContainerPanelViewModel> newVms = new List<ControlPanels.ContainerPanelViewModel>();
      // containerKey must already belong to some template's ArrayChildrenKeys, or First throws.
      // The master template is that template's parent, so new arrays join the same group.
      SpeakerTemplate child = GroupingToolboxViewModel.AllTemplates.First( t => t.ArrayChildrenKeys.Contains( containerKey ) );
      SpeakerTemplate masterTemplate = GroupingToolboxViewModel.GetTemplate( child.ParentGuid );
      // Any options type other than MANRAT is built as distributed subwoofers.
      if( repeatingArrayOptions.ArrayType == DroppedArrayType.MANRAT )
      {
        CreateRepeatingArrays( item, location, newVms, repeatingArrayOptions, count, masterTemplate, start );
      }
      else
      {
        CreateDistributedSubwooferArrays( item, location, newVms, repeatingArrayOptions, count, masterTemplate, start, templatesInsertAt );
      }
      // The cast is deferred, so a view model of another type fails only when the returned
      // sequence is enumerated.
      return newVms.Cast<PMSpeakerRATArrayViewModel>();
    }

    private string MakeGroupName( string nameBase, NameFormat nameFormat = NameFormat.BaseNoSpace, bool addNumberFirst = true )
    {
      // Uniqueness is checked only against templates directly under the venue grouping root. By
      // default the base name comes first with no space.
      List<string> names = GroupingToolboxViewModel.AllTemplates.Where( t => t.ParentGuid == GroupingToolboxViewModel.VenueGroupingGuid ).Select( t => t.Name ).ToList();
      return Utilities.GenerateUniqueNameHelper.GenerateUniqueName( names, nameBase, nameFormat, addNumberFirst );
    }

    private IRepeatingArrayOptions ShowRepeatingArraySettings( DroppedArrayType arrayType, int count )
    {
      IRepeatingArrayOptions rao = null;

      var governor = Caliburn.Micro.IoC.Get<Foundation.Interfaces.IWindowGovernor>();
      var vm = Caliburn.Micro.IoC.Get<Foundation.Interfaces.IRepeatingArrayOptionsViewModel>();
      // The dialog starts from the given type and count. Its options are kept only when ShowDialog
      // returns true, so both false and null lead to a null result.
      vm.SetRepeatingArrayOptions( new RepeatingArrayOptions( arrayType, count ), true );
      var newRes = governor.ShowDialog( vm );
      if( newRes.HasValue && newRes.Value == true )
      {
        rao = vm.RepeatingArrayOptions;
      }
      return rao;
    }

    private SpeakerTemplate AddMasterTemplate( string groupName, string color = null )
    {
      // The color defaults to null when no group color is supplied, as on the XML-template and
      // LAC-import paths.
      return GroupingToolboxViewModel.AddMasterTemplate( groupName, color );
    }
  }
}
