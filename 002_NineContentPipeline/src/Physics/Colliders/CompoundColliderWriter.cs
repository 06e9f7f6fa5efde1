/*
 * Serializes a CompoundCollider, including its child colliders, into compiled content and names
 * the runtime reader and type. The child count is written first, then each child as a type-tagged
 * object, then the shared collider fields.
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
    internal class CompoundColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.CompoundCollider>
    {
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.CompoundCollider value)
        {
            // The count is stored in 16 bits. The checked cast throws an OverflowException once
            // there are more than 65535 children, for example 70000, instead of silently wrapping
            // to 4464.
            output.Write(checked((ushort)value.Colliders.Count));
            for (int i = 0; i < value.Colliders.Count; i++)
                output.WriteObject(value.Colliders[i]);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
            // Null names are written as empty strings.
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
            return "Nine.Physics.Colliders.CompoundColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.CompoundCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
