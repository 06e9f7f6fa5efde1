namespace Nine.Content.Pipeline.Graphics
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics;

    [DebuggerStepThrough]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [ContentTypeWriter]
    internal class SkyBoxWriter : ContentTypeWriter<SkyBox>
    {
        protected override void Write(ContentWriter output, SkyBox value)
        {
            if (output.TargetPlatform == TargetPlatform.WindowsPhone)
                return;

            output.Write(value.Visible);
            output.Write(value.Color);
            WriteObject(output, value, "Texture", value.Texture);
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
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "Nine.Content.NullReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
            return "Nine.Graphics.SkyBoxReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "System.Object, mscorlib, Version=2.0.0.0, Culture=neutral, publicKeyToken=b77a5c561934e089";
            return "Nine.Graphics.SkyBox, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
