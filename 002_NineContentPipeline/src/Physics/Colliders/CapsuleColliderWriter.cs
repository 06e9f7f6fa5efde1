/*
 * Serializes a CapsuleCollider into compiled content and gives the runtime reader and type that
 * load it. Height, radius, restitution, transform and name are written directly. Friction and
 * AttachedProperties go through WriteObject, which substitutes any entry found in
 * XamlSerializer.SerializationData for this collider and member.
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
    internal class CapsuleColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.CapsuleCollider>
    {
        /// <summary>
        /// Height precedes Radius, and the runtime reader must take them in that same order.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.CapsuleCollider value)
        {
            output.Write(value.Height);
            output.Write(value.Radius);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
            output.Write(value.Name == null ? string.Empty : value.Name);
            WriteObject(output, value, "AttachedProperties", value.AttachedProperties);
        }

        /// <summary>
        /// The lookup uses the collider instance and the member name together; with no entry, the
        /// property's own value is written.
        /// </summary>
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
        /// The returned assembly-qualified name is how the runtime locates the matching reader.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.CapsuleColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.CapsuleCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
