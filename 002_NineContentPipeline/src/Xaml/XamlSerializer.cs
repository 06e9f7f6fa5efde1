namespace Nine.Content.Pipeline.Xaml
{
    using System.Collections.Generic;

    public static class XamlSerializer
    {
        /// <summary>
        /// Values recorded for members of objects being written: the writers write the value found
        /// here for a member instead of the live one.
        /// </summary>
        public static IDictionary<PropertyInstance, object> SerializationData { get; } = new Dictionary<PropertyInstance, object>();
    }
}
