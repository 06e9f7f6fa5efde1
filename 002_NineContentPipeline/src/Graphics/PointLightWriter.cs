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
    /// Write the <see cref="PointLight"/>
    /// </summary>
    [GeneratedCode( "Content.Writer.tt", "1.1.0.0" )]
    [DebuggerStepThrough]
    [ContentTypeWriter]
    internal class PointLightWriter : ContentTypeWriter<PointLight>
    {
        /// <summary>
        /// Writes the specified <see cref="PointLight" />.
        /// </summary>
        /// <param name="output">The destination.</param>
        /// <param name="value">The source.</param>
        protected override void Write( ContentWriter output, PointLight value )
        {
            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.SpecularColor );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.DiffuseColor );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Range );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Attenuation );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Enabled );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Order );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.CastShadow );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                this.WriteObject( output, value, "ShadowMap", value.ShadowMap );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Transform );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
                output.Write( value.Name ?? string.Empty );

            if ( output.TargetPlatform != TargetPlatform.WindowsPhone )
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
            if ( targetPlatform == TargetPlatform.WindowsPhone )
                return "Nine.Content.NullReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
            else
            return "Nine.Graphics.PointLightReader, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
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
            if ( targetPlatform == TargetPlatform.WindowsPhone )
                return "System.Object, mscorlib, Version=2.0.0.0, Culture=neutral, publicKeyToken=b77a5c561934e089";
            else
            return "Nine.Graphics.PointLight, Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
