namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Nine.Graphics;
    using Nine;

    [ContentSerializerRuntimeType("Nine.Graphics.ObjectModel.DrawableModelPart, Nine.Graphics")]
    [System.Windows.Markup.ContentPropertyAttribute("Material")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DrawableModelPartContent : System.Xaml.IAttachedPropertyStore
    {
        public DrawableModelPartContent()
        {
            Visible = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("True")));
        }

        [ContentSerializerAttribute(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        void System.Xaml.IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<System.Xaml.AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (var entry in this.AttachedProperties)
            {
                array[index++] = new KeyValuePair<System.Xaml.AttachableMemberIdentifier, object>(new System.Xaml.AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
            }
        }
        
        int System.Xaml.IAttachedPropertyStore.PropertyCount
        {
            get 
            {
                return this.AttachedProperties.Count;
            }
        }
        
        bool System.Xaml.IAttachedPropertyStore.RemoveProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return this.AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        
        void System.Xaml.IAttachedPropertyStore.SetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((System.Xaml.IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            this.AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }

        bool System.Xaml.IAttachedPropertyStore.TryGetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var entry = this.AttachedProperties.FirstOrDefault(i => i.Type == attachableMemberIdentifier.DeclaringType && i.MemberName == attachableMemberIdentifier.MemberName);
            value = (entry != null) ? entry.Value : null;            
            return entry != null;
        }
        
        class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }

        [ContentSerializerAttribute(Optional = true)]
        public virtual object Material { get; set; }

        [ContentSerializerAttribute(Optional = true)]
        public virtual object Tag { get; set; }

        [System.ComponentModel.DefaultValueAttribute("True")]
        [ContentSerializerAttribute(Optional = true)]
        public virtual bool Visible { get; set; }
    }
}
