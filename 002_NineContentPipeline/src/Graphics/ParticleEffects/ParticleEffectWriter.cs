namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    [System.CodeDom.Compiler.GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriter()]
    internal class ParticleEffectWriter : Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentTypeWriter<Nine.Graphics.ParticleEffects.ParticleEffect>
    {
        protected override void Write(Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler.ContentWriter output, Nine.Graphics.ParticleEffects.ParticleEffect value)
        {
            output.Write((ushort)value.ParticleType);
            output.Write(value.Visible);
            output.Write(value.Enabled);
            output.Write(value.Stretch);
            WriteObject(output, value, "Texture", value.Texture);
            output.WriteObject(value.SourceRectangle);
            output.Write(value.IsAdditive);
            if (output.TargetPlatform != Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone) output.Write(value.SoftParticleEnabled);
            if (output.TargetPlatform != Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform.WindowsPhone) output.Write(value.SoftParticleFade);
            output.Write(value.IsAsync);
            output.Write(value.BoundingBoxPadding);
            WriteObject(output, value, "Emitter", value.Emitter);
            output.Write(checked((ushort)value.Controllers.Count));
            for(int i = 0; i < value.Controllers.Count; i++)
            {
                output.WriteObject(value.Controllers[i]);
            }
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
            return "Nine.Graphics.ParticleEffects.ParticleEffectReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(Microsoft.Xna.Framework.Content.Pipeline.TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.ParticleEffect, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
