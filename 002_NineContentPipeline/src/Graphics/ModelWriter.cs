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
    /// Write the <see cref="Model"/>
    /// </summary>
    [GeneratedCode( "Content.Writer.tt", "1.1.0.0" )]
    [DebuggerStepThrough]
    [ContentTypeWriter]
    internal class ModelWriter : ContentTypeWriter<Model>
    {
        /// <summary>
        /// Writes the specified <see cref="Model" />.
        /// </summary>
        /// <param name="output">The destination.</param>
        /// <param name="value">The source.</param>
        protected override void Write( ContentWriter output, Model value )
        {
            output.Write( checked((ushort) (value.Meshes.Count)) );
            for ( int i = 0; i < value.Meshes.Count; i++ )
                output.WriteObject( value.Meshes[ i ] );

                this.WriteObject( output, value, "Source", value.Source );

                this.WriteObject( output, value, "Material", value.Material );

                this.WriteObject( output, value, "MaterialLevels", value.MaterialLevels );

                output.Write( value.Visible );

                output.Write( value.AnimationCullingEnabled );

                output.Write( value.UseModelTextures );

                output.Write( value.CastShadow );

                output.WriteObject( value.OrientedBoundingBox );

                this.WriteObject( output, value, "SharedSkeleton", value.SharedSkeleton );

            output.Write( checked((ushort) (value.Attachments.Count)) );
            for ( int i = 0; i < value.Attachments.Count; i++ )
                output.WriteObject( value.Attachments[ i ] );

                output.Write( value.Transform );

                output.Write( value.Name ?? string.Empty );

                this.WriteObject( output, value, "AttachedProperties", value.AttachedProperties );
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
            return "Nine.Graphics.ModelReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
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
            return "Nine.Graphics.Model, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
