/*
 * Writes a ConeCollider into compiled content and names the runtime reader and type that restore
 * it. Shape and physical fields are written directly. Friction and AttachedProperties go through
 * WriteObject, which writes an entry from XamlSerializer.SerializationData for this collider and
 * member when one exists.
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
    internal class ConeColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.ConeCollider>
    {
        /// <summary>
        /// Height, Radius, Friction, Restitution, Transform, Name and AttachedProperties are
        /// written in this order, which the reader must follow.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.ConeCollider value)
        {
            output.Write(value.Height);
            output.Write(value.Radius);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
            // A null name is written as an empty string, since a null string cannot be written.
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

        /// <summary>
        /// Runtime loading resolves the reader from this assembly-qualified name.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.ConeColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.ConeCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
