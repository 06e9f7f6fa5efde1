/*
 * Serializes a CylinderCollider into compiled content and names its runtime reader and type.
 * Height and radius come first, then the fields the other colliders also write. Friction and
 * AttachedProperties pass through WriteObject so that a value in XamlSerializer.SerializationData
 * for this collider can take their place.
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
    internal class CylinderColliderWriter : ContentTypeWriter<Nine.Physics.Colliders.CylinderCollider>
    {
        /// <summary>
        /// The reader must consume Height, then Radius, then the rest in exactly this order;
        /// nothing marks where a field starts.
        /// </summary>
        protected override void Write(ContentWriter output, Nine.Physics.Colliders.CylinderCollider value)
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
        /// Writes either the entry stored for this collider and member name or, if none exists, the
        /// given value.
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

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.CylinderColliderReader, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }

        /// <summary>
        /// Gives the runtime type that this content loads as.
        /// </summary>
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "Nine.Physics.Colliders.CylinderCollider, Nine.Physics, Version=1.6.0.0, Culture=neutral, PublicKeyToken=ed8336b5652212a9";
        }
    }
}
