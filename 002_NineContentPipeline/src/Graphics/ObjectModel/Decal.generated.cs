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

    [ContentProperty("Material")]
    [RuntimeNameProperty("Name")]
    [DebuggerStepThrough]
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.Decal, Nine.Graphics")]
    public class DecalContent : IAttachedPropertyStore
    {
        [ContentSerializer(Optional = true)]
        [DefaultValue("1")]
        public virtual float Alpha { get; set; }

        [DefaultValue("1, 1, 1")]
        [ContentSerializer(Optional = true)]
        public virtual Vector3 Color { get; set; }

        [ContentSerializer(Optional = true)]
        [DefaultValue("0.001")]
        public virtual float DepthBias { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual TimeSpan? Duration { get; set; }

        [DefaultValue("00:00:01")]
        [ContentSerializer(Optional = true)]
        public virtual TimeSpan FadeDuration { get; set; }

        [ContentSerializer(Optional = true)]
        [DefaultValue("False")]
        public virtual bool LightingEnabled { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual object Material { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual string Name { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual ContentReference<Texture2DContent> NormalMap { get; set; }

        [ContentSerializer(Optional = true)]
        [DefaultValue("False")]
        public virtual bool NormalMappingEnabled { get; set; }

        [ContentSerializer(Optional = true)]
        [DefaultValue("1, 1, 1")]
        public virtual Vector3 Size { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual object Tag { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual ContentReference<Texture2DContent> Texture { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual Matrix Transform { get; set; }

        [ContentSerializer(Optional = true)]
        [DefaultValue("True")]
        public virtual bool Visible { get; set; }

        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        public DecalContent()
        {
            Alpha = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("1");
            Color = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("1, 1, 1");
            DepthBias = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("0.001");
            FadeDuration = (TimeSpan)TypeDescriptor.GetConverter(typeof(TimeSpan)).ConvertFromInvariantString("00:00:01");
            LightingEnabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False");
            NormalMappingEnabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False");
            Size = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("1, 1, 1");
            Transform = Matrix.Identity;
            Visible = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True");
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
        Vector3 position;
        [ContentSerializer(Optional = true)]
        public virtual Vector3 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                UpdateTransform();
            }
        }
        Vector3 rotation;
        [ContentSerializer(Optional = true)]
        public virtual Vector3 Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
                UpdateTransform();
            }
        }
        RotationOrder rotationOrder;
        [ContentSerializer(Optional = true)]
        public RotationOrder RotationOrder
        {
            get
            {
                return rotationOrder;
            }
            set
            {
                rotationOrder = value;
                UpdateTransform();
            }
        }

        private void UpdateTransform()
        {
            Transform = MatrixHelper.CreateRotation(new Vector3(MathHelper.ToRadians(rotation.X), MathHelper.ToRadians(rotation.Y), MathHelper.ToRadians(rotation.Z)), RotationOrder) * Matrix.CreateTranslation(position);
        }

        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    }
}
