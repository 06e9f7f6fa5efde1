/*
 * Tests the Blender importer on .blend files that SampleBlend.Write generates in a fresh temporary
 * directory. The first test builds the file to a Model .xnb through MonoGame's PipelineManager for
 * both pointer sizes. It then imports the file again and checks the mesh, material, bone tree and
 * keyframes against the generated values. The other two import a richer file while another handle
 * holds it open, and expect a non-triangle polygon to throw.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using MonoGame.Framework.Content.Pipeline.Builder;
using Xunit;

namespace XNA.Blend.Tests
{
    public class BlendImporterTests
    {
        // The pipeline host imports the generated .blend (8- and 4-byte pointers) and builds a Model .xnb.
        [Theory, InlineData(true), InlineData(false)]
        public void ImportsBlendAndBuildsModel(bool ptr64)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string blend = SampleBlend.Write(dir, ptr64);
            // Only the 8-byte-pointer file is compared byte for byte with Content/sample.blend,
            // which is reached by climbing four folders up from the test binaries.
            if (ptr64)
                Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "../../../../Content/sample.blend")), File.ReadAllBytes(blend));

            var manager = new PipelineManager(dir, Path.Combine(dir, "bin"), Path.Combine(dir, "obj"));
            // The importer's assembly must be registered before BuildContent can find
            // BlendImporter by name.
            manager.AddAssembly(typeof(BlendImporter).Assembly.Location);
            manager.BuildContent(blend, Path.Combine(dir, "bin", "sample.xnb"), "BlendImporter", "ModelProcessor");
            Assert.True(File.Exists(Path.Combine(dir, "bin", "sample.xnb")));
            Assert.DoesNotContain("TODO", File.ReadAllText(Path.Combine(dir, "obj", "sample.blend.dump.xml")));

            var root = ((BlendImporter)manager.CreateImporter("BlendImporter")).Import(blend, null);
            var mesh = (MeshContent)root.Children[0];
            var geometry = mesh.Geometry.Single();
            Assert.Equal(new[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) }, mesh.Positions);
            // Indices point at vertices, so each one is mapped through PositionIndices to a corner
            // of the square; the triangles 2,1,0 and 3,2,0 share the diagonal from corner 0 to
            // corner 2.
            Assert.Equal(new[] { 2, 1, 0, 3, 2, 0 }, geometry.Indices.Select(i => geometry.Vertices.PositionIndices[i]));
            Assert.All(geometry.Vertices.Channels.Get<Vector3>(VertexChannelNames.Normal()), n => Assert.Equal(Vector3.UnitZ, n));
            // Texture coordinates follow from position as u = (x+1)/2 and v = 1-(y+1)/2, so corner
            // (-1,-1) gets (0,1) and corner (1,1) gets (1,0).
            Assert.Equal(geometry.Vertices.Positions.Select(p => new Vector2((p.X + 1) / 2, 1 - (p.Y + 1) / 2)),
                geometry.Vertices.Channels.Get<Vector2>(VertexChannelNames.TextureCoordinate(0)));
            var material = (BasicMaterialContent)geometry.Material;
            Assert.Equal(0.5f, material.Alpha);
            Assert.Equal(Path.Combine(dir, "sample.png"), material.Texture.Filename);

            var armature = (BoneContent)root.Children[1];
            // The variable is declared null first so that the lambda can call itself; it prints
            // each node as Name(child,child).
            Func<NodeContent, string> tree = null;
            tree = n => n.Name + (n.Children.Count > 0 ? "(" + string.Join(",", n.Children.Select(tree)) + ")" : "");
            Assert.Equal("Armature(root(top(RCollar(Rfinger)),LPelvis(LThigh),RPelvis(RThigh)))", tree(armature));
            var action = armature.Animations["Action"];
            Assert.Equal(TimeSpan.FromSeconds(0.5), action.Duration);
            Assert.Equal(new[] { "root", "top" }, action.Channels.Keys);
            Assert.Equal(new Vector3(1, 2, 3), action.Channels["root"].Last().Transform.Translation);
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(0.5) }, action.Channels["top"].Select(k => k.Time));
            action.Channels["top"].Last().Transform.Decompose(out _, out Quaternion rotation, out _);
            // A quaternion and its negation give the same rotation, so the absolute dot product
            // with a quarter turn about Z is compared, with a tolerance for rounding.
            Assert.True(Math.Abs(Quaternion.Dot(Quaternion.CreateFromAxisAngle(Vector3.UnitZ, MathHelper.PiOver2), rotation)) > 0.9999f, rotation.ToString());
        }

        // Imports a file with rigged and unrigged meshes, a mesh without UVs or texture, two materials
        // in one array and two armatures sharing a bone name with an action each, read while another
        // reader holds the file open.
        [Fact]
        public void ImportsRiggedMeshesAndTwoArmatures()
        {
            string blend = SampleBlend.Write(Directory.CreateTempSubdirectory().FullName, extra: true);
            NodeContent root;
            // The handle allows only reading, so the import passes only if the importer opens the
            // file for reading alone.
            using (File.Open(blend, FileMode.Open, FileAccess.Read, FileShare.Read))
                root = new BlendImporter().Import(blend, null);

            var plane = ((MeshContent)root.Children[0]).Geometry.Single();
            Assert.False(plane.Vertices.Channels.Contains(VertexChannelNames.Weights()));
            Assert.Equal(0.5f, ((BasicMaterialContent)plane.Material).Alpha);
            Assert.Null(((BasicMaterialContent)((MeshContent)root.Children[1]).Geometry.Single().Material).Texture);
            var rig2 = ((MeshContent)root.Children[2]).Geometry.Single().Vertices.Channels.Get<BoneWeightCollection>(VertexChannelNames.Weights());
            // Every vertex of the third mesh is bound wholly to RThigh, with one weight each.
            Assert.All(rig2, w => Assert.Equal("RThigh", w.Single().BoneName));

            var armature = (BoneContent)root.Children[3];
            // Each armature keeps only its own action: Action2 belongs to the second armature,
            // whose only channel is tail.
            Assert.DoesNotContain("Action2", armature.Animations.Keys);
            var armature2 = (BoneContent)root.Children[4];
            Assert.Equal("root", armature2.Children.Single().Name);
            Assert.Equal(new[] { "tail" }, armature2.Animations["Action2"].Channels.Keys);
        }

        [Fact]
        public void NonTrianglePolygonThrows()
        {
            string blend = SampleBlend.Write(Directory.CreateTempSubdirectory().FullName, quad: true);
            // Assert.Throws needs exactly System.Exception, not a subclass.
            var e = Assert.Throws<Exception>(() => new BlendImporter().Import(blend, null));
            Assert.StartsWith("Only Trianglelist-Polygons are supportet!", e.Message);
        }
    }
}
