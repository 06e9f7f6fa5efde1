using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xaml;

namespace Nine.Content.Pipeline.Graphics
{
    #region Geometry
    /// <summary>
    /// Builder for primitive geometries from raw VertexBuffer and IndexBuffer.
    /// </summary>
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.Geometry, Nine.Graphics")]
    [DebuggerStepThrough]
    public class GeometryContent : IAttachedPropertyStore
    {
        #region Properties
        /// <summary>
        /// Gets or sets the bounding box of this geometry.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual BoundingBox BoundingBox { get; set; }

        /// <summary>
        /// Gets or sets the bounding sphere of the mesh.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual BoundingSphere BoundingSphere { get; set; }
        #endregion

        #region Collection
        /// <summary>
        /// Gets or sets the indices of the mesh.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual ushort[] Indices { get; set; }

        /// <summary>
        /// Gets or sets the vertex position of the mesh.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual Vector3[] Positions { get; set; }
        #endregion

        #region IAttachedPropertyStore
        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (var entry in AttachedProperties)
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
        }

        int IAttachedPropertyStore.PropertyCount
        {
            get { return AttachedProperties.Count; }
        }

        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }

        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }

        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var found = AttachedProperties.FirstOrDefault(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
            value = found != null ? found.Value : null;
            return found != null;
        }

        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
        #endregion
    }
    #endregion
}
