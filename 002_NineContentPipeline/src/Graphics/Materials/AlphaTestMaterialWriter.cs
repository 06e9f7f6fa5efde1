namespace Nine.Content.Pipeline.Graphics.Materials
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics.Materials;

    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    [ContentTypeWriter]
    internal class AlphaTestMaterialWriter : ContentTypeWriter<AlphaTestMaterial>
    {
        protected override void Write(ContentWriter output, AlphaTestMaterial value)
        {
            output.Write(value.DiffuseColor);
            output.Write(value.ReferenceAlpha);
            output.Write((ushort)value.AlphaFunction);
            output.Write(value.VertexColorEnabled);
            WriteObject(output, value, "SamplerState", value.SamplerState);
            WriteObject(output, value, "Texture", value.Texture);
            output.Write(value.Alpha);
            output.Write(value.IsTransparent);
            output.Write(value.IsAdditive);
            output.Write(value.TwoSided);
            WriteObject(output, value, "NextMaterial", value.NextMaterial);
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
            return "Nine.Graphics.Materials.AlphaTestMaterialReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Materials.AlphaTestMaterial, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
