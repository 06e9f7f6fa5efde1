/*
 * Writes a BoxCollider into compiled content and names its runtime reader and type. Size,
 * friction, restitution, transform, name and attached properties go out in that order. Friction
 * and AttachedProperties pass through WriteObject, so a value kept in
 * XamlSerializer.SerializationData for this collider wins over the property.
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
    internal class BoxColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.BoxCollider>
    {
        /// <summary>
        /// Friction is written as an object rather than a raw number, so the reader must read a
        /// type-tagged object at that position.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.BoxCollider value)
        {
            output.Write(value.Size);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
            // Null names become empty strings, since a null string cannot be written.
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
            return "Nine.Physics.Colliders.BoxColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.BoxCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
