/*
 * Serializes a RigidBody into compiled content and names the runtime reader and type. The collider
 * is written first through WriteObject, which lets an entry in XamlSerializer.SerializationData
 * for this body and member replace it. The body type and motion state follow, then the name and
 * attached properties.
 */
namespace Nine.Content.Pipeline.Physics
{
    using System;
    using System.CodeDom.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;

    [ContentTypeWriter, GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    internal class RigidBodyWriter : ContentTypeWriter<Nine.Physics.RigidBody>
    {
        protected override void Write(ContentWriter output, Nine.Physics.RigidBody value)
        {
            WriteObject(output, value, "Collider", value.Collider);
            // BodyType is stored as a 16-bit number, so the reader must read a ushort here and
            // turn it back into the enum.
            output.Write((ushort)value.BodyType);
            output.Write(value.Position);
            output.Write(value.Orientation);
            // Mass through AngularDamping follow in a fixed order that the reader has to match
            // exactly.
            output.Write(value.Mass);
            output.Write(value.Velocity);
            output.Write(value.AngularVelocity);
            output.Write(value.Damping);
            output.Write(value.AngularDamping);
            // Null names are stored as empty strings.
            output.Write(value.Name == null ? string.Empty : value.Name);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        void WriteObject(ContentWriter output, object parent, string member, object value)
        {
            var key = new PropertyInstance(parent, member);
            var data = XamlSerializer.SerializationData;
            if (data.ContainsKey(key))
                output.WriteObject(data[key]);
            else
                output.WriteObject(value);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.RigidBodyReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.RigidBody, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
