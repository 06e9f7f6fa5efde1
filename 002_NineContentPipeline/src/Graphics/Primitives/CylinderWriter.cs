namespace Nine.Content.Pipeline.Graphics.Primitives
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;
    using Nine.Graphics.Primitives;
    
    
    /// <summary>
    /// Write the binary output.
    /// </summary>
    /// <param name="output">The output writer.</param>
    /// <param name="value">The parsed input.</param>
    [ContentTypeWriter()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Writer.tt", "1.1.0.0")]
    internal class CylinderWriter : ContentTypeWriter<Cylinder>
    {
        protected override void Write(ContentWriter output, Cylinder value)
        {
            output.Write(value.Tessellation);
            output.Write(value.Visible);
            output.Write(value.CastShadow);
            WriteObject(output, value, "Material", value.Material);
            WriteObject(output, value, "MaterialLevels", value.MaterialLevels);
            output.Write(value.InvertWindingOrder);
            output.Write(value.Transform);
            output.Write(value.Name ?? string.Empty);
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
            return "Nine.Graphics.Primitives.CylinderReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
        
        /// <summary>
        /// Get the runtime type of the content item.
        /// </summary>
        /// <param name="targetPlatform">The targer platform.</param>
        /// <returns>The runtime type.</returns>
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Graphics.Primitives.Cylinder, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
