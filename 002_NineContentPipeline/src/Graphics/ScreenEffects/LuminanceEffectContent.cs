namespace Nine.Content.Pipeline.Graphics.ScreenEffects
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Processors;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics;
    using global::System.Windows.Markup;
    using global::System.Xaml;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.CodeDom.Compiler;
    using global::System.Diagnostics;
    using Nine.Content.Pipeline.Design;
    
    /// <summary>
    /// Describes a luminance effect.
    /// </summary>
    [ContentSerializerRuntimeType("Nine.Graphics.ScreenEffects.LuminanceEffect, Nine.Graphics")]
    [GeneratedCode("Content.Model.tt", "1.1.0.0"), DebuggerStepThrough]
    [RuntimeNameProperty("Name")]
    public class LuminanceEffectContent : IAttachedPropertyStore
    {
        [ContentSerializer(Optional = true)]
        public virtual string Name { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual object Tag { get; set; }
        
        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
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
            var entry = AttachedProperties.FirstOrDefault(e => e.Type == attachableMemberIdentifier.DeclaringType && e.MemberName == attachableMemberIdentifier.MemberName);
            value = entry != null ? entry.Value : null;
            return entry != null;
        }

    }

}
