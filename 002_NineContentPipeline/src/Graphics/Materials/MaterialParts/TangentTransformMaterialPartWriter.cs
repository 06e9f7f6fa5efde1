using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Nine.Content.Pipeline.Graphics.Materials.MaterialParts
{
    /// <summary>
    /// Compiles <see cref="Nine.Graphics.Materials.MaterialParts.TangentTransformMaterialPart"/>.
    /// </summary>
    [ContentTypeWriter]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    class TangentTransformMaterialPartWriter : ContentTypeWriter<Nine.Graphics.Materials.MaterialParts.TangentTransformMaterialPart>
    {
        protected override void Write(ContentWriter output, Nine.Graphics.Materials.MaterialParts.TangentTransformMaterialPart value)
        {
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                output.Write(value.ParameterSuffix ?? String.Empty);
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                output.Write(value.Name ?? String.Empty);
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }
        void WriteObject(ContentWriter output, object parent, string member, object value)
        {
        	var property = new Nine.Content.Pipeline.Xaml.PropertyInstance(parent, member);
        	var serializationData = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
        	if (serializationData.ContainsKey(property))
        		output.WriteObject(serializationData[property]);
        	else
        		output.WriteObject(value);
        }
        
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "Nine.Content.NullReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
            return "Nine.Graphics.Materials.MaterialParts.TangentTransformMaterialPartReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "System.Object, mscorlib, Version=2.0.0.0, Culture=neutral, publicKeyToken=b77a5c561934e089";
            return "Nine.Graphics.Materials.MaterialParts.TangentTransformMaterialPart, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
