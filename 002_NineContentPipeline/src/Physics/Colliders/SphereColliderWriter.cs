/*
 * Serializes a SphereCollider into compiled content and names the runtime reader and type that
 * load it. The radius comes first, then the friction, restitution, transform, name and attached
 * properties. Friction and AttachedProperties go through WriteObject to pick up any override kept
 * in XamlSerializer.SerializationData.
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
    internal class SphereColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.SphereCollider>
    {
        /// <summary>
        /// Only Radius describes the shape. The reader must take it first, then the remaining
        /// fields in the same order.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.SphereCollider value)
        {
            output.Write(value.Radius);
            WriteObject(output, value, "Friction", value.Friction);
            output.Write(value.Restitution);
            output.Write(value.Transform);
            // A null name is written as an empty string.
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
        /// The runtime resolves the reader from this assembly-qualified name.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.SphereColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.SphereCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
