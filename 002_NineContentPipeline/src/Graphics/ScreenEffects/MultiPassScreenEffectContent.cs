namespace Nine.Content.Pipeline.Graphics.ScreenEffects
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Processors;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics;
    using System.ComponentModel;
    using global::System.Windows.Markup;
    using global::System.Xaml;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.CodeDom.Compiler;
    using global::System.Diagnostics;
    using Nine.Content.Pipeline.Design;
    
    /// <summary>
    /// Source for a multiple pass effect.
    /// </summary>
    [ContentProperty("Passes")]
    [ContentSerializerRuntimeType("Nine.Graphics.ScreenEffects.MultiPassScreenEffect, Nine.Graphics")]
    [GeneratedCode("Content.Model.tt", "1.1.0.0"), DebuggerStepThrough]
    public class MultiPassScreenEffectContent : IAttachedPropertyStore
    {
        [ContentSerializer(Optional = true)]
        [System.ComponentModel.TypeConverter(typeof(BlendStateConverter))]
        public virtual Microsoft.Xna.Framework.Graphics.BlendState BlendState { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual ContentReference<CompiledEffectContent> CombineEffect { get; set; }
        
        [DefaultValue("True")]
        [ContentSerializer(Optional = true)]
        public virtual bool Enabled { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual List<MultiPassScreenEffectPassContent> Passes { get; set; }
        
        [DefaultValue("1")]
        [ContentSerializer(Optional = true)]
        public virtual float RenderTargetScale { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Nullable<Microsoft.Xna.Framework.Vector2> RenderTargetSize { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Microsoft.Xna.Framework.Graphics.SurfaceFormat? SurfaceFormat { get; set; }
        
        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }

        public MultiPassScreenEffectContent()
        {
            BlendState = new Microsoft.Xna.Framework.Graphics.BlendState();
            Enabled = true;
            Passes = new List<MultiPassScreenEffectPassContent>();
            RenderTargetScale = 1f;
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
