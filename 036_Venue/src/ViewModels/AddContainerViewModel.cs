/*
 * A Caliburn.Micro screen that lets the user pick which kind of speaker container to add to a
 * venue. A caller first calls one of the SetSpeakers overloads. That call decides which container
 * options are visible, then builds preview images from the product's toolbox bitmap and its
 * optional alternate image. The view binds to the visibility properties and image collections.
 * Choosing an option stores it in SelectedContainer and closes the screen with a true result for
 * the caller to read. Closing the screen disposes the bitmap stream and clears the image
 * collections.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Venue.ViewModels
{
  public class AddContainerViewModel : Screen, IAddContainerViewModel
  {
    #region Private Data
    private ObservableCollection<ImageSource> _images;
    private ObservableCollection<ImageSource> _rotatedimages;
    private ObservableCollection<ImageSource> _monitorimages;
    //This is required to ensure the BitmapImage resource remains valid for its default lifetime.
    private MemoryStream _bitmapMemoryStream;
    #endregion

    #region Constructor
    public AddContainerViewModel()
    {
      DisplayName = "Add Speakers to Venue";
    }
    #endregion

    #region Methods
    /// <summary>
    /// Picks the options from the product family that SpeakerModel derives from the product name.
    /// Where a count limit applies, an option stays visible only while speakerCount is at most
    /// MaxSpeakers for that container. For example, if MaxSpeakers(Array) returned 12 and
    /// speakerCount were 16, ArrayVisibility would become Collapsed. Images are regenerated after
    /// the visibilities are set.
    /// </summary>
    public void SetSpeakers(Int32 speakerCount, IProductInfo info)
    {
      SpeakerModel speaker = new SpeakerModel(info.ProductName);
      //Set default visibilites
      if (speaker.IsVTX_FSeries)
      {
        ArrayVisibility = Visibility.Collapsed;
        GroundstackOnEndVisibility = Visibility.Collapsed;
        // Within this family, subs get only the groundstack choices (the plain one subject to the
        // count limit) and full-range boxes get only distributed fill and monitors.
        if (speaker.IsSub)
        {
          DistributedFillVisibility = Visibility.Collapsed;
          MonitorsVisibility = Visibility.Collapsed;
          GroundstackVisibility = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.Groundstack) ? Visibility.Visible : Visibility.Collapsed;
          GroundstackSideBySideVisibility = Visibility.Visible;
        }
        else
        {
          GroundstackVisibility = Visibility.Collapsed;
          GroundstackSideBySideVisibility = Visibility.Collapsed;
          DistributedFillVisibility = Visibility.Visible;
          MonitorsVisibility = Visibility.Visible;
        }        
      }
      else if (speaker.IsCSX_F35Series)
      {
        ArrayVisibility = Visibility.Collapsed;
        GroundstackOnEndVisibility = Visibility.Collapsed;
        GroundstackVisibility = Visibility.Collapsed;
        MonitorsVisibility = Visibility.Collapsed;
        GroundstackSideBySideVisibility = Visibility.Visible;
        DistributedFillVisibility = Visibility.Visible;
      }
      else if (speaker.IsVTX_ASeries)
      {
        ArrayVisibility = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.Array) ? Visibility.Visible : Visibility.Collapsed;
        GroundstackVisibility = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.Groundstack) ? Visibility.Visible : Visibility.Collapsed;
        // Among A-series models, only these four can offer the on-end groundstack option.
        if (   speaker.Model == Model.VTX_A12 
            || speaker.Model == Model.VTX_A10 
            || speaker.Model == Model.VTX_A8 
            || speaker.Model == Model.VTX_A4)
        {
          GroundstackOnEndVisibility = Visibility.Visible;
        }
        else
        {
          GroundstackOnEndVisibility = Visibility.Collapsed;
        }

        GroundstackSideBySideVisibility = Visibility.Collapsed;
        MonitorsVisibility = Visibility.Collapsed;
        DistributedFillVisibility = !speaker.IsSub && speakerCount <= speaker.MaxSpeakers(SpeakerContainers.DistributedFill) ? Visibility.Visible : Visibility.Collapsed;
      }
      else
      {
        // For other products, the device's container constraint narrows the choices. A Groundstack
        // constraint hides Array. A DistributedFill constraint hides Array and both groundstack
        // options.
        Boolean isSplayContainer = (info.DeviceInfo.PMSpeakerContainerConstraint == SpeakerContainers.Groundstack);
        Boolean isDistributedFillContainer = (info.DeviceInfo.PMSpeakerContainerConstraint == SpeakerContainers.DistributedFill);
        Boolean isSub = speaker.IsSub;

        ArrayVisibility             = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.Array) && !isSplayContainer && !isDistributedFillContainer ? Visibility.Visible : Visibility.Collapsed;
        GroundstackVisibility       = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.Groundstack) && !isDistributedFillContainer ? Visibility.Visible : Visibility.Collapsed;
        // On-end groundstack is offered only for subs, unlike distributed fill below, which is
        // offered only for non-subs.
        GroundstackOnEndVisibility  = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.GroundstackOnEnd) && !isDistributedFillContainer && speaker.IsSub ? Visibility.Visible : Visibility.Collapsed;
        GroundstackSideBySideVisibility = Visibility.Collapsed;
        DistributedFillVisibility   = speakerCount <= speaker.MaxSpeakers(SpeakerContainers.DistributedFill) && !isSub ? Visibility.Visible : Visibility.Collapsed;
        MonitorsVisibility          = Visibility.Collapsed;
      }   

      GenerateImages(info);
    }

    /// <summary>
    /// Shows an option exactly when its container appears in the list. If info is null or the list
    /// is null or empty, nothing changes and no images are built, so the previous visibilities and
    /// images remain.
    /// </summary>
    public void SetSpeakers(IProductInfo info, params SpeakerContainers[] containers)
    {
      if (info != null && containers != null && containers.Length != 0)
      {
        ArrayVisibility               = containers.Contains(SpeakerContainers.Array)              ? Visibility.Visible : Visibility.Collapsed;
        GroundstackVisibility         = containers.Contains(SpeakerContainers.Groundstack)        ? Visibility.Visible : Visibility.Collapsed;
        GroundstackOnEndVisibility    = containers.Contains(SpeakerContainers.GroundstackOnEnd)   ? Visibility.Visible : Visibility.Collapsed;
        GroundstackSideBySideVisibility = containers.Contains(SpeakerContainers.SideBySide) ? Visibility.Visible : Visibility.Collapsed;
        DistributedFillVisibility     = containers.Contains(SpeakerContainers.DistributedFill)    ? Visibility.Visible : Visibility.Collapsed;
        MonitorsVisibility            = containers.Contains(SpeakerContainers.ConfideoMonitor) ? Visibility.Visible : Visibility.Collapsed;

        GenerateImages(info);
      }
    }

    /// <summary>
    /// Builds the toolbox, rotated and monitor image collections from info. Each call replaces the
    /// collections rather than modifying the old ones.
    /// </summary>
    private void GenerateImages(IProductInfo info)
    {
      //Set image sources
      BitmapImage toolboxImage = new BitmapImage();
      toolboxImage.BeginInit();
      //Save the bitmap to a MemoryStream.
      _bitmapMemoryStream?.Dispose();
      _bitmapMemoryStream = new MemoryStream();
      info.ToolBoxImage.Save(_bitmapMemoryStream, ImageFormat.Bmp);
      // The Save call leaves the stream positioned at its end. Rewinding lets the BitmapImage
      // decode from the first byte.
      _bitmapMemoryStream.Seek(0, SeekOrigin.Begin);
      toolboxImage.StreamSource = _bitmapMemoryStream;
      toolboxImage.EndInit();
      // The same decoded bitmap object fills all three entries.
      _images = new ObservableCollection<ImageSource>() { toolboxImage, toolboxImage, toolboxImage };
      //Set rotated image source
      TransformedBitmap rotatedImage = new TransformedBitmap();
      rotatedImage.BeginInit();
      rotatedImage.Source = toolboxImage;
      // In WPF a positive angle rotates clockwise, so the rotated copy is the toolbox image turned
      // a quarter turn clockwise.
      RotateTransform transform = new RotateTransform(90);
      rotatedImage.Transform = transform;
      rotatedImage.EndInit();
      _rotatedimages = new ObservableCollection<ImageSource>() { rotatedImage, rotatedImage, rotatedImage };

      // Monitor images are built only when an alternate image path is given. The path may be
      // relative or absolute.
      if (!string.IsNullOrEmpty(info.AlternateImage))
      {
        BitmapImage monitorImage = new BitmapImage();
        monitorImage.BeginInit();
        monitorImage.UriSource = new Uri(info.AlternateImage, UriKind.RelativeOrAbsolute);
        monitorImage.EndInit();
        _monitorimages = new ObservableCollection<ImageSource>() { monitorImage, monitorImage };
      }
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Resources are released only on a real close. A deactivation without closing keeps the images
    /// so the screen can be shown again.
    /// </summary>
    protected override void OnDeactivate(bool close)
    {
      if (close)
      {
        _bitmapMemoryStream?.Dispose();
        _images?.Clear();
        _rotatedimages?.Clear();
        _monitorimages?.Clear();
      }
      base.OnDeactivate(close);
    }
    #endregion
    #region Public Data
    /// <summary>
    /// True when at least one container option is visible, meaning the user has something to
    /// choose.
    /// </summary>
    public Boolean CanSelectContainers
    {
      get
      {
        return this.ArrayVisibility == Visibility.Visible ||
                this.GroundstackVisibility == Visibility.Visible ||
                this.GroundstackOnEndVisibility == Visibility.Visible ||
                this.GroundstackSideBySideVisibility == Visibility.Visible ||
                this.DistributedFillVisibility == Visibility.Visible ||
                this.MonitorsVisibility == Visibility.Visible;
      }
    }

    public ObservableCollection<ImageSource> Images {
      get { return _images; }
    }

    public ObservableCollection<ImageSource> RotatedImages {
      get { return _rotatedimages; }
    }

    public ObservableCollection<ImageSource> MonitorImages
    {
      get { return _monitorimages; }
    }

    /// <summary>
    /// Set by the command methods below just before the screen closes. The caller reads it after
    /// the dialog returns true.
    /// </summary>
    public SpeakerContainers SelectedContainer { get; set; }

    public Visibility ArrayVisibility { get; set; }
    public Visibility GroundstackVisibility { get; set; }
    public Visibility GroundstackOnEndVisibility { get; set; }
    public Visibility GroundstackSideBySideVisibility { get; set; }
    public Visibility DistributedFillVisibility { get; set; }
    public Visibility MonitorsVisibility { get; set; }
    #endregion

    #region Command Methods
    /// <summary>
    /// Each command method records its container and calls TryClose(true), which closes the screen
    /// with a true result.
    /// </summary>
    public void AddArray()
    {
      this.SelectedContainer = SpeakerContainers.Array;
      this.TryClose(true);
    }

    public void AddGroundstack()
    {
      this.SelectedContainer = SpeakerContainers.Groundstack;
      this.TryClose(true);
    }

    public void AddGroundtackOnEnd()
    {
      this.SelectedContainer = SpeakerContainers.GroundstackOnEnd;
      this.TryClose(true);
    }

    /// <summary>
    /// This command maps to SpeakerContainers.SideBySide.
    /// </summary>
    public void AddGroundtackSideBySide()
    {
      this.SelectedContainer = SpeakerContainers.SideBySide;
      this.TryClose(true);
    }

    public void AddDistributedFill()
    {
      this.SelectedContainer = SpeakerContainers.DistributedFill;
      this.TryClose(true);
    }

    /// <summary>
    /// This command maps to SpeakerContainers.ConfideoMonitor.
    /// </summary>
    public void AddMonitors()
    {
      this.SelectedContainer = SpeakerContainers.ConfideoMonitor;
      this.TryClose(true);
    }
    #endregion
  }
}
