using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    /// <summary>
    /// Compiles <see cref="Nine.Graphics.ParticleEffects.ColorController"/>.
    /// </summary>
    [ContentTypeWriter]
    [GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    class ColorControllerWriter : ContentTypeWriter<Nine.Graphics.ParticleEffects.ColorController>
    {
        protected override void Write(ContentWriter output, Nine.Graphics.ParticleEffects.ColorController value)
        {
                WriteObject(output, value, "EndColor", value.EndColor);
                output.Write(value.Enabled);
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
            return "Nine.Graphics.ParticleEffects.ColorControllerReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.ParticleEffects.ColorController, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
