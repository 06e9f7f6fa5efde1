/*
 * Checks, field by field, what the content writers emit for sample graphics assets by reading the
 * built bytes back in the order they were written. Each asset test starts with the reader name,
 * reads every value in turn and ends by asserting AtEnd, so any added, dropped or reordered field
 * fails the test. ReadName checks the object name and empty attached-property dictionary that
 * close each object here. The last test calls one writer directly for two platforms and reads its
 * raw body.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using Nine.Graphics.Materials.MaterialParts;
using Xunit;

namespace Nine.Content.Pipeline.Tests
{
    public class GraphicsWriterTests
    {
        /// <summary>
        /// Appended to the full names of Nine.Graphics readers and types; Equal needs the version
        /// and key to match exactly.
        /// </summary>
        const string Version = ", Nine.Graphics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        /// <summary>
        /// Only the prefix is compared, since the rest of the name lists the generic arguments.
        /// </summary>
        const string Dictionary = "Microsoft.Xna.Framework.Content.DictionaryReader`2[[System.String";

        /// <summary>
        /// The name string, then an empty dictionary (reader name and count 0), which close each
        /// object in these assets.
        /// </summary>
        static void ReadName(Xnb xnb, string name)
        {
            Assert.Equal(name, xnb.ReadString());
            Assert.StartsWith(Dictionary, xnb.ReadReader());
            Assert.Equal(0, xnb.ReadInt32());
        }

        // A particle effect with a point emitter and a fade controller.
        [Fact]
        public void BuildsParticleEffectAsset()
        {
            var xnb = Xnb.Build("ParticleEffect");
            // A Range<float> read back through a reflective reader: minimum, then maximum.
            Action<float, float> range = (min, max) =>
            {
                Assert.StartsWith("Microsoft.Xna.Framework.Content.ReflectiveReader`1[[Nine.Range`1[[System.Single", xnb.ReadReader());
                Assert.Equal(min, xnb.ReadSingle());
                Assert.Equal(max, xnb.ReadSingle());
            };
            Assert.Equal("Nine.Graphics.ParticleEffects.ParticleEffectReader" + Version, xnb.ReadReader());
            Assert.Equal(0, xnb.ReadUInt16()); // Billboard
            Assert.True(xnb.ReadBoolean());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(1f, xnb.ReadSingle());
            // A null reader means a null was written for that member.
            Assert.Null(xnb.ReadReader()); // Texture
            Assert.Null(xnb.ReadReader()); // SourceRectangle
            Assert.True(xnb.ReadBoolean());
            Assert.False(xnb.ReadBoolean());
            Assert.Equal(0.5f, xnb.ReadSingle());
            Assert.False(xnb.ReadBoolean());
            Assert.Equal(Vector3.One, xnb.ReadVector3());

            Assert.Equal("Nine.Graphics.ParticleEffects.PointEmitterReader" + Version, xnb.ReadReader());
            Assert.Equal(MathHelper.Pi, xnb.ReadSingle());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(0, xnb.ReadInt32());
            Assert.Equal(100f, xnb.ReadSingle());
            // TimeSpans are read as ticks; 2 seconds is 20,000,000 ticks.
            Assert.StartsWith("Microsoft.Xna.Framework.Content.TimeSpanReader", xnb.ReadReader()); Assert.Equal(0, xnb.ReadInt64());
            Assert.StartsWith("Microsoft.Xna.Framework.Content.TimeSpanReader", xnb.ReadReader()); Assert.Equal(TimeSpan.FromSeconds(2).Ticks, xnb.ReadInt64());
            range(1, 2); // Duration
            // A color range: two packed colors, minimum and maximum.
            Assert.StartsWith("Microsoft.Xna.Framework.Content.ReflectiveReader`1[[Nine.Range`1[[Microsoft.Xna.Framework.Color", xnb.ReadReader());
            Assert.Equal(Color.White.PackedValue, xnb.ReadUInt32());
            Assert.Equal(Color.White.PackedValue, xnb.ReadUInt32());
            range(1, 1); // Size
            range(0, 0); // Rotation
            range(1, 3); // Speed
            Assert.Equal(Matrix.Identity, xnb.ReadMatrix());
            // The emitter has an empty name.
            ReadName(xnb, "");

            // One controller follows the emitter.
            Assert.Equal(1, xnb.ReadUInt16());
            Assert.Equal("Nine.Graphics.ParticleEffects.FadeControllerReader" + Version, xnb.ReadReader());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(Matrix.Identity, xnb.ReadMatrix());
            ReadName(xnb, "sparks");
            // The controller's name is the last value; nothing may follow it.
            Assert.True(xnb.AtEnd);
        }

        // A sphere primitive.
        [Fact]
        public void BuildsSphereAsset()
        {
            var xnb = Xnb.Build("Sphere");
            Assert.Equal("Nine.Graphics.Primitives.SphereReader" + Version, xnb.ReadReader());
            Assert.Equal(12, xnb.ReadInt32());
            Assert.True(xnb.ReadBoolean());
            Assert.True(xnb.ReadBoolean());
            Assert.Null(xnb.ReadReader()); // Material
            Assert.Null(xnb.ReadReader()); // MaterialLevels
            Assert.False(xnb.ReadBoolean());
            Assert.Equal(Matrix.CreateTranslation(0, 2, 0), xnb.ReadMatrix());
            ReadName(xnb, "ball");
            Assert.True(xnb.AtEnd);
        }

        // A basic material.
        [Fact]
        public void BuildsBasicMaterialAsset()
        {
            var xnb = Xnb.Build("BasicMaterial");
            Assert.Equal("Nine.Graphics.Materials.BasicMaterialReader" + Version, xnb.ReadReader());
            Assert.Equal(Vector3.UnitX, xnb.ReadVector3());
            Assert.Equal(Vector3.Zero, xnb.ReadVector3());
            Assert.Equal(Vector3.One, xnb.ReadVector3());
            Assert.Equal(16f, xnb.ReadSingle());
            Assert.False(xnb.ReadBoolean());
            Assert.True(xnb.ReadBoolean());
            Assert.True(xnb.ReadBoolean());
            Assert.Null(xnb.ReadReader()); // SamplerState
            Assert.Null(xnb.ReadReader()); // Texture
            Assert.Equal(1f, xnb.ReadSingle());
            Assert.False(xnb.ReadBoolean());
            Assert.False(xnb.ReadBoolean());
            Assert.True(xnb.ReadBoolean());
            Assert.Null(xnb.ReadReader()); // NextMaterial
            ReadName(xnb, "red");
            Assert.True(xnb.AtEnd);
        }

        // A model with one mesh.
        [Fact]
        public void BuildsModelAsset()
        {
            var xnb = Xnb.Build("Model");
            Assert.Equal("Nine.Graphics.ModelReader" + Version, xnb.ReadReader());
            // The model holds one mesh.
            Assert.Equal(1, xnb.ReadUInt16());
            Assert.Equal("Nine.Graphics.ModelMeshReader" + Version, xnb.ReadReader());
            Assert.True(xnb.ReadBoolean());
            Assert.Null(xnb.ReadReader()); // Material
            Assert.Null(xnb.ReadReader()); // MaterialLevels
            Assert.StartsWith("Microsoft.Xna.Framework.Content.BooleanReader", xnb.ReadReader()); Assert.True(xnb.ReadBoolean());
            ReadName(xnb, "body");
            Assert.Null(xnb.ReadReader()); // Source
            Assert.Null(xnb.ReadReader()); // Material
            Assert.Null(xnb.ReadReader()); // MaterialLevels
            // Four flags in a row before the bounding box.
            for (int i = 0; i < 4; i++)
                Assert.True(xnb.ReadBoolean());
            Assert.Null(xnb.ReadReader()); // OrientedBoundingBox
            Assert.Null(xnb.ReadReader()); // SharedSkeleton
            Assert.Equal(0, xnb.ReadUInt16());
            Assert.Equal(Matrix.Identity, xnb.ReadMatrix());
            ReadName(xnb, "hero");
            Assert.True(xnb.AtEnd);
        }

        // A point light with its shadow map.
        [Fact]
        public void BuildsPointLightAsset()
        {
            var xnb = Xnb.Build("PointLight");
            Assert.Equal("Nine.Graphics.PointLightReader" + Version, xnb.ReadReader());
            Assert.Equal(Vector3.One, xnb.ReadVector3());
            Assert.Equal(new Vector3(1, 0.5f, 0), xnb.ReadVector3());
            Assert.Equal(10f, xnb.ReadSingle());
            Assert.Equal(1f, xnb.ReadSingle());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(0, xnb.ReadInt32());
            Assert.True(xnb.ReadBoolean());
            // The shadow map is a nested object, introduced by its own reader.
            Assert.Equal("Nine.Graphics.ShadowMapReader" + Version, xnb.ReadReader());
            Assert.Equal(512, xnb.ReadInt32());
            Assert.Equal((ushort)SurfaceFormat.Single, xnb.ReadUInt16());
            Assert.False(xnb.ReadBoolean());
            Assert.Equal(1f, xnb.ReadSingle());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(0, xnb.ReadInt32());
            // The shadow map's empty name, then the light's transform and its name.
            ReadName(xnb, "");
            Assert.Equal(Matrix.CreateTranslation(0, 5, 0), xnb.ReadMatrix());
            ReadName(xnb, "lamp");
            Assert.True(xnb.AtEnd);
        }

        // Skinned, Specular, TangentTransform, TextureTransform and VertexTransformMaterialPartWriter tested
        // Windows where the other material-part writers test WindowsPhone: for Windows they now name their
        // own reader and write the part; only WindowsPhone gets the NullReader and no data.
        [Fact]
        public void MaterialPartWritesDataForWindows()
        {
            var writer = Xnb.Writer(typeof(SkinnedMaterialPart));
            Assert.Equal("Nine.Graphics.Materials.MaterialParts.SkinnedMaterialPartReader" + Version, writer.GetRuntimeReader(TargetPlatform.Windows));
            Assert.Equal("Nine.Graphics.Materials.MaterialParts.SkinnedMaterialPart" + Version, writer.GetRuntimeType(TargetPlatform.Windows));
            // Distinct values make any swap of the written fields show up.
            var part = new SkinnedMaterialPart { ParameterSuffix = "1", MaxBones = 59, WeightsPerVertex = 4, Name = "skin" };
            var body = new BinaryReader(new MemoryStream(Xnb.Body(part, TargetPlatform.Windows)));
            // Index into the reader list, where 0 stands for null.
            Assert.Equal(1, body.ReadByte()); // the part's reader
            Assert.Equal("1", body.ReadString());
            Assert.Equal(59, body.ReadInt32());
            Assert.Equal(4, body.ReadInt32());
            Assert.Equal("skin", body.ReadString());
            Assert.Equal(2, body.ReadByte()); // AttachedProperties' reader
            Assert.Equal(0, body.ReadInt32());
            // The whole body has been read.
            Assert.Equal(body.BaseStream.Length, body.BaseStream.Position);
            // On WindowsPhone the body is only the reader index byte, with no part data.
            Assert.Equal(new byte[] { 1 }, Xnb.Body(part, TargetPlatform.WindowsPhone));
        }
    }
}
