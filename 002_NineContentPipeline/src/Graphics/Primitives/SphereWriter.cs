/*
 * Turns a Sphere primitive into compiled content at build time, and names the runtime reader and
 * type that load it back. Write emits the fields in a set order. Material, MaterialLevels and
 * AttachedProperties go through WriteObject, where an entry in XamlSerializer.SerializationData
 * replaces the property's own value.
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
    internal class SphereWriter : ContentTypeWriter<Nine.Graphics.Primitives.Sphere>
    {
        /// <summary>
        /// Nothing tags the fields, so the runtime reader must read them in exactly this order;
        /// reordering or adding a line changes the binary layout.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Graphics.Primitives.Sphere value)
        {
            output.Write(value.Tessellation);
            output.Write(value.Visible);
            output.Write(value.CastShadow);
            WriteObject(output, value, "Material", value.Material);
            WriteObject(output, value, "MaterialLevels", value.MaterialLevels);
            output.Write(value.InvertWindingOrder);
            output.Write(value.Transform);
            // A null name is stored as an empty string, since writing a null string throws.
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
        /// The runtime finds the reader by this assembly-qualified name.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.SphereReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.Sphere, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
