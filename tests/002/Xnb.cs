// Test helper: writes an object the way the pipeline host writes a built asset (ContentCompiler.Compile),
// or opens a built .xnb; checks the header, reads the type-reader table and leaves the reader at the
// primary object, to be read field by field in the writer's order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Framework.Content.Pipeline.Builder;
using Xunit;

namespace Nine.Content.Pipeline.Tests
{
    public class Xnb : BinaryReader
    {
        /// <summary>The type-reader table: the names the writers' GetRuntimeReader gave.</summary>
        public readonly List<string> Readers = new List<string>();

        static Xnb()
        {
            // ContentCompiler finds the writers of the assemblies already loaded.
            _ = typeof(Nine.Content.Pipeline.Xaml.XamlSerializer).Assembly;
        }

        Xnb(byte[] bytes) : base(new MemoryStream(bytes))
        {
            Assert.Equal("XNB", new string(ReadChars(3)));
            ReadChar(); // platform
            Assert.Equal(5, ReadByte()); // format version
            Assert.Equal(0, ReadByte() & 0x40); // not compressed
            Assert.Equal(bytes.Length, (int)ReadUInt32());
            for (int count = Read7BitEncodedInt(); count > 0; count--)
            {
                Readers.Add(ReadString());
                ReadInt32(); // reader version
            }
            Assert.Equal(0, Read7BitEncodedInt()); // shared resources
        }

        public static Xnb Open(string path)
        {
            return new Xnb(File.ReadAllBytes(path));
        }

        /// <summary>Builds the sample asset Content/&lt;asset&gt;.xml in the pipeline host, as the content command does.</summary>
        public static Xnb Build(string asset, string processor = "PassThroughProcessor")
        {
            string dir = Directory.CreateTempSubdirectory().FullName, output = Path.Combine(dir, "bin", asset + ".xnb");
            var manager = new PipelineManager(dir, Path.Combine(dir, "bin"), Path.Combine(dir, "obj"));
            manager.AddAssembly(typeof(Nine.Content.Pipeline.Xaml.XamlSerializer).Assembly.Location);
            manager.BuildContent(Path.Combine(AppContext.BaseDirectory, "../../../../Content", asset + ".xml"), output, "XmlImporter", processor);
            return Open(output);
        }

        public static Xnb Compile(object value)
        {
            var stream = new MemoryStream();
            string dir = Path.GetTempPath();
            new ContentCompiler().Compile(stream, value, TargetPlatform.DesktopGL, GraphicsProfile.HiDef, false, dir, dir);
            return new Xnb(stream.ToArray());
        }

        /// <summary>The writer the pipeline host picks for a type.</summary>
        public static ContentTypeWriter Writer(Type type)
        {
            return new ContentCompiler().GetTypeWriter(type);
        }

        /// <summary>
        /// What ContentWriter.WriteObject writes for a platform no .xnb header can name (e.g.
        /// WindowsPhone): the object's type index, then what its writer wrote.
        /// </summary>
        public static byte[] Body(object value, TargetPlatform platform)
        {
            var output = (ContentWriter)Activator.CreateInstance(typeof(ContentWriter), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new ContentCompiler(), new MemoryStream(), platform, GraphicsProfile.HiDef, false, Path.GetTempPath(), Path.GetTempPath() }, null);
            output.WriteObject(value);
            return ((MemoryStream)output.BaseStream).ToArray();
        }

        /// <summary>Reads the type index WriteObject puts before an object: its reader's name, null for a null object.</summary>
        public string ReadReader()
        {
            int index = Read7BitEncodedInt();
            return index == 0 ? null : Readers[index - 1];
        }

        public Vector3 ReadVector3()
        {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }

        public Matrix ReadMatrix()
        {
            var m = new float[16];
            for (int i = 0; i < 16; i++)
                m[i] = ReadSingle();
            return new Matrix(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        public bool AtEnd
        {
            get { return BaseStream.Position == BaseStream.Length; }
        }
    }
}
