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
    internal class TextSpriteWriter : ContentTypeWriter<TextSprite>
    {
        protected override void Write(ContentWriter output, TextSprite value)
        {
            output.Write(value.Visible);
            output.Write(value.Text ?? string.Empty);
            output.Write(value.Alpha);
            output.Write(value.Color);
            WriteObject(output, value, "BlendState", value.BlendState);
            output.Write(value.ZOrder);
            WriteObject(output, value, "Font", value.Font);
            output.Write(value.FlipX);
            output.Write(value.FlipY);
            output.Write(value.Position);
            output.Write(value.Scale);
            output.Write(value.Rotation);
            output.WriteObject(value.Size);
            output.Write(value.Anchor);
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
            return "Nine.Graphics.TextSpriteReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.TextSprite, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
