namespace Nine.Content.Pipeline.Graphics
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics;

    [DebuggerStepThrough]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [ContentTypeWriter]
    internal class SpriteWriter : ContentTypeWriter<Sprite>
    {
        protected override void Write(ContentWriter output, Sprite value)
        {
            output.Write(value.Visible);
            WriteObject(output, value, "Material", value.Material);
            output.Write(value.Alpha);
            output.Write(value.Color);
            WriteObject(output, value, "BlendState", value.BlendState);
            WriteObject(output, value, "SamplerState", value.SamplerState);
            output.Write(value.FlipX);
            output.Write(value.FlipY);
            output.Write(value.ZOrder);
            WriteObject(output, value, "Animations", value.Animations);
            output.Write(value.Position);
            output.Write(value.Scale);
            output.Write(value.Rotation);
            output.WriteObject(value.Size);
            output.Write(value.Anchor);
            WriteObject(output, value, "Texture", value.Texture);
            output.WriteObject(value.SourceRectangle);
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
            return "Nine.Graphics.SpriteReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Sprite, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
