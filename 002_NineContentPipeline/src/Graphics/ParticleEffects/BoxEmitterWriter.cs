using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;

namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    /// <summary>
    /// Compiles <see cref="Nine.Graphics.ParticleEffects.BoxEmitter"/>.
    /// </summary>
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    [ContentTypeWriter]
    class BoxEmitterWriter : ContentTypeWriter<Nine.Graphics.ParticleEffects.BoxEmitter>
    {
        protected override void Write(ContentWriter output, Nine.Graphics.ParticleEffects.BoxEmitter value)
        {
                output.Write(value.Min);
                output.Write(value.Max);
                output.Write(value.Spread);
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
                output.Write(value.Name ?? String.Empty);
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
            return "Nine.Graphics.ParticleEffects.BoxEmitterReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.BoxEmitter, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
