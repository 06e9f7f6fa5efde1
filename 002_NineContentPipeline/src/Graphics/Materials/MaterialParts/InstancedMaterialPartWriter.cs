namespace Nine.Content.Pipeline.Graphics.Materials.MaterialParts
{
    using global::Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    /// <summary>
    /// Writes data of type Nine.Graphics.Materials.MaterialParts.InstancedMaterialPart for use with InstancedMaterialPartReader.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [ContentTypeWriterAttribute()]
    class InstancedMaterialPartWriter : ContentTypeWriter<global::Nine.Graphics.Materials.MaterialParts.InstancedMaterialPart>
    {
        protected override void Write(global::Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentWriter output, global::Nine.Graphics.Materials.MaterialParts.InstancedMaterialPart value)
        {
            if(output.TargetPlatform != Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone) output.Write(value.ParameterSuffix ?? string.Empty);
            if(output.TargetPlatform != Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone) output.Write(value.Name ?? string.Empty);
            if(output.TargetPlatform != Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone) WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        void WriteObject(Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentWriter output, object parent, string member, object value)
        {
            var key = new Content.Pipeline.Xaml.PropertyInstance(parent, member);
            var serializationData = Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if(serializationData.ContainsKey(key))
                output.WriteObject(serializationData[key]);
            else
                output.WriteObject(value);
        }
    
        public override string GetRuntimeReader(global::Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform)
        {
			if(targetPlatform == Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone)
	            return "Nine.Content.NullReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
			else
	            return "Nine.Graphics.Materials.MaterialParts.InstancedMaterialPartReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        
        public override string GetRuntimeType(global::Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform)
        {
			if(targetPlatform == Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone)
				return "System.Object, mscorlib, Version=2.0.0.0, Culture=neutral, publicKeyToken=b77a5c561934e089"; 
			else
	            return "Nine.Graphics.Materials.MaterialParts.InstancedMaterialPart, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
