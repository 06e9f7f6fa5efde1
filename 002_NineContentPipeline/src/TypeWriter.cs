namespace Nine.Content.Pipeline
{
    using System;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;

    /// <summary>
    /// Writes a System.Type as its assembly-qualified name, so the reflective writer does not walk
    /// the members of System.Type (the Content classes' AttachedPropertyEntry.Type field).
    /// </summary>
    [ContentTypeWriter]
    internal class TypeWriter : ContentTypeWriter<Type>
    {
        protected override void Write(ContentWriter output, Type value)
        {
            output.Write(value.AssemblyQualifiedName);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Content.Pipeline.TypeReader, Nine.Content.Pipeline";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "System.Type";
        }
    }

    /// <summary>
    /// Reads a System.Type written by TypeWriter. The runtime's reflective reader of an
    /// AttachedPropertyEntry (a type of this assembly, named in every Content class's .xnb) needs
    /// a reader of System.Type.
    /// </summary>
    internal class TypeReader : ContentTypeReader<Type>
    {
        protected override Type Read(ContentReader input, Type existingInstance)
        {
            return Type.GetType(input.ReadString());
        }
    }

    /// <summary>
    /// Reads and writes a System.Type in XML content as its assembly-qualified name, so the
    /// XmlImporter does not walk the members of System.Type either.
    /// </summary>
    [ContentTypeSerializer]
    internal class TypeSerializer : ContentTypeSerializer<Type>
    {
        protected override void Serialize(IntermediateWriter output, Type value, ContentSerializerAttribute format)
        {
            output.Xml.WriteString(value.AssemblyQualifiedName);
        }

        protected override Type Deserialize(IntermediateReader input, ContentSerializerAttribute format, Type existingInstance)
        {
            return Type.GetType(input.Xml.ReadContentAsString());
        }
    }
}
