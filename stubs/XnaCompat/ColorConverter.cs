// Stand-in for the TypeConverter XNA gave Color, which MonoGame lacks: converts the string
// "r, g, b, a" (invariant culture) to a Color and back. Nine.Content.Pipeline registers it for
// Color with TypeDescriptor.AddAttributes when that assembly loads.
namespace Microsoft.Xna.Framework.Design
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    public class ColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// The culture argument is ignored here: the text is always split on commas and parsed with
        /// the invariant culture, whereas XNA's converter split on the given culture's list
        /// separator.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            var parts = text.Split(',');
            if (parts.Length != 4)
                throw new FormatException("A Color is written as \"r, g, b, a\": " + text);
            return new Color(
                byte.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                byte.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                byte.Parse(parts[2].Trim(), CultureInfo.InvariantCulture),
                byte.Parse(parts[3].Trim(), CultureInfo.InvariantCulture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Color)
            {
                var color = (Color)value;
                return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", color.R, color.G, color.B, color.A);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
