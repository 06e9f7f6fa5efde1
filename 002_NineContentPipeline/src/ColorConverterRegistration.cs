namespace Nine.Content.Pipeline
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Design;

    internal static class ColorConverterRegistration
    {
        /// <summary>
        /// Gives Color its string converter before any Content class of this assembly is built
        /// (their constructors parse colors such as "255, 255, 255, 255").
        /// </summary>
        [ModuleInitializer]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2255", Justification = "A pipeline extension has no entry point of its own.")]
        internal static void Register()
        {
            TypeDescriptor.AddAttributes(typeof(Color), new TypeConverterAttribute(typeof(ColorConverter)));
        }
    }
}
