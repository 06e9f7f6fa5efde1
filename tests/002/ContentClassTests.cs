/*
 * Builds the pipeline's Content classes into .xnb data through the Xnb helper and reads that data
 * back value by value, in the order the writers emit it. Each read consumes the next item, so an
 * assertion that skips or misreads one item shifts every read after it. The small helpers at the
 * top check the recurring pieces: a reflective reader's name, an external reference, the closing
 * attached-property list, and near-equal vectors. One test also loads a compiled geometry through
 * MonoGame's ContentManager, to check that its runtime type resolves.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xaml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Framework.Content.Pipeline.Builder;
using Nine.Content.Pipeline.Animations;
using Nine.Content.Pipeline.Graphics;
using Nine.Content.Pipeline.Graphics.Effects;
using Nine.Content.Pipeline.Graphics.ObjectModel;
using Nine.Content.Pipeline.Graphics.ParticleEffects;
using Texture2DContent = Microsoft.Xna.Framework.Content.Pipeline.Graphics.Texture2DContent;
using Xunit;

namespace Nine.Content.Pipeline.Tests
{
    // The Content classes go through the host's reflective writer under their runtime type names
    // (jobs 2, 3, 6, 7, 9, 10). Read back in its order: the declared properties, then the fields,
    // the last being the (empty) AttachedProperties list.
    public class ContentClassTests
    {
        static void AssertRuntime(string runtimeType, string reader)
        {
            // The reader name must name MonoGame's generic ReflectiveReader closed over the
            // runtime type exactly, so any change to a writer's GetRuntimeType changes this
            // string.
            Assert.Equal("Microsoft.Xna.Framework.Content.ReflectiveReader`1[[" + runtimeType + "]]", reader);
        }

        static void AssertReference(string name, Xnb xnb)
        {
            // ContentReferenceWriter writes only the asset name, under ExternalReferenceReader.
            // The reader name goes on with the assembly name, so only its start is compared.
            Assert.StartsWith("Microsoft.Xna.Framework.Content.ExternalReferenceReader, ", xnb.ReadReader());
            Assert.Equal(name, xnb.ReadString());
        }

        static void AssertNoAttachedProperties(Xnb xnb)
        {
            // Each Content class ends with its AttachedProperties list: a ListReader of a pipeline
            // type, then a count of 0.
            Assert.StartsWith("Microsoft.Xna.Framework.Content.ListReader`1[[Nine.Content.Pipeline.", xnb.ReadReader());
            Assert.Equal(0, xnb.ReadInt32());
        }

        static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Transforms made from rotations in degrees come out with small float error, so
            // vectors are compared within a distance of 1e-5 rather than exactly.
            Assert.True(Vector3.Distance(expected, actual) < 1e-5f, expected + " != " + actual);
        }

        // A sequence of a delay and a tween whose curve is given by name (CurveConverter);
        // the curve has no writer of its own.
        [Fact]
        public void AnimationsBuild()
        {
            var tween = new TweenAnimationContent<float> { From = 0, To = 1 };
            // The converter is the one the Curve property's descriptor declares; CurveConverter
            // turns "Exponential" into an instance of ExponentialCurveContent.
            tween.Curve = TypeDescriptor.GetProperties(tween)["Curve"].Converter.ConvertFrom("Exponential");
            var sequence = new SequentialAnimationContent();
            sequence.Animations.Add(new DelayAnimationContent { Duration = TimeSpan.FromSeconds(0.5) });
            sequence.Animations.Add(tween);

            var xnb = Xnb.Compile(sequence);
            AssertRuntime("Nine.Animations.SequentialAnimation, Nine", xnb.ReadReader());
            // This is the reader of the Animations list; its name is not checked, only the element
            // count of 2 after it.
            xnb.ReadReader();
            Assert.Equal(2, xnb.ReadInt32());
            AssertRuntime("Nine.Animations.DelayAnimation, Nine", xnb.ReadReader());
            // The delay's Duration of 0.5 seconds is written as a 64-bit tick count.
            Assert.Equal(TimeSpan.FromSeconds(0.5).Ticks, xnb.ReadInt64());
            AssertNoAttachedProperties(xnb);
            AssertRuntime("Nine.Animations.TweenAnimation`1, Nine", xnb.ReadReader());
            Assert.False(xnb.ReadBoolean()); // AutoReverse
            Assert.False(xnb.ReadBoolean()); // BeginTime
            Assert.False(xnb.ReadBoolean()); // By
            // The curve has no writer of its own, so it is written reflectively under its runtime
            // type name, Nine.ExponentialCurve.
            AssertRuntime("Nine.ExponentialCurve, Nine", xnb.ReadReader());
            Assert.Equal(0.03125f, xnb.ReadSingle());
            AssertNoAttachedProperties(xnb);
        }

        // An emitter and a controller whose constructors parse their default colors.
        [Fact]
        public void ParticleEmitterAndControllerBuild()
        {
            var emitter = Xnb.Compile(new PointEmitterContent { Direction = Vector3.Up });
            AssertRuntime("Nine.Graphics.ParticleEffects.PointEmitter, Nine.Graphics", emitter.ReadReader());
            // These are two Colors of four bytes each, all 255, from the defaults the constructor
            // parses; parsing them works because ColorConverterRegistration has already given
            // Color its converter.
            Assert.Equal(new byte[] { 255, 255, 255, 255, 255, 255, 255, 255 }, emitter.ReadBytes(8)); // Color range
            Assert.Equal(0, emitter.ReadInt64()); // Delay
            Assert.Equal(Vector3.Up, emitter.ReadVector3());
            // This skips 61 bytes, the fields from Duration up to Speed, without checking them.
            emitter.ReadBytes(8 + 4 + 4 + 1 + 8 + 12 + 8 + 8 + 8); // Duration ... Speed
            Assert.Equal(MathHelper.Pi, emitter.ReadSingle()); // Spread, in radians as the runtime takes it

            var controller = Xnb.Compile(new ColorControllerContent());
            AssertRuntime("Nine.Graphics.ParticleEffects.ColorController, Nine.Graphics", controller.ReadReader());
            Assert.True(controller.ReadBoolean());
            Assert.Equal(new byte[] { 255, 255, 255, 255, 255, 255, 255, 255 }, controller.ReadBytes(8)); // EndColor range
            AssertNoAttachedProperties(controller);
            Assert.True(controller.AtEnd);
        }

        // The alpha test material, its texture written as a reference to the named asset.
        [Fact]
        public void AlphaTestMaterialBuilds()
        {
            // The texture is a ContentReference, not built content, so only its name goes into the
            // output.
            var xnb = Xnb.Compile(new AlphaTestMaterialContent { Alpha = 0.5f, ReferenceAlpha = 128, Texture = new ContentReference<Texture2DContent>("Sprite/Pic/blank") });
            AssertRuntime("Nine.Graphics.Effects.AlphaTestMaterial, Nine.Graphics", xnb.ReadReader());
            Assert.Equal(0.5f, xnb.ReadSingle());
            // The compare function is not set here, so the test expects Greater as the default,
            // written as its int value.
            Assert.Equal((int)CompareFunction.Greater, xnb.ReadInt32());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal(Vector3.One, xnb.ReadVector3());
            Assert.Equal(128, xnb.ReadInt32());
            AssertReference("Sprite/Pic/blank", xnb);
            Assert.False(xnb.ReadBoolean());
            Assert.False(xnb.ReadBoolean());
            AssertNoAttachedProperties(xnb);
            Assert.True(xnb.AtEnd);
        }

        // An attached property set again keeps only its new value.
        [Fact]
        public void AttachedPropertySetAgainReplacesItsValue()
        {
            var id = new AttachableMemberIdentifier(typeof(ContentClassTests), "Tag");
            // Two unrelated Content types are checked, so that each one's own
            // IAttachedPropertyStore code replaces the value.
            foreach (var store in new IAttachedPropertyStore[] { new AlphaTestMaterialContent(), new CustomCurveContent() })
            {
                store.SetProperty(id, "old");
                store.SetProperty(id, "new");
                Assert.True(store.TryGetProperty(id, out object value));
                Assert.Equal("new", value);
                // A count of 1 shows that the second SetProperty overwrote the entry under the
                // equal identifier; an equal identifier has the same declaring type and member
                // name.
                Assert.Equal(1, store.PropertyCount);
            }
        }

#pragma warning disable CS0067 // The ContentManager only asks for the device (none: a geometry needs none).
        /// <summary>
        /// ContentManager asks the service provider for a graphics device service, and a geometry
        /// needs no device, so this one returns null.
        /// </summary>
        class NoGraphicsDevice : IGraphicsDeviceService
        {
            public GraphicsDevice GraphicsDevice { get { return null; } }
            public event EventHandler<EventArgs> DeviceCreated, DeviceDisposing, DeviceReset, DeviceResetting;
        }
#pragma warning restore CS0067

        // A geometry loads at run time as Nine.Graphics.Geometry (as 003 loads it: every
        // reader in its table resolves and initializes); a model tag with a skeleton and a clip.
        [Fact]
        public void GeometryAndModelTagBuild()
        {
            var geometry = new GeometryContent { BoundingBox = new BoundingBox(-Vector3.One, Vector3.One), Indices = new ushort[] { 0, 1, 2 }, Positions = new[] { Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ } };
            // ContentManager loads from a directory by asset name, so the compiled bytes are
            // written to a fresh temporary folder as geometry.xnb.
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllBytes(Path.Combine(dir, "geometry.xnb"), ((MemoryStream)Xnb.Compile(geometry).BaseStream).ToArray());
            var services = new GameServiceContainer();
            services.AddService(typeof(IGraphicsDeviceService), new NoGraphicsDevice());
            var loaded = new ContentManager(services, dir).Load<Nine.Graphics.Geometry>("geometry");
            Assert.Equal(geometry.BoundingBox, loaded.BoundingBox);
            Assert.Equal(geometry.Indices, loaded.Indices);
            Assert.Equal(geometry.Positions, loaded.Positions);

            var tag = new ModelTagContent { Skeleton = new ModelSkeletonDataContent { SkeletonRoot = 1 } };
            tag.Animations.Add("Walk", new BoneAnimationClipContent());
            var xnb = Xnb.Compile(tag);
            AssertRuntime("Nine.Graphics.ModelTag, Nine.Graphics", xnb.ReadReader());
            // Collision is null, and a null value reads back as no reader.
            Assert.Null(xnb.ReadReader()); // Collision
            AssertRuntime("Nine.Graphics.ModelSkeletonData, Nine.Graphics", xnb.ReadReader());
            Assert.Equal(1, xnb.ReadInt32());
            xnb.ReadReader();
            // The inverse absolute bind pose was never set, so it reads back as an empty array
            // with a count of 0.
            Assert.Equal(0, xnb.ReadInt32()); // InverseAbsoluteBindPose
            AssertNoAttachedProperties(xnb);
            xnb.ReadReader();
            Assert.Equal(1, xnb.ReadInt32()); // Animations
            xnb.ReadReader();
            Assert.Equal("Walk", xnb.ReadString());
            // The clip class maps to no runtime type, so the reader name carries its own Content
            // class name.
            Assert.Contains("BoneAnimationClipContent", xnb.ReadReader());
            AssertNoAttachedProperties(xnb);
            Assert.True(xnb.AtEnd);
        }

        // The host runs the [SelfProcess] step through SelfProcessor: the effect name becomes
        // a reference to the compiled effect.
        [Fact]
        public void BasicScreenEffectBuildsThroughSelfProcessor()
        {
            // SelfProcessor finds the static method marked [SelfProcess] on the imported object
            // and invokes it; the object that method returns is what gets written.
            var xnb = Xnb.Build("BasicScreenEffectContent", "SelfProcessor");
            AssertRuntime("Nine.Graphics.ScreenEffects.BasicScreenEffect, Nine.Graphics", xnb.ReadReader());
            AssertReference("Effects/Blur", xnb);
            Assert.True(xnb.ReadBoolean()); // Enabled
        }

        // A scene holding a drawable model of the named model; a uniform grid.
        [Fact]
        public void SceneAndGridBuild()
        {
            var scene = new SceneContent { Name = "Scene" };
            scene.SceneObjects.Add(new DrawableModelContent { Position = new Vector3(1, 2, 3), Model = new ContentReference<ModelContent>("sample") });
            var xnb = Xnb.Compile(scene);
            AssertRuntime("Nine.Graphics.ObjectModel.Scene, Nine.Graphics", xnb.ReadReader());
            Assert.Null(xnb.ReadReader()); // Camera
            xnb.ReadReader();
            Assert.Equal("Scene", xnb.ReadString());
            xnb.ReadReader();
            Assert.Equal(1, xnb.ReadInt32()); // SceneObjects
            AssertRuntime("Nine.Graphics.ObjectModel.DrawableModel, Nine.Graphics", xnb.ReadReader());
            Assert.Equal(new Vector3(1, 2, 3), xnb.ReadVector3());
            // This skips 46 bytes, from Rotation to LightingEnabled.
            xnb.ReadBytes(12 + 4 + 12 + 4 + 1 + 12 + 1); // Rotation ... LightingEnabled
            Assert.Null(xnb.ReadReader()); // Material
            Assert.Equal(4, xnb.ReadInt32());
            Assert.Equal(1, xnb.ReadInt32());
            AssertReference("sample", xnb);

            var grid = Xnb.Compile(new UniformGridContent { Position = new Vector2(-8), SegmentCountX = 4, SegmentCountY = 2, Size = new Vector2(16) });
            AssertRuntime("Nine.UniformGrid, Nine", grid.ReadReader());
            // Vector2(-8) sets both components, so Position reads back as two floats of -8.
            Assert.Equal(new[] { -8f, -8f }, new[] { grid.ReadSingle(), grid.ReadSingle() });
            Assert.Equal((4, 2), (grid.ReadInt32(), grid.ReadInt32()));
            Assert.Equal(new[] { 16f, 16f }, new[] { grid.ReadSingle(), grid.ReadSingle() });
            AssertNoAttachedProperties(grid);
            Assert.True(grid.AtEnd);
        }

        // Position, Rotation (degrees, about the axes in RotationOrder) and Scale give a display
        // object and a drawable model their Transform; a directional light's Direction gives its
        // Transform's Forward, with Up the Y axis, or the Z axis for a direction along Y.
        [Fact]
        public void ObjectModelTransforms()
        {
            // Tracing UnitX with ZYX, the rotations apply as Z then Y then X: scale 2 gives
            // (2,0,0), Z 90° gives (0,2,0), X 90° gives (0,0,2), and adding the position gives
            // (1,2,5).
            var display = new DisplayObjectContent { RotationOrder = RotationOrder.ZYX, Position = new Vector3(1, 2, 3), Rotation = new Vector3(90, 0, 90), Scale = new Vector3(2) };
            var model = new DrawableModelContent { RotationOrder = RotationOrder.ZYX, Position = new Vector3(1, 2, 3), Rotation = new Vector3(90, 0, 90), Scale = new Vector3(2) };
            AssertNear(new Vector3(1, 2, 5), Vector3.Transform(Vector3.UnitX, display.Transform));
            AssertNear(new Vector3(1, 2, 5), Vector3.Transform(Vector3.UnitX, model.Transform));
            // Changing only RotationOrder must rebuild Transform. With XYZ, X 90° leaves (2,0,0)
            // alone and Z 90° gives (0,2,0), so the point is (1,4,3).
            display.RotationOrder = RotationOrder.XYZ;
            model.RotationOrder = RotationOrder.XYZ;
            AssertNear(new Vector3(1, 4, 3), Vector3.Transform(Vector3.UnitX, display.Transform));
            AssertNear(new Vector3(1, 4, 3), Vector3.Transform(Vector3.UnitX, model.Transform));

            // The direction normalizes to (0,-1,0). Its dot with the Y axis has magnitude 1, not
            // below 0.999, so MatrixHelper.CreateWorld takes the Z axis as Up.
            var light = new DirectionalLightContent { Direction = new Vector3(0, -2, 0) };
            AssertNear(Vector3.Down, light.Transform.Forward);
            AssertNear(Vector3.UnitZ, light.Transform.Up);
            // The direction is now (1,0,0), whose dot with the Y axis is 0, so Up is the Y axis.
            light.Direction = new Vector3(1, 0, 0);
            AssertNear(Vector3.UnitX, light.Transform.Forward);
            AssertNear(Vector3.UnitY, light.Transform.Up);
        }
    }
}
