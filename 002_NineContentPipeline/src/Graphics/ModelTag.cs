using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Nine.Content.Pipeline.Animations;
using Nine.Graphics;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xaml;

namespace Nine.Content.Pipeline.Graphics
{
    #region ModelCollisionContent
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ModelCollision, Nine.Graphics")]
    [DebuggerStepThrough]
    public class ModelCollisionContent : IAttachedPropertyStore
    {
        #region Properties
        #endregion
        #region Collection
        /// <summary>
        /// Gets the collection of collision hull.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual Octree<bool> CollisionTree { get; set; }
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

    #region ModelMeshPartTagContent
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ModelMeshPartTag, Nine.Graphics")]
    [DebuggerStepThrough]
    public class ModelMeshPartTagContent : IAttachedPropertyStore
    {
        #region Properties
        /// <summary>
        /// Gets or sets the bounding box of this geometry.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual BoundingBox BoundingBox { get; set; }
        #endregion
        #region Collection
        /// <summary>
        /// Gets the textures of this mesh part by usage.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual Dictionary<TextureUsage, ContentReference<TextureContent>> Textures { get; set; }
        #endregion
        public ModelMeshPartTagContent()
        {
            Textures = new Dictionary<TextureUsage, ContentReference<TextureContent>>();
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
    #endregion

    #region ModelSkeletonDataContent
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ModelSkeletonData, Nine.Graphics")]
    [DebuggerStepThrough]
    public class ModelSkeletonDataContent : IAttachedPropertyStore
    {
        #region Properties
        /// <summary>
        /// Gets or sets the index of the default SkeletonRoot bone for this model.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [DefaultValue("0")]
        public virtual int SkeletonRoot { get; set; }
        #endregion
        #region Collection
        /// <summary>
        /// Gets the collection of inverse absolute bind pose matrices.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual List<Matrix> InverseAbsoluteBindPose { get; set; }
        #endregion
        public ModelSkeletonDataContent()
        {
            InverseAbsoluteBindPose = new List<Matrix>();
            SkeletonRoot = (int)TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString("0");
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
    #endregion

    #region ModelTagContent
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    [ContentSerializerRuntimeType("Nine.Graphics.ModelTag, Nine.Graphics")]
    [DebuggerStepThrough]
    public class ModelTagContent : IAttachedPropertyStore
    {
        #region Properties
        /// <summary>
        /// Gets the model collision.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual ModelCollisionContent Collision { get; set; }
        /// <summary>
        /// Gets the skeleton data of the model.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual ModelSkeletonDataContent Skeleton { get; set; }
        #endregion
        #region Collection
        /// <summary>
        /// Gets the collection of animations.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public virtual Dictionary<string, BoneAnimationClipContent> Animations { get; set; }
        #endregion
        public ModelTagContent()
        {
            this.Animations = new Dictionary<string, BoneAnimationClipContent>();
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
    #endregion
}
