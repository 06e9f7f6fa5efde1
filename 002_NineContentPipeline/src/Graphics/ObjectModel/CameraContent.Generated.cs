namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Markup;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
    using Microsoft.Xna.Framework.Content.Pipeline.Processors;
    using Nine.Content.Pipeline;
    using System.Xaml;
    [System.Diagnostics.DebuggerStepThrough()]
    [RuntimeNameProperty("Name")]
    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.Camera, Nine.Graphics")]
    [System.CodeDom.Compiler.GeneratedCode("Content.Model.tt", "1.1.0.0")]
    public class CameraContent : IAttachedPropertyStore
    {

        [ContentSerializer(Optional = true)]
        [DefaultValue("1000")]
        public virtual float FarPlane { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("0.7853982")]
        public virtual float FieldOfView { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual string Name { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("1")]
        public virtual float NearPlane { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual object Tag { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Matrix Transform { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Nullable<Viewport> Viewport { get; set; }
        
        class AttachedPropertyEntry
        {
            public System.Type Type;
            public string MemberName;
            public object Value;
        }
        [ContentSerializer(Optional=true)]
        List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public CameraContent()
        {
            this.FarPlane = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("1000");
            this.FieldOfView = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("0.7853982");
            this.NearPlane = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("1");
            this.Transform = Matrix.Identity;
        }
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (var entry in this.AttachedProperties)
            {
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
            }
        }
        int IAttachedPropertyStore.PropertyCount
        {
            get { return this.AttachedProperties.Count; }
        }
        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return this.AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            this.AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }
        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var entry = this.AttachedProperties.FirstOrDefault(x => x.Type == attachableMemberIdentifier.DeclaringType && x.MemberName == attachableMemberIdentifier.MemberName);
            value = entry != null ? entry.Value : null;
            return entry != null;
        }

    }
}
