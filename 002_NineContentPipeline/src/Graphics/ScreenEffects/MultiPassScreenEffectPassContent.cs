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
    /// Describes a render pass on a multipass effect.
    /// </summary>
    [ContentProperty("Effects")]
    [ContentSerializerRuntimeType("Nine.Graphics.ScreenEffects.MultiPassScreenEffectPass, Nine.Graphics")]
    [GeneratedCode("Content.Model.tt", "1.1.0.0"), DebuggerStepThrough]
    public class MultiPassScreenEffectPassContent : IAttachedPropertyStore
    {
        [System.ComponentModel.TypeConverter(typeof(BlendStateConverter))]
        [ContentSerializer(Optional = true)]
        public virtual Microsoft.Xna.Framework.Graphics.BlendState BlendState { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("255, 255, 255, 255")]
        public virtual Microsoft.Xna.Framework.Color Color { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual List<object> Effects { get; set; }
        
        [DefaultValue("True")]
        [ContentSerializer(Optional = true)]
        public virtual bool Enabled { get; set; }
        
        [DefaultValue("1")]
        [ContentSerializer(Optional = true)]
        public virtual float RenderTargetScale { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Nullable<Microsoft.Xna.Framework.Vector2> RenderTargetSize { get; set; }
        
        [ContentSerializer(Optional = true)]
        public virtual Microsoft.Xna.Framework.Graphics.SurfaceFormat? SurfaceFormat { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("None")]
        public virtual Nine.Graphics.TextureUsage TextureUsage { get; set; }
        
        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }

        public MultiPassScreenEffectPassContent()
        {
            BlendState = new Microsoft.Xna.Framework.Graphics.BlendState();
            Color = new Microsoft.Xna.Framework.Color(255, 255, 255, 255);
            Effects = new List<object>();
            Enabled = true;
            RenderTargetScale = 1f;
            TextureUsage = Nine.Graphics.TextureUsage.None;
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
