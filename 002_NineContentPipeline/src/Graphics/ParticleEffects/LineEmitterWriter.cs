namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    [System.CodeDom.Compiler.GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriter()]
    internal class LineEmitterWriter : Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriter<Nine.Graphics.ParticleEffects.LineEmitter>
    {
        protected override void Write(Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentWriter output, Nine.Graphics.ParticleEffects.LineEmitter value)
        {
            output.Write(value.Spread);
            WriteObject(output, value, "LineList", value.LineList);
            output.Write(value.Enabled);
            output.Write(value.EmitCount);
            output.Write(value.Emission);
            WriteObject(output, value, "Delay", value.Delay);
            WriteObject(output, value, "Lifetime", value.Lifetime);
            WriteObject(output, value, "Duration", value.Duration);
            WriteObject(output, value, "Color", value.Color);
            WriteObject(output, value, "Size", value.Size);
            WriteObject(output, value, "Rotation", value.Rotation);
            WriteObject(output, value, "Speed", value.Speed);
            output.Write(value.Transform);
            output.Write(value.Name ?? string.Empty);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        private void WriteObject(Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentWriter output, object parent, string member, object value)
        {
            var key = new Nine.Content.Pipeline.Xaml.PropertyInstance(parent, member);
            var data = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (data.ContainsKey(key))
                output.WriteObject(data[key]);
            else
                output.WriteObject(value);
        }

        public override string GetRuntimeReader(Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.LineEmitterReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.LineEmitter, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
