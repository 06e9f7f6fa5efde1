using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    /// <summary>
    /// Compiles <see cref="Nine.Graphics.ParticleEffects.CylinderEmitter"/>.
    /// </summary>
    [ContentTypeWriter]
    [DebuggerStepThrough]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    class CylinderEmitterWriter : ContentTypeWriter<Nine.Graphics.ParticleEffects.CylinderEmitter>
    {
        protected override void Write(ContentWriter output, Nine.Graphics.ParticleEffects.CylinderEmitter value)
        {
                output.Write(value.Shell);
                output.Write(value.Radiate);
                output.Write(value.Height);
                output.Write(value.Spread);
                output.Write(value.Radius);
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
            return "Nine.Graphics.ParticleEffects.CylinderEmitterReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.CylinderEmitter, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
