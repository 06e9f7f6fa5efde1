/*
 * Writes a Torus primitive into compiled content and names the runtime reader and type that
 * rebuild it. Scalar fields are written directly. Material, MaterialLevels and AttachedProperties
 * go through WriteObject, so a value kept in XamlSerializer.SerializationData for this torus and
 * member overrides the property.
 */
namespace Nine.Content.Pipeline.Graphics.Primitives
{
    using System;
    using System.CodeDom.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;

    [ContentTypeWriter, GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    internal class TorusWriter : ContentTypeWriter<Nine.Graphics.Primitives.Torus>
    {
        /// <summary>
        /// Tessellation comes first and AttachedProperties last; the reader must mirror this order,
        /// since no field names or lengths are written.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Graphics.Primitives.Torus value)
        {
            output.Write(value.Tessellation);
            output.Write(value.Visible);
            output.Write(value.CastShadow);
            WriteObject(output, value, "Material", value.Material);
            WriteObject(output, value, "MaterialLevels", value.MaterialLevels);
            output.Write(value.InvertWindingOrder);
            output.Write(value.Transform);
            // Null names are written as empty strings because a null string cannot be written.
            output.Write(value.Name == null ? string.Empty : value.Name);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var data = XamlSerializer.SerializationData;
            if (data.ContainsKey(key))
                output.WriteObject(data[key]);
            else
                output.WriteObject(value);
        }

        /// <summary>
        /// Loading fails at runtime if this name does not resolve to the reader in the runtime
        /// assembly.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.TorusReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.Torus, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
