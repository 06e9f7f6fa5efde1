namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xaml;
    using System.Linq;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Markup;
    using Microsoft.Xna.Framework;
    using Nine.Content.Pipeline.Animations;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;

    [ContentProperty("Children")]
    [RuntimeNameProperty("Name")]
    [DebuggerStepThrough]
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.DisplayObject, Nine.Graphics")]
    public class DisplayObjectContent : IAttachedPropertyStore
    {
        [ContentSerializer(Optional = true)]
        public virtual AnimationPlayerContent Animations { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual List<object> Children { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual string Name { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual object Tag { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual Matrix Transform { get; set; }

        [ContentSerializer(Optional = true)]
        public virtual List<TransformBindingContent> TransformBindings { get; set; }

        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        public DisplayObjectContent()
        {
            Animations = new AnimationPlayerContent();
            Children = new List<object>();
            Transform = Matrix.Identity;
            TransformBindings = new List<TransformBindingContent>();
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
        Vector3 scale = Vector3.One;
        [ContentSerializer(Optional = true)]
        public virtual Vector3 Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
                UpdateTransform();
            }
        }

        private void UpdateTransform()
        {
            Transform = Matrix.CreateScale(scale) * MatrixHelper.CreateRotation(new Vector3(MathHelper.ToRadians(rotation.X), MathHelper.ToRadians(rotation.Y), MathHelper.ToRadians(rotation.Z)), RotationOrder) * Matrix.CreateTranslation(position);
        }

        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    }
}
