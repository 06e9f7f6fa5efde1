using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xaml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace Nine.Content.Pipeline.Graphics.Effects
{
    /// <summary>
    /// Builder for alpha test material.
    /// </summary>
    [ContentSerializerRuntimeType("Nine.Graphics.Effects.AlphaTestMaterial, Nine.Graphics")]
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [DebuggerStepThrough]
    public class AlphaTestMaterialContent : IAttachedPropertyStore
    {
        #region Properties
        /// <summary>
        /// Gets or sets the alpha.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("1")]
        public virtual float Alpha { get; set; }

        /// <summary>
        /// Gets or sets the alpha function.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("Greater")]
        public virtual CompareFunction AlphaFunction { get; set; }

        /// <summary>
        /// Gets or sets a flag enable the depth alpha. Default is True.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("True")]
        public virtual bool DepthAlphaEnabled { get; set; }

        /// <summary>
        /// Gets or sets the diffuse color. Default is (1, 1, 1).
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("1, 1, 1")]
        public virtual Vector3 DiffuseColor { get; set; }

        /// <summary>
        /// Gets or sets the reference alpha.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("0")]
        public virtual int ReferenceAlpha { get; set; }

        /// <summary>
        /// Gets or sets the texture that the material will use. Default is null.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual ContentReference<Texture2DContent> Texture { get; set; }

        /// <summary>
        /// Gets or sets a flag whether to enable the two sided lighting. Default is false.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("False")]
        public virtual bool TwoSided { get; set; }

        /// <summary>
        /// Gets or sets a flag whether to enable the vertex color channel. Default is false.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("False")]
        public virtual bool VertexColorEnabled { get; set; }
        #endregion

        public AlphaTestMaterialContent()
        {
            Alpha = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("1");
            AlphaFunction = (CompareFunction)TypeDescriptor.GetConverter(typeof(CompareFunction)).ConvertFromInvariantString("Greater");
            DepthAlphaEnabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True");
            DiffuseColor = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("1, 1, 1");
            ReferenceAlpha = (int)TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString("0");
            TwoSided = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False");
            VertexColorEnabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False");
        }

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
}
