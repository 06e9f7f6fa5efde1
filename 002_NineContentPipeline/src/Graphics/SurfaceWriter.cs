namespace Nine.Content.Pipeline.Graphics
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics;

    [ContentTypeWriter]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    internal class SurfaceWriter : ContentTypeWriter<Surface>
    {
        protected override void Write(ContentWriter output, Surface value)
        {
            output.Write(value.PatchSegmentCount);
            output.Write(value.TextureTransform);
            output.Write((ushort)value.Topology);
            output.Write(value.VertexTypeSerializer ?? string.Empty);
            WriteObject(output, value, "Heightmap", value.Heightmap);
            output.Write(value.LevelOfDetailStart);
            output.Write(value.LevelOfDetailEnd);
            output.Write(value.LevelOfDetailEnabled);
            output.Write(value.Visible);
            WriteObject(output, value, "Material", value.Material);
            WriteObject(output, value, "MaterialLevels", value.MaterialLevels);
            output.Write(value.CastShadow);
            output.Write(value.BoundingBoxPadding);
            output.Write(value.Transform);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var property = new PropertyInstance(parent, member);
            IDictionary<PropertyInstance, object> serializationData = XamlSerializer.SerializationData;
            if (serializationData.ContainsKey(property))
                output.WriteObject(serializationData[property]);
            else
                output.WriteObject(value);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.SurfaceReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Surface, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
