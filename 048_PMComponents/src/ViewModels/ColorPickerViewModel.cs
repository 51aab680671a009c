/*
 * Backs a color picker popup for a tree item by keeping one current color in two synchronized
 * forms: a WPF Color and hue, saturation and value numbers for the sliders. Slider edits go
 * through SyncColorFromHsv, which rebuilds the Color but leaves the HSV fields alone. Palette
 * clicks and hex strings go through the private SelectBrush setter, which recomputes HSV from the
 * Color. Both paths then match the color against the fixed palette to set or clear
 * SelectedPaletteColor. OnOk writes the color as a hex string into a SpeakerTemplate tree, the
 * mediator's node collections and the matching tree view models, while OnCancel only closes the
 * popup.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace PMComponents.ViewModels
{
    internal class ColorPickerViewModel : TreeViewItemViewModel
    {
        /// <summary>
        /// Read by OnOk and SyncCurrentColorFromModelOrItem; only a SpeakerTemplate value leads to
        /// a color being written back, and any other value makes OnOk just close the popup.
        /// </summary>
        public IGroupingItemModel Model;
        public ObservableCollection<Color> PaletteColors { get; } = new ObservableCollection<Color>();

        /// <summary>
        /// Hex strings for the palette, read once from the helper singleton when the type is first
        /// used and shared by every instance.
        /// </summary>
        private static readonly ReadOnlyCollection<string> PaletteColor =
            PMGroupColorHelper.Instance.PaletteColor;
        private double _hue;
        /// <summary>
        /// These defaults are overwritten in the constructor from the starting color.
        /// </summary>
        private double _saturation = 1.0;
        private double _value = 1.0;
        private Color? _selectedPaletteColor;

        /// <summary>
        /// The color behind SelectedBrush; SyncColorFromHsv writes it directly, and every other
        /// path goes through SelectBrush.
        /// </summary>
        private Color _selectedBrush;
        public event System.Action RequestClose;

        public ColorPickerViewModel(TreeViewItemViewModel parent, string itemColor)
            : base(parent, false, itemColor)
        {
            var hsvService = IoC.Get<IHsvColor>();
            // Order matters: the starting color is applied while the palette is still empty, so
            // its palette match is skipped, and GeneratePalette performs that match once the
            // colors exist. If both itemColor and ItemColor are blank or unparsable,
            // _selectedBrush stays default(Color).
            UpdateSelectedBrushFromItemColor(itemColor);
            GeneratePalette();

            // Initialize Hue, Saturation, Value from selected brush
            var hsv = hsvService.ColorToHsv(_selectedBrush);
            // HSV is computed a second time with ColorToHsv and written straight to the fields
            // without notifications, replacing what the SelectBrush setter stored via FromColor.
            _hue = hsv.Item1;
            _saturation = hsv.Item2;
            _value = hsv.Item3;
            // Sets the palette selection to the starting color even when the palette has no such
            // entry; SelectBrush then sees an unchanged color, so the HSV fields just set are
            // kept.
            SelectedPaletteColor = _selectedBrush;
        }

        /// <summary>
        /// A new SolidColorBrush is built on every read, so each SelectedBrush notification gives
        /// bindings a fresh brush of the current color.
        /// </summary>
        public Brush SelectedBrush => new SolidColorBrush(SelectBrush);

        public double Hue
        {
            get => _hue;
            set
            {
                // Hue uses exact equality, while Saturation and Value ignore changes smaller than
                // 1e-6; an accepted change notifies its slider and then rebuilds the color.
                if (_hue == value) return;
                _hue = value;
                OnPropertyChanged(nameof(Hue));
                SyncColorFromHsv();
            }
        }

        public double Saturation
        {
            get => _saturation;
            set
            {
                if (Math.Abs(_saturation - value) < 1e-6) return;
                _saturation = value;
                OnPropertyChanged(nameof(Saturation));
                SyncColorFromHsv();
            }
        }

        public double Value
        {
            get => _value;
            set
            {
                if (Math.Abs(_value - value) < 1e-6) return;
                _value = value;
                OnPropertyChanged(nameof(Value));
                SyncColorFromHsv();
            }
        }

        // set the clicked color as palette color
        public Color? SelectedPaletteColor
        {
            get
            {
                return _selectedPaletteColor;
            }

            set
            {
                // This guard ends the chain SelectBrush, UpdatePaletteSelectionFromCurrentColor,
                // SelectedPaletteColor, because that chain assigns the same value again.
                if (_selectedPaletteColor != value)
                {
                    _selectedPaletteColor = value;
                    OnPropertyChanged(nameof(SelectedPaletteColor));
                    // Null only clears the palette highlight and leaves the current color
                    // unchanged.
                    if (value.HasValue)
                    {
                        SelectBrush = value.Value;
                    }
                }
            }
        }

        private Color SelectBrush
        {
            get => _selectedBrush;
            set
            {
                // All three HSV fields are recomputed from the new color and announced, so the
                // sliders follow a palette click or a parsed hex string. The fields are written
                // directly so their own setters do not convert back to a color.
                if (_selectedBrush != value)
                {
                    _selectedBrush = value;
                    OnPropertyChanged(nameof(SelectBrush));
                    var hsvService = IoC.Get<IHsvColor>();
                    var hsv = hsvService.FromColor(_selectedBrush);
                    _saturation = hsv.S;
                    _value = hsv.V;
                    _hue = hsv.H;

                    OnPropertyChanged(nameof(Hue));
                    OnPropertyChanged(nameof(Saturation));
                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(SelectedBrush));
                    UpdatePaletteSelectionFromCurrentColor();
                }
            }
        }

        private void GeneratePalette()
        {
            PaletteColors.Clear();

            if (PaletteColor == null || PaletteColor.Count == 0) return;

            foreach (var hexColor in PaletteColor)
            {
                // Blank entries are skipped, and a FormatException from an unparsable string drops
                // only that entry, so one bad string does not empty the palette.
                if (string.IsNullOrWhiteSpace(hexColor)) continue;
                try
                {
                    AddColorToPalette(hexColor);
                }
                catch (FormatException)
                {
                }
            }

            // Matches the current color against the freshly built palette; earlier match attempts
            // returned early while the palette was empty.
            UpdatePaletteSelectionFromCurrentColor();
        }


        private void AssignColorToSelectedBrush(Color color)
        {
            // SelectBrush already raises SelectedBrush and updates the palette match when the
            // color changes; the two following calls repeat that and also run when the color is
            // unchanged.
            SelectBrush = color;
            OnPropertyChanged(nameof(SelectedBrush));
            UpdatePaletteSelectionFromCurrentColor();
        }

        public void AddColorToPalette(string hexColor)
        {
            // ColorConverter accepts forms such as #RGB, #RRGGBB, #AARRGGBB and named colors, and
            // throws FormatException otherwise, which GeneratePalette catches; a non-Color result
            // is ignored.
            var converted = ColorConverter.ConvertFromString(hexColor);
            if (converted is Color color)
            {
                PaletteColors.Add(color);
                OnPropertyChanged(nameof(PaletteColors));
            }
        }

        private void SyncColorFromHsv()
        {
            var hsvService = IoC.Get<IHsvColor>();
            // Only _selectedBrush is replaced, not the HSV fields, so slider positions stay as the
            // user set them rather than being re-derived from the 8-bit color.
            var newColor = hsvService.ToColor(Hue, Saturation, Value);
            if (newColor != _selectedBrush)
            {
                _selectedBrush = newColor;
                OnPropertyChanged(nameof(SelectedBrush));
                UpdatePaletteSelectionFromCurrentColor();
            }
        }

        private void UpdatePaletteSelectionFromCurrentColor()
        {
            // With an empty palette the selection is left untouched, which is the case during
            // construction before GeneratePalette runs.
            if (PaletteColors == null || PaletteColors.Count == 0) return;

            // Exact Color equality, alpha included: a slider-made color one step off a palette
            // entry clears the selection to null.
            if (PaletteColors.Any(c => c == _selectedBrush))
                SelectedPaletteColor = _selectedBrush;
            else
                SelectedPaletteColor = null;
        }

        public void UpdateSelectedBrushFromItemColor(string itemcolor)
        {
            // A blank argument falls back to the base ItemColor; if that is blank too, nothing
            // changes.
            var color = !string.IsNullOrWhiteSpace(itemcolor) ? itemcolor : ItemColor;
            if (string.IsNullOrWhiteSpace(color))
            {
              return;
            }

            try
            {
                // A six-digit #RRGGBB gets an explicit opaque alpha, e.g. #3366CC becomes
                // #FF3366CC; other forms, such as #777 or eight-digit strings, reach
                // ColorConverter unchanged.
                if (System.Text.RegularExpressions.Regex.IsMatch(color, @"^#([0-9A-Fa-f]{6})$"))
                {
                    color = "#FF" + color.Substring(1);
                }
                Color colorFromHex = (Color)ColorConverter.ConvertFromString(color);
                AssignColorToSelectedBrush(colorFromHex);
            }
            catch (FormatException)
            {
                // Only FormatException is caught: the string is written to the console and the
                // current color is kept.
                Console.WriteLine("Invalid color format: " + color);
            }
        }

        /// <summary>
        /// Syncs the current color from the group model (or Item as fallback) to the brush.
        /// </summary>
        public void SyncCurrentColorFromModelOrItem()
        {
            // Only a SpeakerTemplate model with a non-blank Color supplies the color; otherwise
            // the fixed "#777" is used, and since it is not blank the ItemColor fallback in
            // UpdateSelectedBrushFromItemColor is never reached.
            string? color = null;

            // For GroupTemplateViewModel / IGroupingItemModel (SpeakerTemplate), prefer model Color
            if (Model is SpeakerTemplate template && !string.IsNullOrWhiteSpace(template.Color))
            {
                color = template.Color;
            }

            if (string.IsNullOrWhiteSpace(color))
            {
                color = "#777";
            }

            UpdateSelectedBrushFromItemColor(color);
        }

        /// <summary>
        /// Closes the color palette popup without applying the color.
        /// </summary>
        public void OnCancel()
        {
            // Close the color palette popup
            if (Parent is GroupingItemViewModel groupVm)
                groupVm.IsColorMenuOpen = false;
            else
                IsColorMenuOpen = false;

            // The menu flag lives on the parent GroupingItemViewModel when there is one, otherwise
            // on this item. RequestClose is raised for any subscriber, and no color is written.
            RequestClose?.Invoke();
        }

        private static void ApplyColorToTemplateHierarchy(SpeakerTemplate root, string colorHex, IPMVenueItemMediator mediator)
        {
            // Does nothing when the root, the hex string or the mediator is missing.
            if (root == null || string.IsNullOrEmpty(colorHex) || mediator == null) return;

            var map = GroupingToolboxViewModel.GroupingMap?.Map;
            // Indexes the grouping map's template view models by model GuidId, so each recursion
            // step finds its view model in one lookup. ToDictionary throws ArgumentException if
            // two share a GuidId, and a null map gives an empty index, so only models and nodes
            // are recolored.
            Dictionary<Guid, GroupTemplateViewModel> templateVmByGuid = map != null
                ? map.Keys.OfType<GroupTemplateViewModel>().ToDictionary(vm => vm.Model.GuidId, vm => vm)
                : new Dictionary<Guid, GroupTemplateViewModel>();

            ApplyColorRecursive(root, colorHex, mediator, templateVmByGuid);
        }

        private static void ApplyColorRecursive(SpeakerTemplate template, string colorHex, IPMVenueItemMediator mediator, Dictionary<Guid, GroupTemplateViewModel> templateVmByGuid)
        {
            // Update template's Color (string) — always apply
            if (!string.Equals(template.Color, colorHex, StringComparison.OrdinalIgnoreCase))
                template.Color = colorHex;

            // Comparisons are case-insensitive, so "#ff0000" over "#FF0000" is not rewritten;
            // array child keys the mediator cannot resolve are skipped.
            if (template.ArrayChildrenKeys != null)
            {
                {
                    foreach (IVenueElementKey key in template.ArrayChildrenKeys)
                    {
                        CircuitableGriddedNodeCollection? node = mediator.GetModelWithKey(key);
                        if (node != null && !string.Equals(node.GroupColor, colorHex, StringComparison.OrdinalIgnoreCase))
                            node.GroupColor = colorHex;
                    }
                }
            }

            // Templates without a view model in the index still get their model and nodes
            // recolored.
            if (templateVmByGuid.TryGetValue(template.GuidId, out GroupTemplateViewModel vm) && vm != null)
            {
                // Update ViewModel's ItemColor (drives the brush and dot)
                vm.ItemColor = colorHex;
                vm.UpdateSelectedBrushFromItemColor(colorHex);
                vm.OnPropertyChanged(nameof(GroupTemplateViewModel.ItemColor));

                // Propagate to tree children so child dots update immediately in UI
                PropagateTreeColorToChildrenVM(vm, colorHex);
            }

            // Depth-first: each child template is given the same color, mediator and index, so the
            // whole subtree under the root ends up in one color.
            var childTemplates = template.ChildTemplates();
            if (childTemplates != null)
            {
                foreach (var child in childTemplates)
                    ApplyColorRecursive(child, colorHex, mediator, templateVmByGuid);
            }
        }

        /// <summary>
        /// Closes the color menu popup.
        /// </summary>
        private void CloseColorMenu()
        {
            if (Parent is GroupingItemViewModel groupVm)
                groupVm.IsColorMenuOpen = false;
            else
                IsColorMenuOpen = false;

            RequestClose?.Invoke();
        }

        /// <summary>
        /// Assigns the currently shown color to its associated model and all children.
        /// Updates the model's Color or GroupColor property for all nodes in the hierarchy.
        /// </summary>
        public void OnOk()
        {
            // Only applies to template VMs (SpeakerTemplate); device nodes have no model
            if (Model is not SpeakerTemplate speakerTemplate)
            {
                // Non-template models close the popup without writing anything.
                CloseColorMenu();
                return;
            }

            // Get current color from the palette selection
            string? colorHex = null;
            // Color.ToString yields the eight-digit #AARRGGBB form, so opaque red becomes
            // "#FFFF0000".
            if (SelectedBrush is SolidColorBrush brush)
                colorHex = brush.Color.ToString();  // e.g. "#FF0000"

            if (string.IsNullOrEmpty(colorHex))
            {
                CloseColorMenu();
                return;
            }
            var rootTemplate = speakerTemplate;

            // Use the parent template, if any, so the color cascades to its descendants.
            if (speakerTemplate.ParentGuid != Guid.Empty && speakerTemplate.ParentGuid != GroupingToolboxViewModel.VenueGroupingGuid)
            {
                // Only one level is climbed: if the direct parent is neither empty nor the venue
                // grouping and is found in AllTemplates, the color is applied from it, so siblings
                // of the edited template are recolored too.
                var parentTemplate = GroupingToolboxViewModel.AllTemplates
                    .FirstOrDefault(t => t.GuidId == speakerTemplate.ParentGuid);
                if (parentTemplate != null)
                    rootTemplate = parentTemplate;
            }
            // Without a registered mediator nothing is written, but the popup still closes.
            var mediator = Utilities.ServiceLocator.Instance.GetService<IPMVenueItemMediator>();
            if (mediator != null)
                ApplyColorToTemplateHierarchy(rootTemplate, colorHex, mediator);
            CloseColorMenu();
        }
        /// <summary>
        /// Updates all descendant VMs' ItemColor so the tree dots refresh without full tree rebuild.
        /// </summary>
        private static void PropagateTreeColorToChildrenVM(TreeViewItemViewModel parentVm, string colorHex)
        {
            // Walks every descendant depth-first, setting ItemColor and raising its change;
            // GroupingItemViewModel children also re-parse their brush so their own picker
            // matches.
            if (parentVm == null || string.IsNullOrEmpty(colorHex)) return;
            if (parentVm.Children == null || parentVm.Children.Count == 0) return;

            foreach (TreeViewItemViewModel child in parentVm.Children)
            {
                child.ItemColor = colorHex;
                if (child is GroupingItemViewModel gvm)
                    gvm.UpdateSelectedBrushFromItemColor(colorHex);
                child.OnPropertyChanged(nameof(TreeViewItemViewModel.ItemColor));
                PropagateTreeColorToChildrenVM(child, colorHex);
            }
        }
    }
}
