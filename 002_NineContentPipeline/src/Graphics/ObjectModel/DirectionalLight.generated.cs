namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xaml;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Markup;
    using Microsoft.Xna.Framework;
    using Nine.Content.Pipeline.Animations;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

    [RuntimeNameProperty("Name")]
    [DebuggerStepThrough]
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.DirectionalLight, Nine.Graphics")]
    public class DirectionalLightContent : IAttachedPropertyStore
    {
        [ContentSerializer(Optional = true)]
        [DefaultValue("False")]
        public virtual bool CastShadow { get; set; }

        [DefaultValue("1, 1, 1")]
        [ContentSerializer(Optional = true)]
        public virtual Vector3 DiffuseColor { get; set; }

        [DefaultValue("True")]
        [ContentSerializer(Optional = true)]
        public virtual bool Enabled { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual string Name { get; set; }

        [DefaultValue("0")]
        [ContentSerializer(Optional = true)]
        public virtual float Order { get; set; }

        [DefaultValue("0, 0, 0")]
        [ContentSerializer(Optional = true)]
        public virtual Vector3 SpecularColor { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual object Tag { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual Matrix Transform { get; set; }

        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        public DirectionalLightContent()
        {
            CastShadow = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False");
            DiffuseColor = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("1, 1, 1");
            Enabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True");
            Order = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("0");
            SpecularColor = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("0, 0, 0");
            Transform = Matrix.Identity;
        }

        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (AttachedPropertyEntry entry in AttachedProperties)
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
            var entry = AttachedProperties.FirstOrDefault(ae => ae.Type == attachableMemberIdentifier.DeclaringType && ae.MemberName == attachableMemberIdentifier.MemberName);
            value = entry != null ? entry.Value : null;
            return entry != null;
        }
        Vector3 direction = Vector3.Forward;
        [ContentSerializer(Optional = true)]
        public virtual Vector3 Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
                Transform = MatrixHelper.CreateWorld(Vector3.Zero, Direction);
            }
        }

        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    }
}
