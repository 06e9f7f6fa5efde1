namespace Nine.Content.Pipeline.Design
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Converts a curve name to a new instance of the curve Content class of that name, e.g.
    /// "Linear" to LinearCurveContent.
    /// </summary>
    public class CurveConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var name = value as string;
            var type = name != null ? typeof(CurveConverter).Assembly.GetType("Nine.Content.Pipeline." + name.Trim() + "CurveContent") : null;
            return type != null ? Activator.CreateInstance(type) : base.ConvertFrom(context, culture, value);
        }
    }
}
