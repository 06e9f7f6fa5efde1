namespace Nine.Content.Pipeline.Graphics
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework;
    using Nine.Graphics;
    using Nine;
    using Nine.Content.Pipeline.Xaml;

    /// <summary>
    /// Write the <see cref="ModelAttachment"/>
    /// </summary>
    [GeneratedCode( "Content.Writer.tt", "1.1.0.0" )]
    [DebuggerStepThrough]
    [ContentTypeWriter]
    internal class ModelAttachmentWriter : ContentTypeWriter<ModelAttachment>
    {
        /// <summary>
        /// Writes the specified <see cref="ModelAttachment" />.
        /// </summary>
        /// <param name="output">The destination.</param>
        /// <param name="value">The source.</param>
        protected override void Write( ContentWriter output, ModelAttachment value )
        {
            this.WriteObject( output, value, "Transformable", value.Transformable );

            output.Write( value.Bone ?? string.Empty );

            output.WriteObject( value.Transform );

            output.Write( value.UseBoneScale );

            output.Write( value.ShareSkeleton );
        }



        private void WriteObject( ContentWriter output, object parent, string member, object value )
        {
            var key = new PropertyInstance( parent, member );
            var data = XamlSerializer.SerializationData;
            if ( data.ContainsKey( key ) )
                output.WriteObject( data[ key ] );
            else
                output.WriteObject( value );
        }

        /// <summary>
        /// Gets the <see cref="ContentTypeReader"/> to use when reading the data
        /// that this writer has written.
        /// </summary>
        /// <param name="targetPlatform">Platform of the content being written.</param>
        /// <returns>
        /// Returns the qualified type name of a type derived from <see cref="ContentTypeReader"/>.
        /// </returns>
        public override string GetRuntimeReader( TargetPlatform targetPlatform )
        {
            return "Nine.Graphics.ModelAttachmentReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        /// <summary>
        /// Gets the key that identifies the runtime target assembly in which
        /// <see cref="ContentTypeReader"/> types resides.
        /// </summary>
        /// <param name="targetPlatform">Platform of the content being written.</param>
        /// <returns>
        /// String that specifies the assembly name of the related <see cref="ContentTypeReader"/>.
        /// </returns>
        public override string GetRuntimeType( TargetPlatform targetPlatform )
        {
            return "Nine.Graphics.ModelAttachment, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
