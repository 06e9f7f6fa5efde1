namespace Nine.Content.Pipeline.Graphics.PostEffects
{
    using System;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics.PostEffects;
    
    
    /// <summary>
    /// Write the binary output.
    /// </summary>
    /// <param name="output">The output writer.</param>
    /// <param name="value">The parsed input.</param>
    [ContentTypeWriter()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
    internal class PostEffectChainWriter : ContentTypeWriter<PostEffectChain>
    {
        protected override void Write(ContentWriter output, PostEffectChain value)
        {
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
            {
                output.Write(checked((ushort)value.Effects.Count));
                for (int i = 0; i < value.Effects.Count; i++)
                    output.WriteObject(value.Effects[i]);
            }
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                output.Write((ushort)value.TextureUsage);
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                WriteObject(output, value, "BlendState", value.BlendState);
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                output.Write(value.Enabled);
            if (output.TargetPlatform != TargetPlatform.WindowsPhone)
                output.Write(value.Order);
            if(output.TargetPlatform != TargetPlatform.WindowsPhone)
                 output.Write(value.Name ?? string.Empty);
            if(output.TargetPlatform != TargetPlatform.WindowsPhone)
                 WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }
        
        private void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            PropertyInstance key = new PropertyInstance(parent, member);
            var data = Nine.Content.Pipeline.Xaml.XamlSerializer.SerializationData;
            if (data.ContainsKey(key))
                output.WriteObject(data[key]);
            else
                output.WriteObject(value);
        }
        
        /// <summary>
        /// Get the runtime reader to use for reading the xnb file.
        /// </summary>
        /// <param name="targetPlatform">The targer platform.</param>
        /// <returns>The type-reader.</returns>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "Nine.Content.NullReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
            return "Nine.Graphics.PostEffects.PostEffectChainReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        
        /// <summary>
        /// Get the runtime type of the content item.
        /// </summary>
        /// <param name="targetPlatform">The targer platform.</param>
        /// <returns>The runtime type.</returns>
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            if (targetPlatform == TargetPlatform.WindowsPhone)
                return "System.Object, mscorlib, Version=2.0.0.0, Culture=neutral, publicKeyToken=b77a5c561934e089";
            return "Nine.Graphics.PostEffects.PostEffectChain, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
