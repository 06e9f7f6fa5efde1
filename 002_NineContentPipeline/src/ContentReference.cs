namespace Nine.Content.Pipeline
{
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

    /// <summary>
    /// A reference to another built asset of content type T, by its asset name relative to the
    /// asset that holds the reference.
    /// </summary>
    public class ContentReference<T>
    {
        public ContentReference()
        {
        }

        public ContentReference(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Writes a ContentReference as an external reference, the way ContentWriter writes an
    /// ExternalReference: the asset name, read back at run time by the ExternalReferenceReader,
    /// which loads that asset as the runtime type of T.
    /// </summary>
    [ContentTypeWriter]
    internal class ContentReferenceWriter<T> : ContentTypeWriter<ContentReference<T>>
    {
        private ContentTypeWriter targetWriter;

        protected override void Initialize(ContentCompiler compiler)
        {
            base.Initialize(compiler);
            targetWriter = compiler.GetTypeWriter(typeof(T));
        }

        protected override void Write(ContentWriter output, ContentReference<T> value)
        {
            output.Write(value.Name ?? string.Empty);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(ContentReader).Namespace + ".ExternalReferenceReader, " + typeof(ContentReader).Assembly.FullName;
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return targetWriter.GetRuntimeType(targetPlatform);
        }
    }
}
