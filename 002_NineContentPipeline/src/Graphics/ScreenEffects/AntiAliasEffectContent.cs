namespace Nine.Content.Pipeline.Graphics.ScreenEffects
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Xaml;
    using System.Windows.Markup;
    using System.Collections.Generic;
    using Nine.Content.Pipeline.Xaml;
    
    
    [RuntimeNameProperty("Name")]
    [ContentSerializerRuntimeType("Nine.Graphics.ScreenEffects.AntiAliasEffect, Nine.Graphics")]
    [DebuggerStepThrough()]
    [GeneratedCode("Content.Model.tt", "1.1.0.0")]
    public class AntiAliasEffectContent : IAttachedPropertyStore
    {
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    
        [ContentSerializer(Optional=true)]
        public virtual string Name { get; set; }
        
        [ContentSerializer(Optional=true)]
        public virtual ContentReference<Texture2DContent> NormalTexture { get; set; }
        
        [ContentSerializer(Optional=true)]
        public virtual object Tag { get; set; }
        
        [ContentSerializer(Optional=true)]
        public virtual ContentReference<Texture2DContent> Texture { get; set; }
        
        [DefaultValue("0.5")]
        [ContentSerializer(Optional=true)]
        public virtual float Weight { get; set; }
    
        [ContentSerializer(Optional=true)]
        List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
    
        public AntiAliasEffectContent()
        {
            Weight = (float)System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("0.5");
        }
        
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            foreach (AttachedPropertyEntry entry in AttachedProperties)
            {
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
            }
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
            var item = AttachedProperties.FirstOrDefault(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
            value = item != null ? item.Value : null;
            return item != null;
        }

    }

}
