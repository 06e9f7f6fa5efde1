/*
 * Compiles a Teapot primitive into build-time content and tells the runtime which reader and type
 * restore it. Write puts out the properties in a fixed sequence. The three object-valued
 * properties pass through WriteObject, which prefers a value stored in
 * XamlSerializer.SerializationData for this teapot and member.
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
    internal class TeapotWriter : ContentTypeWriter<Nine.Graphics.Primitives.Teapot>
    {
        /// <summary>
        /// The reader sees only raw bytes in this sequence, so both sides must agree on the order
        /// and on each value's type.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Graphics.Primitives.Teapot value)
        {
            output.Write(value.Tessellation);
            output.Write(value.Visible);
            output.Write(value.CastShadow);
            WriteObject(output, value, "Material", value.Material);
            WriteObject(output, value, "MaterialLevels", value.MaterialLevels);
            output.Write(value.InvertWindingOrder);
            output.Write(value.Transform);
            output.Write(value.Name == null ? string.Empty : value.Name);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            // The key is this parent object plus the member name; a match writes the stored entry
            // instead of the property value.
            var key = new PropertyInstance(parent, member);
            var data = XamlSerializer.SerializationData;
            if (data.ContainsKey(key))
                output.WriteObject(data[key]);
            else
                output.WriteObject(value);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.TeapotReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.Teapot, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
