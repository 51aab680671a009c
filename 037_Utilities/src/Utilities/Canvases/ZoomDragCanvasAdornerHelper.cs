/*
 * Computes snapping and alignment guides for items dragged across a zoomable canvas, and draws the
 * adorners that show them. DrawAdorners runs for each drag event. ConstructAxisMaps indexes the
 * edges and centers of the other visible containers into integer-keyed maps. DrawAlignmentLines
 * picks a Y snap, then an X snap (edge, center or equal spacing), and records the combined offset
 * in _snappedDelta, which UpdateDragAdorners then applies when it moves the drag previews. The
 * maps, item lists, selected items and adorners are shared fields kept between events, and
 * ClearAllAdorners detaches everything and nulls the maps so the next drag rebuilds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Foundation;
using Foundation.Interfaces;
using Utilities.Adorners;

namespace Utilities.Canvases
{
  /// <summary>
  /// Keeps the snap state for one ZoomDragCanvas, whose scale, modifier keys, viewport and adorner
  /// layer are read on each call.
  /// </summary>
  internal class ZoomDragCanvasAdornerHelper
  {
    /// <summary>
    /// Pairs the two preview adorners made for one dragged item; the list of these pairs is
    /// index-aligned with the dragged items in UpdateDragAdorners.
    /// </summary>
    protected class DragAdorners
    {
      public DragAdorners(DragAdorner deviceAdorner, DragAdorner containerAdorner)
      {
        DeviceAdorner = deviceAdorner;
        ContainerAdorner = containerAdorner;
      }

      public DragAdorner ContainerAdorner { get; set; }
      public DragAdorner DeviceAdorner { get; set; }
    }

    #region PrivateClasses

    /// <summary>
    /// Orders the items stored under one Y key by their left edge, so a set's Min is its leftmost
    /// item, which the horizontal guide uses as its left end. SortedSet treats a comparison of 0 as
    /// a duplicate, so a second item with the same LeftX under the same key is not added.
    /// </summary>
    private class HorizontalAxisComparer : Comparer<IContainerViewModel>
    {
      public override int Compare(IContainerViewModel a, IContainerViewModel b)
      {
        return a.LeftX().CompareTo(b.LeftX());
      }
    }

    /// <summary>
    /// Orders the items stored under one X key by their top edge, so a set's Min is the item with
    /// the smallest TopY; items with equal TopY under one key count as duplicates.
    /// </summary>
    private class VerticalAxisComparer : Comparer<IContainerViewModel>
    {
      public override int Compare(IContainerViewModel a, IContainerViewModel b)
      {
        return a.TopY().CompareTo(b.TopY());
      }
    }

    /// <summary>
    /// Outcome of one axis snap: which edge, center or spacing rule won, and what it matched,
    /// either a (key, item set) tuple for edge and center snaps or an EqualDistanceSnapInfo for
    /// spacing snaps.
    /// </summary>
    private class SnapResult
    {
      public SnapLocation SnapLocation { get; set; }
      public object SnappingObjects { get; set; }
    }
    /// <summary>
    /// Bounding box of one or more items, in canvas coordinates or, after GetScreenPosition,
    /// shifted by the surface's OffsetFromOrigin. IsStatic true marks items that stay put; false
    /// marks the dragged group, whose box is rebuilt after snapping.
    /// </summary>
    private class Position
    {
      public IReadOnlyList<IContainerViewModel> Items { get; set; }
      public double TopY { get; set; }
      public double BottomY { get; set; }
      /// <summary>
      /// Midpoint rounded away from zero, so a box spanning 10 to 15 has CenterY 13, in line with
      /// the integer map keys.
      /// </summary>
      public double CenterY => Math.Round((TopY + BottomY) / 2, MidpointRounding.AwayFromZero);
      public double LeftX { get; set; }
      public double RightX { get; set; }
      public double CenterX => Math.Round((LeftX + RightX) / 2, MidpointRounding.AwayFromZero);
      public double Height { get; set; }
      public double Width { get; set; }
      public bool IsStatic { get; set; }
    }

    /// <summary>
    /// Result of an equal-spacing check: Delta is how far the dragged group must move along the
    /// axis to make its gap equal the matched one, and each tuple is a pair of neighbouring boxes
    /// whose gap gets a marker.
    /// </summary>
    private class EqualDistanceSnapInfo
    {
      public SnapLocation SnapType { get; set; }
      public double Delta { get; set; }
      /// <summary>
      /// Each pair is ordered left-to-right or top-to-bottom; a member with IsStatic false stands
      /// for the dragged group and is replaced by its post-snap box when drawn.
      /// </summary>
      public List<Tuple<Position, Position>> AdjascentItemsTuple { get; set; }
    }

    private enum Direction
    {
      Up = 0,
      Down = 1,
      Left = 2,
      Right = 3,
    }

    /// <summary>
    /// TopY, BottomY, CenterY and EqualDistanceVertical are results of the Y-axis snap; the other
    /// four belong to the X-axis snap.
    /// </summary>
    private enum SnapLocation
    {
      TopY = 0,
      BottomY = 1,
      CenterY = 2,
      EqualDistanceVertical = 3,
      LeftX = 4,
      RightX = 5,
      CenterX = 6,
      EqualDistanceHorizontal = 7
    }

    #endregion

    /// <summary>
    /// Snap reach in screen units; MIN_SNAP_DISTANCE converts it to canvas units by dividing by the
    /// zoom scale.
    /// </summary>
    private const int AbsoluteSnapDistance = 14;
    /// <summary>
    /// Preview adorner pairs, created on demand and reused across drag events until
    /// ClearAllAdorners detaches and clears them.
    /// </summary>
    private readonly List<DragAdorners> _dragAdorners = new List<DragAdorners>();

    /// <summary>
    /// Offset to add to the raw drop position to land on the chosen snap. It is reset to zero at
    /// the start of each DrawAlignmentLines call, then the vertical snap writes Y and the
    /// horizontal snap writes X.
    /// </summary>
    private Point _snappedDelta;
    private ISurface _viewModel;
    private ZoomDragCanvas _canvas;
    /// <summary>
    /// Guide lines, arrows and selection outlines from the latest event; all are detached before
    /// the next set is drawn.
    /// </summary>
    private List<ContentAdorner> _alignmentAdorners;

    /// <summary>
    /// Keys are rounded Y values of the other items' top and bottom edges; the matching center map
    /// holds their vertical centers. Both are null until ConstructAxisMaps builds them and again
    /// after ClearAllAdorners.
    /// </summary>
    private Dictionary<int, SortedSet<IContainerViewModel>> _horizontalMap;
    private Dictionary<int, SortedSet<IContainerViewModel>> _horizontalCenterMap;
    /// <summary>
    /// Keys are rounded X values of the other items' left and right edges; the matching center map
    /// holds their horizontal centers.
    /// </summary>
    private Dictionary<int, SortedSet<IContainerViewModel>> _verticalMap;
    private Dictionary<int, SortedSet<IContainerViewModel>> _verticalCenterMap;
    /// <summary>
    /// Dragged containers taken from the drag data; the first one is the anchor whose position and
    /// size seed the group box.
    /// </summary>
    private List<IContainerViewModel> _draggedItemsList;
    /// <summary>
    /// Visible containers that are not being dragged, filtered by type while Ctrl is held; these
    /// are the snap targets.
    /// </summary>
    private List<IContainerViewModel> _otherItems;
    /// <summary>
    /// Items outlined as aligned with the dragged group; their IsSelected flag is reset when the
    /// list is cleared.
    /// </summary>
    private List<IContainerViewModel> _selectedItems;
    /// <summary>
    /// Ascending copies of each map's keys, used to binary-search for the nearest key.
    /// </summary>
    private List<int> _horizontalMapKeys;
    private List<int> _horizontalCenterMapKeys;
    private List<int> _verticalMapKeys;
    private List<int> _verticalCenterMapKeys;
    /// <summary>
    /// Display switches set once in the constructor: the dragged preview and the aligned items'
    /// outline are shown, the container borders are not.
    /// </summary>
    private bool _showDraggedContainerBorder;
    private bool _showDraggedDeviceBorder;
    private bool _showAlignedDeviceBorder;
    private bool _showAlignedContainerBorder;
    /// <summary>
    /// Slack, in canvas units, for treating two values as aligned or two gaps as equal.
    /// </summary>
    private const int TOLERANCE = 2;
    /// <summary>
    /// Ctrl state the maps were built with; a change forces ConstructAxisMaps to rebuild them with
    /// or without the type filter.
    /// </summary>
    private bool _wasCtrlPressed;

    /// <summary>
    /// Snap reach in canvas units, truncated to an int: 14 / scale, or three times that while Shift
    /// is down. At scale 2 this is 7, or 21 with Shift; at scale 0.5 it is 28, or 84.
    /// </summary>
    private int MIN_SNAP_DISTANCE => _canvas.IsShiftKeyDown ? (int)(AbsoluteSnapDistance / _canvas.Scale*3) : (int)(AbsoluteSnapDistance / _canvas.Scale);
    /// <summary>
    /// Adorner lists start empty; the axis maps stay null until the first DrawAdorners call builds
    /// them.
    /// </summary>
    public ZoomDragCanvasAdornerHelper(ZoomDragCanvas canvas)
    {
      _canvas = canvas;
      _selectedItems = new List<IContainerViewModel>();
      _alignmentAdorners = new List<ContentAdorner>();
      SetupAdornerVisibility();
    }

    /// <summary>
    /// Entry point for each drag event. The order matters: the maps must exist before snapping, and
    /// the snap must set _snappedDelta before UpdateDragAdorners positions the previews with it.
    /// </summary>
    public void DrawAdorners(ISurface viewModel, DragEventArgs e)
    {
      _viewModel = viewModel;
      ConstructAxisMaps(e);
      DrawAlignmentLines(e);
      UpdateDragAdorners(e);
    }

    private void SetupAdornerVisibility()
    {
      _showDraggedContainerBorder = false;
      _showDraggedDeviceBorder = true;
      _showAlignedDeviceBorder = true;
      _showAlignedContainerBorder = false;
    }

    /// <summary>
    /// Removes the previous event's outlines and guides, then snaps the Y axis first and feeds the
    /// Y-snapped box into the X snap. Because GetDraggedItemsPositionAfterSnap adds both components
    /// of _snappedDelta, applying it to the raw box after the X snap yields a box snapped on both
    /// axes. Nothing is drawn and the offset stays zero when there are no maps, no dragged items or
    /// no targets.
    /// </summary>
    private void DrawAlignmentLines(DragEventArgs e)
    {
      ClearSelectedItems();
      ClearAlignmentAdorners();

      _snappedDelta = new Point(0, 0);

      // The maps are null when ConstructAxisMaps returned before building them, for instance when
      // no other visible item passed its filters.
      if (_horizontalMap == null || _horizontalMap.Count == 0)
        return;

      if (_draggedItemsList == null || _draggedItemsList.Count < 1 || _otherItems.Count < 1)
        return;

      // Dragged items
      var draggedItemsCanvasPosition = FindDraggedItemsCanvasPosition(e);

      // Vertical snap results
      var verticalSnapResult = CalculateVerticalSnapDelta(draggedItemsCanvasPosition);
      // Dragged items after snap
      var draggedItemsCanvasPositionVerticalSnap = verticalSnapResult != null ? GetDraggedItemsPositionAfterSnap(draggedItemsCanvasPosition) : draggedItemsCanvasPosition;

      // Horizontal snap results
      var horizontalSnapResult = CalculateHorizontalSnapDelta(draggedItemsCanvasPositionVerticalSnap);
      // Dragged items after snap
      var draggedPosition = horizontalSnapResult !=null ? GetDraggedItemsPositionAfterSnap(draggedItemsCanvasPosition) : draggedItemsCanvasPositionVerticalSnap;

      // Setup adorners
      SetupAlignmentLineAdorners(draggedPosition, verticalSnapResult, horizontalSnapResult);
      DrawSelectionAdorners();
    }

    /// <summary>
    /// Outlines each aligned item with a selection adorner when that display switch is on, and sets
    /// IsSelected from the container-border switch, which the constructor sets to false.
    /// </summary>
    private void DrawSelectionAdorners()
    {
      foreach (var item in _selectedItems)
      {
        if (_showAlignedDeviceBorder)
        {
          var deviceAdorner = new DeviceSelectionAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas));
          // Thickness is divided by the zoom scale; at scale 2 a thickness of 1 becomes 0.5 canvas
          // units.
          deviceAdorner.LineThickness /= _canvas.Scale;
          deviceAdorner.SetupDeviceAdorner(item, _viewModel.OffsetFromOrigin);
          _alignmentAdorners.Add(deviceAdorner);
        }

        item.IsSelected = _showAlignedContainerBorder;
      }
    }

    /// <summary>
    /// Y-axis snap results produce horizontal guides, and X-axis results produce vertical guides.
    /// </summary>
    private void SetupAlignmentLineAdorners(Position draggedItemsPositionAfterSnap, SnapResult verticalSnapResult, SnapResult horizontalSnapResult)
    {
      SetupHorizontalAlignmentAdorners(draggedItemsPositionAfterSnap, verticalSnapResult);
      SetupVerticalAlignmentAdorners(draggedItemsPositionAfterSnap, horizontalSnapResult);
    }

    /// <summary>
    /// Draws vertical guide lines for left, right or center X alignment, then the horizontal gap
    /// markers for equal spacing. A matching snap result is reused as is; otherwise only targets
    /// within ±2 of the snapped edge are taken, so lines appear only for edges that line up after
    /// the snap.
    /// </summary>
    private void SetupVerticalAlignmentAdorners(Position draggedItemsPosition, SnapResult horizontalSnapResult)
    {
      EqualDistanceSnapInfo equalDistanceSnapInfo = null;
      var equalSnapHandled = false;
      var afterLeftXSnapHandled = false;

      // Left X
      var alignHorizontalLeftXMapResult = horizontalSnapResult?.SnapLocation == SnapLocation.LeftX ? (Tuple<int, SortedSet<IContainerViewModel>>)horizontalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_verticalMap, _verticalMapKeys, draggedItemsPosition.LeftX, true);
      if (alignHorizontalLeftXMapResult != null)
      {
        afterLeftXSnapHandled = true;
        _selectedItems.AddRange(alignHorizontalLeftXMapResult.Item2);
        // Min is the matched item with the smallest TopY, so the line starts at whichever is
        // higher, the dragged group or that item.
        var top = Math.Min(draggedItemsPosition.TopY, alignHorizontalLeftXMapResult.Item2.Min.TopY());
        // The length reaches the lowest bottom edge among the matched items and the dragged group;
        // a top of 50 with bottoms 120 and 90 gives 70.
        var length = Math.Abs(alignHorizontalLeftXMapResult.Item2.Select(movable => movable.BottomY()).Concat(new[] { draggedItemsPosition.BottomY }).Max() - top);
        // Map keys and boxes are in canvas coordinates; subtracting OffsetFromOrigin converts them
        // to the adorner's coordinates.
        var startPoint = new Point(draggedItemsPosition.LeftX - _viewModel.OffsetFromOrigin.X, top - _viewModel.OffsetFromOrigin.Y);
        DrawAlignmentLine(startPoint, length, Direction.Down, AdornerType.AlignmentAdorner);
      }

      // Right X
      var alignHorizontalRightXMapResult = horizontalSnapResult?.SnapLocation == SnapLocation.RightX ? (Tuple<int, SortedSet<IContainerViewModel>>)horizontalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_verticalMap, _verticalMapKeys, draggedItemsPosition.RightX, true);
      if (alignHorizontalRightXMapResult != null)
      {
        afterLeftXSnapHandled = true;
        _selectedItems.AddRange(alignHorizontalRightXMapResult.Item2);
        var top = Math.Min(draggedItemsPosition.TopY, alignHorizontalRightXMapResult.Item2.Min.TopY());
        var length = Math.Abs(alignHorizontalRightXMapResult.Item2.Select(movable => movable.BottomY()).Concat(new[] { draggedItemsPosition.BottomY }).Max() - top);
        var startPoint = new Point(draggedItemsPosition.RightX - _viewModel.OffsetFromOrigin.X, top - _viewModel.OffsetFromOrigin.Y);
        DrawAlignmentLine(startPoint, length, Direction.Down, AdornerType.AlignmentAdorner);
      }

      // CenterX
      if (alignHorizontalLeftXMapResult == null
             && alignHorizontalRightXMapResult == null
             && draggedItemsPosition.Items.Count == 1)
      {
        // Center alignment is considered only for a single dragged item, and only when neither of
        // its edges matched.
        var alignHorizontalCenterMapResult = horizontalSnapResult?.SnapLocation == SnapLocation.CenterX ? (Tuple<int, SortedSet<IContainerViewModel>>)horizontalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_verticalCenterMap, _verticalCenterMapKeys, draggedItemsPosition.CenterX, true);
        if (alignHorizontalCenterMapResult != null)
        {
          afterLeftXSnapHandled = true;
          _selectedItems.AddRange(alignHorizontalCenterMapResult.Item2);
          var top = Math.Min(draggedItemsPosition.TopY, alignHorizontalCenterMapResult.Item2.Min.TopY());
          // Center lines extend 30 units past both ends: the length grows by 60 and the start
          // moves up by 30.
          var length = Math.Abs(alignHorizontalCenterMapResult.Item2.Select(movable => movable.BottomY()).Concat(new[] { draggedItemsPosition.BottomY }).Max() - top) + 60;
          var startPoint = new Point(draggedItemsPosition.CenterX - _viewModel.OffsetFromOrigin.X, top - _viewModel.OffsetFromOrigin.Y - 30);
          DrawAlignmentLine(startPoint, length, Direction.Down, AdornerType.AlignmentAdorner);
        }
      }

      // Equal Distance
      equalDistanceSnapInfo = (horizontalSnapResult?.SnappingObjects as EqualDistanceSnapInfo);
      // A spacing result from the snap step is used directly.
      equalSnapHandled = equalDistanceSnapInfo != null;
      // Without one, spacing is rechecked only when an X guide was drawn, and shown only if the
      // group is already within TOLERANCE of an equal gap; a Delta of 1.5 qualifies, 3 does not.
      if (equalDistanceSnapInfo == null && afterLeftXSnapHandled)
      {
        equalDistanceSnapInfo = CheckHorizontalAdjacentItemsForAlignment(draggedItemsPosition);
        equalSnapHandled = equalDistanceSnapInfo != null && Math.Abs(equalDistanceSnapInfo.Delta) <= TOLERANCE;
      }

      if (!equalSnapHandled)
        return;
      // The dragged member of each pair is rebuilt from the box passed in, so the marker sits
      // where the group lands after snapping.
      foreach (var items in equalDistanceSnapInfo.AdjascentItemsTuple)
      {
        Position positionLeft = items.Item1.IsStatic ? items.Item1 : GetScreenPosition(draggedItemsPosition, false);
        Position positionRight = items.Item2.IsStatic ? items.Item2 : GetScreenPosition(draggedItemsPosition, false);

        // Only static neighbours are outlined; the dragged group has its own preview.
        if (positionLeft.IsStatic)
          _selectedItems.AddRange(positionLeft.Items);
        if (positionRight.IsStatic)
          _selectedItems.AddRange(positionRight.Items);

        DrawHorizontalCenterAlignmentAdorners(positionLeft, positionRight);
      }
    }

    /// <summary>
    /// Draws the horizontal equal-spacing marker between two side-by-side boxes in adorner
    /// coordinates. A vertical extender runs down from each inner edge to 20/scale below the lower
    /// of the two boxes, an orange line crosses the gap 10 units above that point, and arrowheads
    /// go at both ends when the gap is wide enough. At scale 1 with bottoms 100 and 120, the
    /// extenders end at 140 and the gap line is at 130.
    /// </summary>
    private void DrawHorizontalCenterAlignmentAdorners(Position leftItemPosition, Position rightItemPosition)
    {
      // Draw extender lines
      var extenderBottomY = Math.Max(leftItemPosition.BottomY, rightItemPosition.BottomY) + (20 / _canvas.Scale);
      var extenderLeftStartPoint = new Point(leftItemPosition.RightX, leftItemPosition.TopY);
      DrawAlignmentLine(extenderLeftStartPoint, extenderBottomY - leftItemPosition.TopY, Direction.Down, AdornerType.EqualDistanceExtender);
      var extenderRightStartPoint = new Point(rightItemPosition.LeftX, rightItemPosition.TopY);
      DrawAlignmentLine(extenderRightStartPoint, extenderBottomY - rightItemPosition.TopY, Direction.Down, AdornerType.EqualDistanceExtender);

      // Adorners line showing the gap
      var gapLineStartPoint = new Point(leftItemPosition.RightX, extenderBottomY - 10);
      DrawAlignmentLine(gapLineStartPoint, Math.Abs(rightItemPosition.LeftX - leftItemPosition.RightX), Direction.Right, AdornerType.EqualDistanceIndicator);

      // Arrowheads are skipped for gaps of 15/scale or less; at scale 1 a 12-unit gap gets only
      // the line.
      if (Math.Abs(rightItemPosition.LeftX - leftItemPosition.RightX) > 15 / _canvas.Scale)
      {
        // Horizontal Arrows
        var leftArrowAdorner = new ArrowAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas), AdornerType.LeftArrow, _canvas.Scale);
        leftArrowAdorner.SetPosition(leftItemPosition.RightX, extenderBottomY - 10);
        _alignmentAdorners.Add(leftArrowAdorner);
        var rightArrowAdorner = new ArrowAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas), AdornerType.RightArrow, _canvas.Scale);
        rightArrowAdorner.SetPosition(leftItemPosition.RightX + Math.Abs(rightItemPosition.LeftX - leftItemPosition.RightX), extenderBottomY - 10);
        _alignmentAdorners.Add(rightArrowAdorner);
      }
    }

    /// <summary>
    /// Creates one line adorner from start to end with scaled thickness. Equal-spacing indicators
    /// are coloured orange, guides and extenders keep the default colour, and any other AdornerType
    /// throws.
    /// </summary>
    private void DrawAlignmentLine(Point start, Point end, AdornerType adornerType)
    {
      var alignmentLineAdorner = new AlignmentLineAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas));
      alignmentLineAdorner.LineThickness /= _canvas.Scale;
      switch (adornerType)
      {
        case AdornerType.AlignmentAdorner:
        case AdornerType.EqualDistanceExtender:
          break;
        case AdornerType.EqualDistanceIndicator:
          alignmentLineAdorner.LineColor = Colors.Orange;
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(adornerType), adornerType, null);
      }
      alignmentLineAdorner.SetPosition(start, end);
      _alignmentAdorners.Add(alignmentLineAdorner);
    }

    /// <summary>
    /// Point is a value type, so shifting the copy leaves start unchanged; start (10,20) with
    /// length 5 and Up gives the end point (10,15).
    /// </summary>
    private void DrawAlignmentLine(Point start, double length, Direction direction, AdornerType adornerType)
    {
      var secondPointOfLine = start;
      switch (direction)
      {
        case Direction.Up:
          secondPointOfLine.Y -= length;
          break;
        case Direction.Down:
          secondPointOfLine.Y += length;
          break;
        case Direction.Left:
          secondPointOfLine.X -= length;
          break;
        case Direction.Right:
          secondPointOfLine.X += length;
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
      }
      DrawAlignmentLine(start, secondPointOfLine, adornerType);
    }
    /// <summary>
    /// Rounds half away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
    /// </summary>
    private int Round(double n) => (int)Math.Round(n, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Y-axis mirror of SetupVerticalAlignmentAdorners: horizontal guides for top, bottom or center
    /// alignment, then the vertical equal-spacing markers. Line start points are rounded to whole
    /// units.
    /// </summary>
    private void SetupHorizontalAlignmentAdorners(Position draggedItemsPosition, SnapResult verticalSnapResult)
    {
      EqualDistanceSnapInfo equalDistanceSnapInfo = null;
      var equalSnapHandled = false;
      var afterTopYSnapHandled = false;

      // Top Y
      var alignVerticalTopYMapResult = verticalSnapResult != null && verticalSnapResult.SnapLocation == SnapLocation.TopY ? (Tuple<int, SortedSet<IContainerViewModel>>)verticalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_horizontalMap, _horizontalMapKeys, draggedItemsPosition.TopY, true);
      if (alignVerticalTopYMapResult != null)
      {
        afterTopYSnapHandled = true;
        _selectedItems.AddRange(alignVerticalTopYMapResult.Item2);
        // Min is the leftmost matched item, so the line starts at the leftmost of the group and
        // the matched items and runs to the rightmost right edge.
        var left = Math.Min(draggedItemsPosition.LeftX, alignVerticalTopYMapResult.Item2.Min.LeftX());
        var length = Math.Abs(alignVerticalTopYMapResult.Item2.Select(movable => movable.RightX()).Concat(new[] { draggedItemsPosition.RightX }).Max() - left);
        var startPoint = new Point(Round(left - _viewModel.OffsetFromOrigin.X), Round(draggedItemsPosition.TopY - _viewModel.OffsetFromOrigin.Y));
        DrawAlignmentLine(startPoint, length, Direction.Right, AdornerType.AlignmentAdorner);
      }

      // Bottom Y
      var alignVerticalBottomYMapResult = verticalSnapResult?.SnapLocation == SnapLocation.BottomY ? (Tuple<int, SortedSet<IContainerViewModel>>)verticalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_horizontalMap, _horizontalMapKeys, draggedItemsPosition.BottomY, true);
      if (alignVerticalBottomYMapResult != null)
      {
        afterTopYSnapHandled = true;
        _selectedItems.AddRange(alignVerticalBottomYMapResult.Item2);
        var left = Math.Min(draggedItemsPosition.LeftX, alignVerticalBottomYMapResult.Item2.Min.LeftX());
        var length = Math.Abs(alignVerticalBottomYMapResult.Item2.Select(movable => movable.RightX()).Concat(new[] { draggedItemsPosition.RightX }).Max() - left);
        var startPoint = new Point(Round(left - _viewModel.OffsetFromOrigin.X), Round(draggedItemsPosition.BottomY - _viewModel.OffsetFromOrigin.Y));
        DrawAlignmentLine(startPoint, length, Direction.Right, AdornerType.AlignmentAdorner);
      }

      // CenterY
      if (alignVerticalTopYMapResult == null
             && alignVerticalBottomYMapResult == null
             && draggedItemsPosition.Items.Count == 1)
      {
        var alignVerticalCenterMapResult = verticalSnapResult?.SnapLocation == SnapLocation.CenterY ? (Tuple<int, SortedSet<IContainerViewModel>>)verticalSnapResult.SnappingObjects : FindClosestItemWithinSnapDistance(_horizontalCenterMap, _horizontalCenterMapKeys, draggedItemsPosition.CenterY, true);
        if (alignVerticalCenterMapResult != null)
        {
          afterTopYSnapHandled = true;
          _selectedItems.AddRange(alignVerticalCenterMapResult.Item2);
          var left = Math.Min(draggedItemsPosition.LeftX, alignVerticalCenterMapResult.Item2.Min.LeftX());
          // The right end is taken as each item's LeftX plus its AlignmentRectangleBounds width,
          // and, as with the X center line, the result is padded by 30 at each end.
          var length = Math.Abs(alignVerticalCenterMapResult.Item2.Select(movable => movable.LeftX() + movable.AlignmentRectangleBounds.Width).Concat(new[] { draggedItemsPosition.RightX }).Max() - left) + 60;
          var startPoint = new Point(Round(left - _viewModel.OffsetFromOrigin.X) - 30, Round(draggedItemsPosition.CenterY - _viewModel.OffsetFromOrigin.Y));
          DrawAlignmentLine(startPoint, length, Direction.Right, AdornerType.AlignmentAdorner);
        }
      }

      // Equal Distance
      equalDistanceSnapInfo = verticalSnapResult?.SnappingObjects as EqualDistanceSnapInfo;
      equalSnapHandled = equalDistanceSnapInfo != null;
      // Same rule as on the X axis: spacing is rechecked only after a Y guide was drawn, and
      // accepted within TOLERANCE.
      if (equalDistanceSnapInfo == null && afterTopYSnapHandled)
      {
        equalDistanceSnapInfo = CheckVerticalAdjacentItemsForAlignment(draggedItemsPosition);
        equalSnapHandled = equalDistanceSnapInfo != null && Math.Abs(equalDistanceSnapInfo.Delta) <= TOLERANCE;
      }

      if (!equalSnapHandled)
        return;
      foreach (var items in equalDistanceSnapInfo.AdjascentItemsTuple)
      {
        // Pairs are ordered top-to-bottom; the dragged member is replaced by its post-snap box.
        Position positionTop = items.Item1.IsStatic ? items.Item1 : GetScreenPosition(draggedItemsPosition, false);
        Position positionBottom = items.Item2.IsStatic ? items.Item2 : GetScreenPosition(draggedItemsPosition, false);

        if (positionTop.IsStatic)
          _selectedItems.AddRange(positionTop.Items);
        if (positionBottom.IsStatic)
          _selectedItems.AddRange(positionBottom.Items);

        DrawVerticalCenterAlignmentAdorners(positionTop, positionBottom);
      }
    }

    /// <summary>
    /// Draws the vertical equal-spacing marker between a box above and a box below. Horizontal
    /// extenders run from each inner edge out to 20/scale right of the box that reaches further
    /// right, an orange line runs down the gap 10 units left of that point, and up/down arrowheads
    /// are added when the gap exceeds 15/scale.
    /// </summary>
    private void DrawVerticalCenterAlignmentAdorners(Position topItemPosition, Position bottomItemPosition)
    {
      // Draw extender lines
      var extenderRightX = Math.Max(topItemPosition.RightX, bottomItemPosition.RightX) + (20 / _canvas.Scale);
      var extenderTopStartPoint = new Point(topItemPosition.LeftX, topItemPosition.BottomY);
      DrawAlignmentLine(extenderTopStartPoint, extenderRightX - topItemPosition.LeftX, Direction.Right, AdornerType.EqualDistanceExtender);
      var extenderBottomStartPoint = new Point(bottomItemPosition.LeftX, bottomItemPosition.TopY);
      DrawAlignmentLine(extenderBottomStartPoint, extenderRightX - bottomItemPosition.LeftX, Direction.Right, AdornerType.EqualDistanceExtender);

      // Adorners line showing the gap
      var gapLineStartPoint = new Point(extenderRightX - 10, topItemPosition.BottomY);
      DrawAlignmentLine(gapLineStartPoint, Math.Abs(bottomItemPosition.TopY - topItemPosition.BottomY), Direction.Down, AdornerType.EqualDistanceIndicator);

      if (Math.Abs(bottomItemPosition.TopY - topItemPosition.BottomY) > 15 / _canvas.Scale)
      {
        // Vertical Arrows
        var upArrowAdorner = new ArrowAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas), AdornerType.UpArrow, _canvas.Scale);
        upArrowAdorner.SetPosition(extenderRightX - 10, topItemPosition.BottomY);
        _alignmentAdorners.Add(upArrowAdorner);
        var downArrowAdorner = new ArrowAdorner(_canvas, AdornerLayer.GetAdornerLayer(_canvas), AdornerType.DownArrow, _canvas.Scale);
        downArrowAdorner.SetPosition(extenderRightX - 10, bottomItemPosition.TopY);
        _alignmentAdorners.Add(downArrowAdorner);
      }
    }

    /// <summary>
    /// Chooses the X snap for the dragged box. The candidates are the nearest vertical-map key to
    /// its left or right edge, the nearest center key to its center, and an equal-spacing
    /// correction. Each becomes a rounded signed delta, or int.MaxValue when absent; the smallest
    /// absolute delta wins if it is within MIN_SNAP_DISTANCE, with ties going to left, right,
    /// center, then spacing. The winner's delta is stored in _snappedDelta.X.
    /// </summary>
    private SnapResult CalculateHorizontalSnapDelta(Position draggedItemsPosition, bool onlyAlignedItems = false)
    {
      SnapResult snap = null;

      var lItem = FindClosestItemWithinSnapDistance(_verticalMap, _verticalMapKeys, draggedItemsPosition.LeftX, onlyAlignedItems);
      var rItem = FindClosestItemWithinSnapDistance(_verticalMap, _verticalMapKeys, draggedItemsPosition.RightX, onlyAlignedItems);
      var cLItem = FindClosestItemWithinSnapDistance(_verticalCenterMap, _verticalCenterMapKeys, draggedItemsPosition.CenterX, onlyAlignedItems);

      // The ?. makes the difference null when nothing was found, so ?? substitutes int.MaxValue,
      // which cannot win. LeftX 203.4 with key 200 gives a delta of -3.
      var leftDelta = (int)Math.Round(lItem?.Item1 - draggedItemsPosition.LeftX ?? int.MaxValue, MidpointRounding.AwayFromZero);
      var rightDelta = (int)Math.Round(rItem?.Item1 - draggedItemsPosition.RightX ?? int.MaxValue, MidpointRounding.AwayFromZero);
      var centerDelta = (int)Math.Round(cLItem?.Item1 - draggedItemsPosition.CenterX ?? int.MaxValue, MidpointRounding.AwayFromZero);
      var equalDistanceSnapInfo = CheckHorizontalAdjacentItemsForAlignment(draggedItemsPosition);

      // Math.Abs of int.MaxValue stays int.MaxValue, so absent candidates sit above any snap
      // distance; if all are absent, the method returns null.
      var minDistance = (new[] { leftDelta, rightDelta, centerDelta, (int)Math.Round(equalDistanceSnapInfo?.Delta ?? int.MaxValue, MidpointRounding.AwayFromZero) }).Select(Math.Abs).Min();
      if (minDistance > MIN_SNAP_DISTANCE) return null;
      if (minDistance == Math.Abs(leftDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.LeftX;
        snap.SnappingObjects = lItem;
        _snappedDelta.X = leftDelta;
      }
      else if (minDistance == Math.Abs(rightDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.RightX;
        snap.SnappingObjects = rItem;
        _snappedDelta.X = rightDelta;
      }
      else if (minDistance == Math.Abs(centerDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.CenterX;
        snap.SnappingObjects = cLItem;
        _snappedDelta.X = centerDelta;
      }
      else if (equalDistanceSnapInfo != null && minDistance == (int)Math.Abs(Math.Round(equalDistanceSnapInfo.Delta, MidpointRounding.AwayFromZero)))
      {
        // The spacing delta is stored unrounded, unlike the edge and center deltas.
        snap = new SnapResult();
        snap.SnapLocation = equalDistanceSnapInfo.SnapType;
        _snappedDelta.X = equalDistanceSnapInfo.Delta;
        snap.SnappingObjects = equalDistanceSnapInfo;
      }
      return snap;
    }

    /// <summary>
    /// Looks for an X position that makes the dragged box's gap to a neighbour equal another gap in
    /// the same row. Returns null when fewer than two items share the row, when none lies wholly
    /// left or right of the box, or when no gap matches.
    /// </summary>
    private EqualDistanceSnapInfo CheckHorizontalAdjacentItemsForAlignment(Position draggedItemsPosition)
    {
      // Row members are items whose vertical span contains the dragged box's top or bottom edge,
      // within 2 units.
      var others = _otherItems.Where(IsHorizontallyOverlappingWith(draggedItemsPosition))
        .ToArray();

      if (others.Count() < 2)
        return null;

      // Items wholly to the left, nearest first by the gap from their right edge to the box's left
      // edge; rightOthers is built the same way on the other side.
      var leftOthers =
        others
          .OrderBy(x => draggedItemsPosition.LeftX - x.RightX())
          .Where(x => draggedItemsPosition.LeftX - x.RightX() > 0)
          .ToArray();

      var rightOthers =
        others
          .OrderBy(x => x.LeftX() - draggedItemsPosition.RightX)
          .Where(x => x.LeftX() - draggedItemsPosition.RightX > 0)
          .ToArray();

      if (!leftOthers.Any() && !rightOthers.Any())
        return null;

      var equalDistanceSnapInfo = new EqualDistanceSnapInfo();

      var leftItem = leftOthers.FirstOrDefault();
      var rightItem = rightOthers.FirstOrDefault();

      var minDistance = double.MaxValue;
      if (leftItem != null && rightItem != null)
      {
        // These are midpoints, one of the free space between the two neighbours and one of the
        // dragged box. Neighbours ending at 100 and starting at 300 give 200; a box from 150 to
        // 230 has center 190, so moving it by 10 centers it with 60-unit gaps on both sides.
        var distanceBetweenItems = (leftItem.RightX() + rightItem.LeftX()) / 2;
        var distanceBetweenDraggedItems = (draggedItemsPosition.LeftX + draggedItemsPosition.RightX) / 2;
        var distanceDelta = distanceBetweenItems - distanceBetweenDraggedItems;
        if (Math.Abs(distanceDelta) <= MIN_SNAP_DISTANCE)
        {
          // minDistance becomes the left gap after centering, 150 - 100 + 10 = 60 in that example,
          // and is used below to find other pairs with the same gap.
          minDistance = draggedItemsPosition.LeftX - leftItem.RightX() + distanceDelta; 
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceHorizontal;
          equalDistanceSnapInfo.Delta = (distanceBetweenItems - distanceBetweenDraggedItems);
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>()
          {
            new Tuple<Position, Position>(GetScreenPosition(leftItem), GetScreenPosition(draggedItemsPosition,false)),
            new Tuple<Position, Position>(GetScreenPosition(draggedItemsPosition,false), GetScreenPosition(rightItem))
          };
        }
      }

      // Maps each rounded gap between consecutive items on the same side to the pairs that have
      // it; a gap within ±2 of an existing key joins that key.
      var distanceMap = new Dictionary<int, List<Tuple<Position, Position>>>();
      foreach (IContainerViewModel item in rightOthers)
      {
        // For each item, takes the nearest item starting to its right within the same side list;
        // the gap must be positive, so overlapping items form no pair.
        var innerData = rightOthers.OrderBy(x => x.LeftX() - item.RightX()).Where(x => x.LeftX() - item.RightX() > 0).FirstOrDefault();
        if (innerData != null)
        {
          var distanceBetween = (int)Math.Round(innerData.LeftX() - item.RightX(), MidpointRounding.AwayFromZero);

          var pair = new Tuple<Position, Position>(GetScreenPosition(item), GetScreenPosition(innerData));
          AddToDistanceMapWithTolerance(distanceMap, distanceBetween, pair, TOLERANCE);
        }
      }

      foreach (IContainerViewModel item in leftOthers)
      {
        var innerData = leftOthers.OrderBy(x => x.LeftX() - item.RightX()).Where(x => x.LeftX() - item.RightX() > 0).FirstOrDefault();
        if (innerData != null)
        {
          var distanceBetween = (int)Math.Round(innerData.LeftX() - item.RightX(), MidpointRounding.AwayFromZero);
          var pair = new Tuple<Position, Position>(GetScreenPosition(item), GetScreenPosition(innerData));
          AddToDistanceMapWithTolerance(distanceMap, distanceBetween, pair, TOLERANCE);
        }
      }

      if (minDistance != double.MaxValue)
      {
        // In the centered case, pairs elsewhere in the row whose gap is within ±1 of the centered
        // gap are added so they are marked too.
        var items = FindInDistanceMapWithTolerance(distanceMap, minDistance, 1);
        if (items != null)
        {
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(items);
        }
        return equalDistanceSnapInfo;
      }
        
      // In the uncentered case, these are the gaps from the box to its nearest neighbours; a
      // missing neighbour makes the subtraction null and the gap double.MaxValue.
      var leftDistance = draggedItemsPosition.LeftX - leftItem?.RightX() ?? double.MaxValue;
      var rightDistance = rightItem?.LeftX() - draggedItemsPosition.RightX ?? double.MaxValue;

      var minDistanceDelta = Math.Min(Math.Abs(leftDistance), Math.Abs(rightDistance));

      // FirstOrDefault yields 0 for an empty map, so a 0 key is rejected below; otherwise the
      // nearest existing gap must be strictly within MIN_SNAP_DISTANCE of the smaller dragged gap.
      var matchedKeys = distanceMap.Keys.OrderBy(k => Math.Abs(k - minDistanceDelta));
      var matchedKey = matchedKeys.FirstOrDefault();
      if (matchedKey != 0 && Math.Abs(matchedKey - minDistanceDelta) < MIN_SNAP_DISTANCE)
      {
        if (minDistanceDelta == leftDistance)
        {
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceHorizontal;
          // A positive Delta moves the box right: a left gap of 37 and key 40 give 3, widening the
          // left gap to 40.
          equalDistanceSnapInfo.Delta = matchedKey - leftDistance;
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>();
          equalDistanceSnapInfo.AdjascentItemsTuple.Add(new Tuple<Position, Position>(GetScreenPosition(leftItem), GetScreenPosition(draggedItemsPosition, false)));
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(distanceMap[matchedKey]);
          return equalDistanceSnapInfo;
        }
        else
        {
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceHorizontal;
          // A right gap of 44 and key 40 give 4; moving right by 4 narrows the right gap to 40.
          equalDistanceSnapInfo.Delta = rightDistance - matchedKey;
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>();
          equalDistanceSnapInfo.AdjascentItemsTuple.Add(new Tuple<Position, Position>(GetScreenPosition(draggedItemsPosition, false), GetScreenPosition(rightItem)));
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(distanceMap[matchedKey]);
          return equalDistanceSnapInfo;
        }
      }

      return null;
    }

    /// <summary>
    /// Finds the pair list for a gap by trying the rounded key, then offsets from -tolerance up to
    /// +tolerance, skipping 0; the first hit is returned.
    /// </summary>
    private List<Tuple<Position, Position>> FindInDistanceMapWithTolerance(Dictionary<int, List<Tuple<Position, Position>>> distanceMap, double key, int tolerance)
    {
      List<Tuple<Position, Position>> set = null;
      var roundedKey = (int)Math.Round(key, MidpointRounding.AwayFromZero);

      // Direct Exact match
      if (distanceMap.TryGetValue(roundedKey, out set)) return set;

      // Tolerance based search
      for (int i = -tolerance; i <= tolerance; i++)
      {
        if (i == 0) continue;
        if (distanceMap.TryGetValue(roundedKey + i, out set)) return set;
      }

      return null;
    }

    /// <summary>
    /// Y-axis counterpart of CalculateHorizontalSnapDelta. It uses the horizontal maps for top,
    /// bottom and center and writes the winner to _snappedDelta.Y, with ties going to top, bottom,
    /// center, then spacing.
    /// </summary>
    private SnapResult CalculateVerticalSnapDelta(Position draggedItemsPosition, bool onlyAlignedItems = false)
    {
      SnapResult snap = null;

      var top = FindClosestItemWithinSnapDistance(_horizontalMap, _horizontalMapKeys, draggedItemsPosition.TopY, onlyAlignedItems);
      var bottom = FindClosestItemWithinSnapDistance(_horizontalMap, _horizontalMapKeys, draggedItemsPosition.BottomY, onlyAlignedItems);

      var topDelta = (int)Math.Round(top?.Item1 - draggedItemsPosition.TopY ?? int.MaxValue, MidpointRounding.AwayFromZero);
      var bottomDelta = (int)Math.Round(bottom?.Item1 - draggedItemsPosition.BottomY ?? int.MaxValue, MidpointRounding.AwayFromZero);

      var cTop = FindClosestItemWithinSnapDistance(_horizontalCenterMap, _horizontalCenterMapKeys, draggedItemsPosition.CenterY, onlyAlignedItems);
      var centerDelta = (int)Math.Round(cTop?.Item1 - draggedItemsPosition.CenterY ?? int.MaxValue, MidpointRounding.AwayFromZero);
      var equalDistanceSnapInfo = CheckVerticalAdjacentItemsForAlignment(draggedItemsPosition);
      
      var minDistance = (new[] { topDelta, bottomDelta, centerDelta, (int)Math.Round(equalDistanceSnapInfo?.Delta ?? int.MaxValue, MidpointRounding.AwayFromZero) }).Select(Math.Abs).Min();
      if (minDistance > MIN_SNAP_DISTANCE) return null;
      if (minDistance == Math.Abs(topDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.TopY;
        snap.SnappingObjects = top;
        _snappedDelta.Y = topDelta;
      }
      else if (minDistance == Math.Abs(bottomDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.BottomY;
        snap.SnappingObjects = bottom;
        _snappedDelta.Y = bottomDelta;
      }
      else if (minDistance == Math.Abs(centerDelta))
      {
        snap = new SnapResult();
        snap.SnapLocation = SnapLocation.CenterY;
        snap.SnappingObjects = cTop;
        _snappedDelta.Y = centerDelta;
      }
      else if (equalDistanceSnapInfo != null && minDistance == Math.Abs((int)Math.Round(equalDistanceSnapInfo.Delta, MidpointRounding.AwayFromZero)))
      {
        snap = new SnapResult();
        snap.SnapLocation = equalDistanceSnapInfo.SnapType;
        _snappedDelta.Y = equalDistanceSnapInfo.Delta;
        snap.SnappingObjects = equalDistanceSnapInfo;
      }
      return snap;
    }

    /// <summary>
    /// Y-axis counterpart of the horizontal spacing check. Column members are items whose
    /// horizontal span contains the box's left or right edge. When the box sits between a neighbour
    /// above and one below and can be centered within MIN_SNAP_DISTANCE, the method returns at once
    /// with just those two pairs.
    /// </summary>
    private EqualDistanceSnapInfo CheckVerticalAdjacentItemsForAlignment(Position draggedItemsPosition)
    {
      var others = _otherItems.Where(IsVerticallyOverlappingWith(draggedItemsPosition))
                              .ToArray();

      if (others.Count() < 2)
        return null;

      var topOthers =
                others
                        .OrderBy(x => draggedItemsPosition.TopY - x.BottomY())
                        .Where(x => draggedItemsPosition.TopY - x.BottomY() > 0)
                        .ToArray();

      var bottomOthers =
              others
                      .OrderBy(x => x.TopY() - draggedItemsPosition.BottomY)
                      .Where(x => x.TopY() - draggedItemsPosition.BottomY > 0)
                      .ToArray();

      if (!topOthers.Any() && !bottomOthers.Any())
        return null;

      var equalDistanceSnapInfo = new EqualDistanceSnapInfo();

      var topItem = topOthers.FirstOrDefault();
      var bottomItem = bottomOthers.FirstOrDefault();

      var minDistance = double.MaxValue;
      if (topItem != null && bottomItem != null)
      {
        // These are the midpoint of the space between the neighbours and the midpoint of the box;
        // they must be at most MIN_SNAP_DISTANCE apart to snap.
        var distanceBetweenItems = (topItem.BottomY() + bottomItem.TopY()) / 2;
        var distanceBetweenDraggedItems = (draggedItemsPosition.TopY + draggedItemsPosition.BottomY) / 2;
        var distanceDelta = distanceBetweenItems - distanceBetweenDraggedItems;
        if (Math.Abs(distanceDelta) <= MIN_SNAP_DISTANCE)
        {
          minDistance = draggedItemsPosition.TopY - topItem.BottomY() + distanceDelta;
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceVertical;
          equalDistanceSnapInfo.Delta = (distanceBetweenItems - distanceBetweenDraggedItems);
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>()
            {
                new Tuple<Position, Position>(GetScreenPosition(topItem), GetScreenPosition(draggedItemsPosition,false)),
                new Tuple<Position, Position>(GetScreenPosition(draggedItemsPosition,false), GetScreenPosition(bottomItem))
            };

          return equalDistanceSnapInfo;
        }
      }

      var distanceMap = new Dictionary<int, List<Tuple<Position, Position>>>();
      foreach (IContainerViewModel item in bottomOthers)
      {
        var innerData = bottomOthers.OrderBy(x => x.TopY() - item.BottomY()).Where(x => x.TopY() - item.BottomY() > 0).FirstOrDefault();
        if (innerData != null)
        {
          var distanceBetween = (int)Math.Round(innerData.TopY() - item.BottomY(), MidpointRounding.AwayFromZero);
          var pair = new Tuple<Position, Position>(GetScreenPosition(item), GetScreenPosition(innerData));
          AddToDistanceMapWithTolerance(distanceMap, distanceBetween, pair, TOLERANCE);
        }
      }

      foreach (IContainerViewModel item in topOthers)
      {
        var innerData = topOthers.OrderBy(x => x.TopY() - item.BottomY()).Where(x => x.TopY() - item.BottomY() > 0).FirstOrDefault();
        if (innerData != null)
        {
          var distanceBetween = (int)Math.Round(innerData.TopY() - item.BottomY(), MidpointRounding.AwayFromZero);
          var pair = new Tuple<Position, Position>(GetScreenPosition(item), GetScreenPosition(innerData));
          AddToDistanceMapWithTolerance(distanceMap, distanceBetween, pair, TOLERANCE);
        }
      }

      if (minDistance != double.MaxValue)
      {
        var items = FindInDistanceMapWithTolerance(distanceMap, minDistance, 1);
        if (items != null)
        {
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(items);
        }
        return equalDistanceSnapInfo;
      }

      // Otherwise the smaller of the gaps above and below is compared with the gap keys, and a
      // positive Delta moves the box down.
      var topDistance = draggedItemsPosition.TopY - topItem?.BottomY() ?? double.MaxValue;
      var bottomDistance = bottomItem?.TopY() - draggedItemsPosition.BottomY ?? double.MaxValue;

      var minDistanceDelta = Math.Min(Math.Abs(topDistance), Math.Abs(bottomDistance));

      var matchedKeys = distanceMap.Keys.OrderBy(k => Math.Abs(k - minDistanceDelta));
      var matchedKey = matchedKeys.FirstOrDefault();
      if (matchedKey != 0 && Math.Abs(matchedKey - minDistanceDelta) < MIN_SNAP_DISTANCE)
      {
        if (minDistanceDelta == topDistance)
        {
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceVertical;
          // A top gap of 18 and key 20 give a Delta of 2, moving the box down to widen the top gap
          // to 20.
          equalDistanceSnapInfo.Delta = matchedKey - topDistance;
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>();
          equalDistanceSnapInfo.AdjascentItemsTuple.Add(new Tuple<Position, Position>(GetScreenPosition(topItem), GetScreenPosition(draggedItemsPosition, false)));
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(distanceMap[matchedKey]);
          return equalDistanceSnapInfo;
        }
        else
        {
          equalDistanceSnapInfo.SnapType = SnapLocation.EqualDistanceVertical;
          // A bottom gap of 23 and key 20 give 3; moving down by 3 narrows the bottom gap to 20.
          equalDistanceSnapInfo.Delta = bottomDistance - matchedKey;
          equalDistanceSnapInfo.AdjascentItemsTuple = new List<Tuple<Position, Position>>();
          equalDistanceSnapInfo.AdjascentItemsTuple.Add(new Tuple<Position, Position>(GetScreenPosition(draggedItemsPosition, false), GetScreenPosition(bottomItem)));
          equalDistanceSnapInfo.AdjascentItemsTuple.AddRange(distanceMap[matchedKey]);
          return equalDistanceSnapInfo;
        };
      }

      return null;
    }
        
    /// <summary>
    /// Adds a pair under its rounded gap, or under an existing key within ±tolerance, trying
    /// offsets from the lowest up, so with keys 38 and 40 a gap of 39 joins 38. A new key is made
    /// only when no nearby key exists.
    /// </summary>
    private void AddToDistanceMapWithTolerance(Dictionary<int, List<Tuple<Position, Position>>> distanceMap, int distanceBetween, Tuple<Position, Position> distancePairTuple, int tolerance)
    {
      List<Tuple<Position, Position>> set = null;

      if (distanceMap.TryGetValue(distanceBetween, out set))
        set.Add(distancePairTuple);
      else
      {
        // Tolerance based search
        for (int i = -tolerance; i <= tolerance; i++)
        {
          if (i == 0) continue;
          if (distanceMap.TryGetValue(distanceBetween + i, out set))
          {
            set.Add(distancePairTuple);
            break;
          }
        }
      }

      // set is still null only when neither lookup succeeded.
      if (set == null)
        distanceMap.Add(distanceBetween, new List<Tuple<Position, Position>> { distancePairTuple });
    }
    
    /// <summary>
    /// Box of a single item in adorner coordinates; Height and Width are left at 0.
    /// </summary>
    private Position GetScreenPosition(IContainerViewModel item, bool isItemStatic = true)
    {
      return new Position
      {
        Items = new List<IContainerViewModel> { item },
        TopY = item.TopY() - _viewModel.OffsetFromOrigin.Y,
        BottomY = item.BottomY() - _viewModel.OffsetFromOrigin.Y,
        LeftX = item.LeftX() - _viewModel.OffsetFromOrigin.X,
        RightX = item.RightX() - _viewModel.OffsetFromOrigin.X,
        IsStatic = isItemStatic
      };
    }

    /// <summary>
    /// Shifts an existing box into adorner coordinates, keeping its items and size; IsStatic
    /// defaults to false for the dragged group.
    /// </summary>
    private Position GetScreenPosition(Position position, bool isItemStatic = false)
    {
      return new Position
      {
        Items = position.Items,
        TopY = position.TopY - _viewModel.OffsetFromOrigin.Y,
        BottomY = position.BottomY - _viewModel.OffsetFromOrigin.Y,
        LeftX = position.LeftX - _viewModel.OffsetFromOrigin.X,
        RightX = position.RightX - _viewModel.OffsetFromOrigin.X,
        Height = position.Height,
        Width = position.Width,
        IsStatic = isItemStatic
      };
    }

    /// <summary>
    /// Predicate for sharing a column: the box's left or right edge lies within the item's
    /// horizontal span widened by 2 on each side, so an item spanning 100 to 200 matches a box edge
    /// anywhere from 98 to 202.
    /// </summary>
    private Func<IContainerViewModel, bool> IsVerticallyOverlappingWith(Position draggedItemsPosition)
    {
      return item => ((draggedItemsPosition.LeftX - item.LeftX() >= (-2)) && ((draggedItemsPosition.LeftX - item.RightX() <= 2)))
             || ((draggedItemsPosition.RightX - item.LeftX() >= (-2)) && ((draggedItemsPosition.RightX - item.RightX() <= 2)));
    }

    /// <summary>
    /// Predicate for sharing a row, testing the box's top or bottom edge against the item's
    /// vertical span widened by 2 on each side.
    /// </summary>
    private Func<IContainerViewModel, bool> IsHorizontallyOverlappingWith(Position draggedItemsPosition)
    {
      return item => ((draggedItemsPosition.TopY - item.TopY() >= (-2)) && ((draggedItemsPosition.TopY - item.BottomY() <= 2)))
             || ((draggedItemsPosition.BottomY - item.TopY() >= (-2)) && ((draggedItemsPosition.BottomY - item.BottomY() <= 2)));
    }

    /// <summary>
    /// Finds the map key to snap a coordinate to. A key within ±TOLERANCE is returned first, and
    /// with onlyAlignedItems that is the only search. Otherwise the sorted keys are binary-searched
    /// and the nearer neighbour is taken if it lies within MIN_SNAP_DISTANCE. With keys 100 and 130
    /// and a query of 112.4, 112 lands between them, 100 is 12 away and 130 is 18, so 100 is
    /// returned when the snap distance is 14.
    /// </summary>
    private Tuple<int, SortedSet<IContainerViewModel>> FindClosestItemWithinSnapDistance(Dictionary<int, SortedSet<IContainerViewModel>> axisMap, List<int> sortedKeys, double key, bool onlyAlignedItems = false)
    {
      // No keys means nothing to snap to.
      if (sortedKeys.Count == 0) return null;

      var roundedKey = (int)Math.Round(key, MidpointRounding.AwayFromZero);

      // Exact or close match
      var exactOrCloseMatch = FindInAxisMapWithTolerance(axisMap, key, TOLERANCE);

      if (onlyAlignedItems || exactOrCloseMatch != null)
        return exactOrCloseMatch;

      // No exact or close match
      var index = sortedKeys.BinarySearch(roundedKey);
      if (index < 0)
      {
        // A negative BinarySearch result is the bitwise complement of the insertion point, so
        // insertionIndex is the index of the first key greater than roundedKey.
        var insertionIndex = ~index;
        // Below the first key or above the last, there is only one neighbour to test.
        if (insertionIndex == 0)
        {
          var found = sortedKeys[0];
          if (Math.Abs(found - roundedKey) > MIN_SNAP_DISTANCE) return null;
          return new Tuple<int, SortedSet<IContainerViewModel>>(found, axisMap[found]);
        }
        else if (insertionIndex == sortedKeys.Count)
        {
          var found = sortedKeys[insertionIndex - 1];
          if (Math.Abs(found - roundedKey) > MIN_SNAP_DISTANCE) return null;
          return new Tuple<int, SortedSet<IContainerViewModel>>(found, axisMap[found]);
        }

        var closestLeft = sortedKeys[insertionIndex - 1];
        var closestRight = sortedKeys[insertionIndex];

        // When both neighbours are equally distant, the right one is tried.
        if (Math.Abs(roundedKey - closestLeft) < Math.Abs(closestRight - roundedKey))
        {
          if (Math.Abs(closestLeft - roundedKey) >= MIN_SNAP_DISTANCE) return null;
          return new Tuple<int, SortedSet<IContainerViewModel>>(closestLeft, axisMap[closestLeft]);
        }

        if (Math.Abs(closestRight - roundedKey) >= MIN_SNAP_DISTANCE) return null;
        return new Tuple<int, SortedSet<IContainerViewModel>>(closestRight, axisMap[closestRight]);
      }

      if (sortedKeys[index] >= MIN_SNAP_DISTANCE) return null;

      return new Tuple<int, SortedSet<IContainerViewModel>>(index, axisMap[index]);
    }

    /// <summary>
    /// Looks up the exact rounded key, then keys at offsets from -tolerance to +tolerance in that
    /// order, and returns the key actually found with its set. With TOLERANCE 2, a query of 100
    /// with keys at 98 and 99 returns 98.
    /// </summary>
    private Tuple<int, SortedSet<IContainerViewModel>> FindInAxisMapWithTolerance(Dictionary<int, SortedSet<IContainerViewModel>> axisMap, double key, int tolerance)
    {
      SortedSet<IContainerViewModel> set = null;
      var roundedKey = (int)Math.Round(key, MidpointRounding.AwayFromZero);

      // Direct Exact match
      if (axisMap.TryGetValue(roundedKey, out set))
        return new Tuple<int, SortedSet<IContainerViewModel>>(roundedKey, set);

      // Tolerance based search
      for (int i = -tolerance; i <= tolerance; i++)
      {
        if (i == 0) continue;
        if (axisMap.TryGetValue(roundedKey + i, out set))
          return new Tuple<int, SortedSet<IContainerViewModel>>(roundedKey + i, set);
      }

      return null;
    }

    /// <summary>
    /// Builds the dragged group's bounding box in canvas coordinates from where each item is placed
    /// for this event. The anchor item sets the starting box and its Height and Width, and each
    /// further item widens the edges to the union.
    /// </summary>
    private Position FindDraggedItemsCanvasPosition(DragEventArgs e)
    {
      var position = new Position();
      position.Items = _draggedItemsList;
      
      var anchorMovable = _draggedItemsList[0];
      var anchorPosition = _canvas.FindAdornerPositionForItem(anchorMovable, e);
      position.Height = anchorMovable.AlignmentRectangleBounds.Height;
      position.Width = anchorMovable.AlignmentRectangleBounds.Width;
      // Adorner positions are relative to the visible origin; adding OffsetFromOrigin puts them in
      // the same coordinates as the items' TopY and LeftX used for the maps.
      position.TopY = anchorPosition.Y + _viewModel.OffsetFromOrigin.Y;
      position.BottomY = position.TopY + position.Height;
      position.LeftX = anchorPosition.X + _viewModel.OffsetFromOrigin.X;
      position.RightX = position.LeftX + position.Width;

      for (int i = 1; i < _draggedItemsList.Count; i++)
      {
        var movable = _draggedItemsList[i];
        var movablePosition = _canvas.FindAdornerPositionForItem(movable, e);
        var movableItemTopY = movablePosition.Y + _viewModel.OffsetFromOrigin.Y;
        var movableItemBottomY = movableItemTopY + movable.AlignmentRectangleBounds.Height;
        var movableItemLeftX = movablePosition.X + _viewModel.OffsetFromOrigin.X;
        var movableItemRightX = movableItemLeftX + movable.AlignmentRectangleBounds.Width;
        position.TopY = Math.Min(position.TopY, movableItemTopY);
        position.BottomY = Math.Max(position.BottomY, movableItemBottomY);
        position.LeftX = Math.Min(position.LeftX, movableItemLeftX);
        position.RightX = Math.Max(position.RightX, movableItemRightX);
      }

      return position;
    }

    /// <summary>
    /// Detaches each alignment adorner from its layer, then empties the list.
    /// </summary>
    private void ClearAlignmentAdorners()
    {
      _alignmentAdorners?.ForEach(x => { x?.Detach(); });
      _alignmentAdorners?.Clear();
    }

    /// <summary>
    /// Clears the aligned-item highlight before the list is emptied.
    /// </summary>
    private void ClearSelectedItems()
    {
      _selectedItems?.ForEach(x => { x.IsSelected = false; });
      _selectedItems?.Clear();
    }

    /// <summary>
    /// Builds the four axis maps and their sorted keys from the visible containers that are not
    /// being dragged. It rebuilds only when no maps exist yet or the Ctrl state differs from the
    /// last build, so one drag reuses the maps across events. It returns early, leaving any earlier
    /// maps in place, when no dragged containers or no targets remain.
    /// </summary>
    private void ConstructAxisMaps(DragEventArgs e)
    {
      if (_horizontalMap != null && _wasCtrlPressed == _canvas.IsCtrlKeyDown) return;

      // Drag data entries that are not IContainerViewModel are dropped.
      _draggedItemsList = (e.Data.GetData(typeof(List<IMovable>)) as List<IMovable>)?.Select(x => x as IContainerViewModel).Where(x => x != null).ToList();

      if (_draggedItemsList == null || !_draggedItemsList.Any()) return;

      _otherItems = _viewModel.SurfaceObjects.OfType<IContainerViewModel>().Where(IsInVisibleCanvasArea).Where(x => !_draggedItemsList.Contains(x)).ToList();

      if (!_otherItems.Any()) return;

      // While Ctrl is held, targets are limited to the dragged items' container types, with Device
      // and Wire accepted for each other; dragging a Device also snaps to Wires.
      _wasCtrlPressed = _canvas.IsCtrlKeyDown;
      if (_wasCtrlPressed)
      {
        // Alow only Devices with Wires and WireTags with each other
        _wasCtrlPressed = true;
        var draggedItemTypes = new HashSet<DeviceContainerType>(_draggedItemsList.Select(x => x.ContainerType).Distinct());

        if (draggedItemTypes.Contains(DeviceContainerType.Device))
          draggedItemTypes.Add(DeviceContainerType.Wire);

        if (draggedItemTypes.Contains(DeviceContainerType.Wire))
          draggedItemTypes.Add(DeviceContainerType.Device);

        _otherItems = _otherItems.Where(x => draggedItemTypes.Contains(x.ContainerType)).ToList();
      }

      if (!_otherItems.Any()) return;

      // Fresh maps replace any from the previous build.
      _horizontalMap = new Dictionary<int, SortedSet<IContainerViewModel>>();
      _horizontalCenterMap = new Dictionary<int, SortedSet<IContainerViewModel>>();
      _horizontalMapKeys = new List<int>();
      _horizontalCenterMapKeys = new List<int>();

      _verticalMap = new Dictionary<int, SortedSet<IContainerViewModel>>();
      _verticalCenterMap = new Dictionary<int, SortedSet<IContainerViewModel>>();
      _verticalMapKeys = new List<int>();
      _verticalCenterMapKeys = new List<int>();

      // Each target contributes its two edges and its center to each axis; a value within ±1 of an
      // existing key merges into it, and the comparer orders the items within each set.
      foreach (var item in _otherItems)
      {
        // Horizontal Map Valuues
        AddToMapWithTolerance(_horizontalMap, _horizontalMapKeys, item.TopY(), item, new HorizontalAxisComparer(), 1);
        AddToMapWithTolerance(_horizontalMap, _horizontalMapKeys, item.BottomY(), item, new HorizontalAxisComparer(), 1);

        // Horizontal Center Map Values
        AddToMapWithTolerance(_horizontalCenterMap, _horizontalCenterMapKeys, item.CenterY(), item, new HorizontalAxisComparer(), 1);

        // Vertical Map Values
        AddToMapWithTolerance(_verticalMap, _verticalMapKeys, item.LeftX(), item, new VerticalAxisComparer(), 1);
        AddToMapWithTolerance(_verticalMap, _verticalMapKeys, item.RightX(), item, new VerticalAxisComparer(), 1);

        // Vertical Center Map Values
        AddToMapWithTolerance(_verticalCenterMap, _verticalCenterMapKeys, item.CenterX(), item, new VerticalAxisComparer(), 1);
      }

      // The key lists must be sorted for the List.BinarySearch in
      // FindClosestItemWithinSnapDistance.
      _horizontalMapKeys.Sort();
      _horizontalCenterMapKeys.Sort();
      _verticalMapKeys.Sort();
      _verticalCenterMapKeys.Sort();
    }

    /// <summary>
    /// Tests whether an item's rectangle, from Location plus OffsetFromContainer with its width and
    /// height, intersects the canvas's current viewport; items outside it are not snap targets.
    /// </summary>
    private bool IsInVisibleCanvasArea(IContainerViewModel item)
    {
      var viewPort = _canvas.GetCurrentViewPort();
      var itemRect = new Point(item.Location.X + item.OffsetFromContainer.X, item.Location.Y + item.OffsetFromContainer.Y);
      var itemPoint = new Rect(itemRect, new Size(item.Width(), item.Height()));
      return viewPort.IntersectsWith(itemPoint);
    }

    /// <summary>
    /// Same merge rule as AddToDistanceMapWithTolerance: the exact rounded key, else the first
    /// existing key from -tolerance upward. Only a new key is added to keySet, which keeps the key
    /// list free of duplicates. With tolerance 1, an edge at 100.6 rounds to 101 and joins an
    /// existing key of 100.
    /// </summary>
    private void AddToMapWithTolerance(Dictionary<int, SortedSet<IContainerViewModel>> axisMap, List<int> keySet, double key, IContainerViewModel item, IComparer<IContainerViewModel> comparer, int tolerance = TOLERANCE)
    {
      SortedSet<IContainerViewModel> set = null;
      var roundedKey = (int)Math.Round(key, MidpointRounding.AwayFromZero);

      // Exact match
      if (axisMap.TryGetValue(roundedKey, out set))
        set.Add(item);
      else
      {
        // Tolerance based search
        for (int i = -tolerance; i <= tolerance; i++)
        {
          if (i == 0) continue;
          if (axisMap.TryGetValue(roundedKey + i, out set))
          {
            set.Add(item);
            break;
          }
        }
      }

      if (set == null)
      {
        axisMap.Add(roundedKey, new SortedSet<IContainerViewModel>(comparer) { item });
        keySet.Add(roundedKey);
      }
    }

    /// <summary>
    /// Applies both components of _snappedDelta to the dragged box; static boxes are returned
    /// unchanged.
    /// </summary>
    private Position GetDraggedItemsPositionAfterSnap(Position draggedItemsCanvasPosition)
    {
      if (draggedItemsCanvasPosition.IsStatic)
        return draggedItemsCanvasPosition;
      return new Position
      {
        TopY = draggedItemsCanvasPosition.TopY + _snappedDelta.Y,
        BottomY = draggedItemsCanvasPosition.BottomY + _snappedDelta.Y,
        Height = draggedItemsCanvasPosition.Height,
        LeftX = draggedItemsCanvasPosition.LeftX + _snappedDelta.X,
        RightX = draggedItemsCanvasPosition.RightX + _snappedDelta.X,
        Width = draggedItemsCanvasPosition.Width,
        Items = draggedItemsCanvasPosition.Items,
        IsStatic = draggedItemsCanvasPosition.IsStatic
      };
    }

    /// <summary>
    /// Ends a drag: removes highlights, preview and guide adorners, and nulls the maps so the next
    /// DrawAdorners rebuilds them. _snappedDelta keeps its last value until the next
    /// DrawAlignmentLines call.
    /// </summary>
    public void ClearAllAdorners()
    {
      ClearSelectedItems();

      // Each pair holds both previews, so both are detached.
      _dragAdorners?.ForEach(x =>
      {
        x.DeviceAdorner.Detach();
        x.ContainerAdorner.Detach();
      });
      _dragAdorners?.Clear();

      ClearAlignmentAdorners();
      _horizontalMap = null;
      _horizontalCenterMap = null;
      _verticalMap = null;
      _verticalCenterMap = null;
    }

    /// <summary>
    /// Offset found by the latest DrawAdorners call; zero when nothing snapped.
    /// </summary>
    public Point GetSnappedDelta() => _snappedDelta;

    /// <summary>
    /// Returns the device preview with the smallest Y, the first one on ties, or null when there
    /// are no previews.
    /// </summary>
    public DragAdorner GetTopMostDragAdorner()
    {
      if (_dragAdorners.Count <= 0) return null;

      var topAdorner = _dragAdorners[0].DeviceAdorner;

      foreach (var dragAdorner in _dragAdorners)
      {
        if (dragAdorner.DeviceAdorner.Location.Y < topAdorner.Location.Y)
          topAdorner = dragAdorner.DeviceAdorner;
      }

      return topAdorner;
    }

    /// <summary>
    /// Positions one preview pair per dragged item, creating pairs when the list is shorter than
    /// the dragged items. Item i always uses pair i, so the drag data must keep its order across
    /// events.
    /// </summary>
    private void UpdateDragAdorners(DragEventArgs e)
    {
      var draggedItems = (e.Data.GetData(typeof(List<IMovable>)) as List<IMovable>)?.Select(x => x as IContainerViewModel).ToList();
      var wiresMaxWidthToChange = 0d;

      if (draggedItems == null)
        return;

      for (int i = 0; i < draggedItems.Count; i++)
      {
        if (_dragAdorners.Count <= i)
        {
          var currentItem = draggedItems[i];
          var layer = AdornerLayer.GetAdornerLayer(_canvas);
          DataTemplate template = _canvas.ProvideDragDropTemplate(currentItem);
          var deviceAdorner = new DragAdorner(currentItem, template, _canvas, layer);
          // The container preview uses a template from application resources; a missing entry
          // yields a null template through the as cast.
          var containerAdorner = new DragAdorner(currentItem, Application.Current.Resources["RectangleBoundsContainerDragAdorner"] as DataTemplate, _canvas, layer);
          _dragAdorners.Add(new DragAdorners(deviceAdorner, containerAdorner));
        }

        // Placement computed by the canvas for this item and drag event.
        Point adornerPosition = _canvas.FindAdornerPositionForItem(draggedItems[i], e);

        if (draggedItems[i] is IWireTagViewModel)
        {
          // Wire tags are nudged down 3.5 units unless grid fitting is on.
          adornerPosition.Y += _canvas.GetFitTogridValue() ? 0 : 3.5;
        } 
        // Devices inside a container are stacked: the first at its own position, each next one
        // directly below the previous preview by the previous item's height. Their preview height
        // is set from RectangleBounds, and the snap offset is not applied to them.
        if (draggedItems[i] is IDeviceViewModel device && device.IsInContainer)
        {
          var item = draggedItems[i];
          _dragAdorners[i].DeviceAdorner.Height = item.RectangleBounds.Height;
          if(item.RectangleBounds.Width > wiresMaxWidthToChange)
          {            
            wiresMaxWidthToChange = item.RectangleBounds.Width;            
          }
          if (i > 0)
          {
            _dragAdorners[i].DeviceAdorner.SetPosition(adornerPosition.X, _dragAdorners[i - 1].DeviceAdorner.Location.Y + draggedItems[i - 1].RectangleBounds.Height);
          }
          else
          {
            _dragAdorners[i].DeviceAdorner.SetPosition(adornerPosition.X, adornerPosition.Y);
          }
        } 
        else if (draggedItems[i] is IDeviceViewModel)
        {
          // Other devices are shifted right by their IconPadding and also ignore the snap offset.
          _dragAdorners[i].DeviceAdorner.SetPosition(adornerPosition.X + ((IDeviceViewModel)draggedItems[i]).IconPadding,
                                                     adornerPosition.Y);
        }
        else
        {
          // Remaining items follow the snap: the device preview moves by _snappedDelta, or is
          // detached when that display switch is off.
          if (_showDraggedDeviceBorder)
            _dragAdorners[i].DeviceAdorner.SetPosition(adornerPosition.X + _snappedDelta.X, adornerPosition.Y + _snappedDelta.Y);
          else
            _dragAdorners[i].DeviceAdorner.Detach();

          // The container preview is placed at the container's origin by subtracting
          // OffsetFromContainer; with the switches as set in the constructor, it is detached
          // instead.
          if (_showDraggedContainerBorder)
            _dragAdorners[i].ContainerAdorner.SetPosition(adornerPosition.X + _snappedDelta.X - draggedItems[i].OffsetFromContainer.X,
                                                          adornerPosition.Y + _snappedDelta.Y - draggedItems[i].OffsetFromContainer.Y);
          else
            _dragAdorners[i].ContainerAdorner.Detach();
        }
      }
    }
  }
}
