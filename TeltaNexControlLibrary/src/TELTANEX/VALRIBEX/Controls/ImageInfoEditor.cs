using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Picks an image file for an image property in the property grid; the image goes into the ImageLibrarian.</summary>
    public class ImageInfoEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Images|*.png;*.bmp;*.jpg;*.gif" })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return value;
                return ImageLibrarian.Instance.NewImageInfo(dlg.FileName, ResType.FILE, false);
            }
        }
    }

    /// <summary>The image editor of a slider's images (its fader cap and bump buttons).</summary>
    public class SliderImageInfoEditor : ImageInfoEditor
    {
    }

    /// <summary>Shows an image property in the property grid by its resource name.</summary>
    public class ImageInfoConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            ImageInfoItem item = value as ImageInfoItem;
            if (destinationType == typeof(string))
                return item == null ? "(none)" : item.ResourceName;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a 0..1 fraction as a percentage ("60 %") and reads one back.</summary>
    public class PercentConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string s = value as string;
            if (s != null)
                return double.Parse(s.Replace("%", "").Trim(), culture) / 100.0;
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is double)
                return ((double)value * 100.0).ToString("0.##", culture) + " %";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
