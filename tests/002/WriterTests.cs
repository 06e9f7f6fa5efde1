using System;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Nine.Animations;
using Nine.Content.Pipeline.Animations;
using Nine.Content.Pipeline.Xaml;
using Nine.Graphics;
using Nine.Physics;
using Nine.Physics.Colliders;
using Xunit;

namespace Nine.Content.Pipeline.Tests
{
    public class WriterTests
    {
        const string Single = "Microsoft.Xna.Framework.Content.SingleReader";
        const string TimeSpanReader = "Microsoft.Xna.Framework.Content.TimeSpanReader";
        const string Dictionary = "Microsoft.Xna.Framework.Content.DictionaryReader`2[[System.String";

        // A tween animation whose curve is a custom curve: the tween writer, the curve writer of CurveContentWriters.cs
        // and the content reference it writes as an external reference to the curve asset.
        [Fact]
        public void WritesTweenAnimationWithCustomCurve()
        {
            var xnb = Xnb.Compile(new SingleAnimation
            {
                From = 1, To = 0, Curve = new CustomCurveContent { Curve = new ContentReference<Curve>("Curves/Ease") },
                Duration = TimeSpan.FromSeconds(2), TargetProperty = "Alpha", EndTime = TimeSpan.FromSeconds(5),
                Speed = 1.5f, AutoReverse = true, Repeat = 3, Name = "Fade",
            });
            Assert.Equal("Nine.Animations.SingleAnimationReader, Nine, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9", xnb.ReadReader());
            Assert.Equal(Single, xnb.ReadReader()); Assert.Equal(1f, xnb.ReadSingle());
            Assert.Equal(Single, xnb.ReadReader()); Assert.Equal(0f, xnb.ReadSingle());
            Assert.Null(xnb.ReadReader()); // By
            Assert.Equal((ushort)Easing.In, xnb.ReadUInt16());
            Assert.StartsWith("Nine.CustomCurveReader, Nine,", xnb.ReadReader());
            Assert.StartsWith("Microsoft.Xna.Framework.Content.ExternalReferenceReader, MonoGame.Framework,", xnb.ReadReader());
            Assert.Equal("Curves/Ease", xnb.ReadString());
            Assert.Equal(TimeSpanReader, xnb.ReadReader()); Assert.Equal(TimeSpan.FromSeconds(2).Ticks, xnb.ReadInt64());
            Assert.Equal("Alpha", xnb.ReadString());
            Assert.Null(xnb.ReadReader()); // BeginTime
            Assert.Equal(TimeSpanReader, xnb.ReadReader()); Assert.Equal(TimeSpan.FromSeconds(5).Ticks, xnb.ReadInt64());
            Assert.Equal(1.5f, xnb.ReadSingle());
            Assert.True(xnb.ReadBoolean());
            Assert.Equal((ushort)AnimationDirection.Forward, xnb.ReadUInt16());
            Assert.Equal((ushort)AnimationDirection.Forward, xnb.ReadUInt16());
            Assert.Equal(3f, xnb.ReadSingle());
            Assert.Equal(TimeSpanReader, xnb.ReadReader()); Assert.Equal(0, xnb.ReadInt64()); // Position
            Assert.Equal("Fade", xnb.ReadString());
            Assert.StartsWith(Dictionary, xnb.ReadReader()); Assert.Equal(0, xnb.ReadInt32());
            Assert.True(xnb.AtEnd);
            // The reference is read back as what the curve asset is read as.
            Assert.Equal(Xnb.Writer(typeof(Curve)).GetRuntimeType(TargetPlatform.DesktopGL), Xnb.Writer(typeof(ContentReference<Curve>)).GetRuntimeType(TargetPlatform.DesktopGL));
        }

        // The sample asset Content/RigidBody.xml built by the pipeline host: the XML importer builds the
        // rigid body and its box collider, their writers write them.
        [Fact]
        public void BuildsRigidBodyAsset()
        {
            var xnb = Xnb.Build("RigidBody");
            Assert.Equal("Nine.Physics.RigidBodyReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9", xnb.ReadReader());
            Assert.StartsWith("Nine.Physics.Colliders.BoxColliderReader, Nine.Physics,", xnb.ReadReader());
            Assert.Equal(new Vector3(1, 2, 3), xnb.ReadVector3());
            Assert.Equal(Single, xnb.ReadReader()); Assert.Equal(0.5f, xnb.ReadSingle()); // Friction
            Assert.Equal(0.25f, xnb.ReadSingle());
            Assert.Equal(Matrix.CreateTranslation(4, 5, 6), xnb.ReadMatrix());
            Assert.Equal("CrateBox", xnb.ReadString());
            Assert.StartsWith(Dictionary, xnb.ReadReader()); Assert.Equal(0, xnb.ReadInt32());
            Assert.Equal((ushort)BodyType.Dynamic, xnb.ReadUInt16());
            Assert.Equal(new Vector3(0, 0, 5), xnb.ReadVector3());
            Assert.Equal(Quaternion.Identity, new Quaternion(xnb.ReadVector3(), xnb.ReadSingle()));
            Assert.Equal(10f, xnb.ReadSingle());
            Assert.Equal(Vector3.Zero, xnb.ReadVector3());
            Assert.Equal(Vector3.Zero, xnb.ReadVector3());
            Assert.Equal(0.1f, xnb.ReadSingle());
            Assert.Equal(0.2f, xnb.ReadSingle());
            Assert.Equal("Crate", xnb.ReadString());
            Assert.StartsWith(Dictionary, xnb.ReadReader()); Assert.Equal(0, xnb.ReadInt32());
            Assert.True(xnb.AtEnd);
        }

        // The writers write the value XamlSerializer.SerializationData holds for that object's member instead of
        // the live one; another object's member is written as it is.
        [Fact]
        public void WritesSerializationDataValueInsteadOfLiveValue()
        {
            var collider = new SphereCollider { Friction = 0.5f };
            XamlSerializer.SerializationData[new PropertyInstance(collider, "Friction")] = 0.75f;
            try
            {
                Assert.Equal(0.75f, Friction(collider));
                Assert.Equal(0.5f, Friction(new SphereCollider { Friction = 0.5f }));
            }
            finally
            {
                XamlSerializer.SerializationData.Remove(new PropertyInstance(collider, "Friction"));
            }
        }

        static float Friction(SphereCollider collider)
        {
            var xnb = Xnb.Compile(collider);
            xnb.ReadReader();
            xnb.ReadSingle(); // Radius
            Assert.Equal(Single, xnb.ReadReader());
            return xnb.ReadSingle();
        }

        // None of the animation or physics writers has phone branches; ShadowMapWriter's: for WindowsPhone it names
        // the NullReader and System.Object and writes nothing, for Windows its own reader and the fields.
        [Fact]
        public void WindowsPhoneSwitchesToNullReader()
        {
            var writer = Xnb.Writer(typeof(ShadowMap));
            Assert.StartsWith("Nine.Content.NullReader, Nine,", writer.GetRuntimeReader(TargetPlatform.WindowsPhone));
            Assert.StartsWith("System.Object, mscorlib,", writer.GetRuntimeType(TargetPlatform.WindowsPhone));
            Assert.Equal(new byte[] { 1 }, Xnb.Body(new ShadowMap(), TargetPlatform.WindowsPhone));
            Assert.StartsWith("Nine.Graphics.ShadowMapReader, Nine.Graphics,", writer.GetRuntimeReader(TargetPlatform.Windows));
            Assert.True(Xnb.Body(new ShadowMap(), TargetPlatform.Windows).Length > 1);
        }

        // TweenAnimationContent.Curve takes a curve by name: "Elastic" is a new ElasticCurveContent.
        [Fact]
        public void CurveNameConvertsToCurveContent()
        {
            var converter = TypeDescriptor.GetProperties(typeof(TweenAnimationContent<float>))["Curve"].Converter;
            Assert.IsType<ElasticCurveContent>(converter.ConvertFromInvariantString("Elastic"));
        }
    }
}
