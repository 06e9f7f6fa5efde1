/*
 * Turns a property string in content into one of BlendState's four predefined states, so that a
 * Content class can name a blend mode as text. Any other input is passed to TypeConverter's
 * default handling.
 */
namespace Nine.Content.Pipeline.Design
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Converts the name of one of BlendState's static states (Additive, AlphaBlend,
    /// NonPremultiplied, Opaque) to that state.
    /// </summary>
    public class BlendStateConverter : TypeConverter
    {
        /// <summary>
        /// Only string sources are added to what the base class accepts, so a caller asking before
        /// it converts will send names here.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A value that is not a string, including null, becomes null here and falls through to
            // the default branch.
            switch (value as string)
            {
                case "Additive": return BlendState.Additive;
                case "AlphaBlend": return BlendState.AlphaBlend;
                case "NonPremultiplied": return BlendState.NonPremultiplied;
                case "Opaque": return BlendState.Opaque;
                // Names must match exactly: case and surrounding spaces count, so " Opaque" or
                // "opaque" reach the base class, which throws NotSupportedException for a string.
                default: return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
