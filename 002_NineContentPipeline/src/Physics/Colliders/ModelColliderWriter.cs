/*
 * Writes a ModelCollider into compiled content and names its runtime reader and type. Source,
 * Friction and AttachedProperties pass through WriteObject, which lets an entry in
 * XamlSerializer.SerializationData for this collider and member replace the property value; the
 * rest are written directly.
 */
namespace Nine.Content.Pipeline.Physics.Colliders
{
    using System;
    using System.CodeDom.Compiler;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
    using Nine.Content.Pipeline.Xaml;

    [ContentTypeWriter, GeneratedCode("Content.Writer.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    internal class ModelColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.ModelCollider>
    {
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.ModelCollider value)
        {
            // Source goes first as a type-tagged object, so the reader must read an object before
            // the collision mesh string.
            WriteObject(output, value, "Source", value.Source);
            // Like Name, a null CollisionMesh is written as an empty string, since a null string
            // cannot be written; the reader then gets an empty string, not null.
            output.Write(value.CollisionMesh == null ? string.Empty : value.CollisionMesh);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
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
            return "Nine.Physics.Colliders.ModelColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.ModelCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
