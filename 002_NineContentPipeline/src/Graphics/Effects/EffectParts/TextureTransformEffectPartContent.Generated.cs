namespace Nine.Content.Pipeline.Graphics.Effects.EffectParts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
    using Microsoft.Xna.Framework.Content.Pipeline.Processors;
    using Nine.Content.Pipeline;
    using Nine.Graphics.Effects;
    using Nine.Graphics.Effects.EffectParts;
    using System.Xaml;
    [System.Diagnostics.DebuggerStepThrough()]
    [ContentSerializerRuntimeType("Nine.Graphics.Effects.EffectParts.TextureTransformEffectPart, Nine.Graphics")]
    [System.CodeDom.Compiler.GeneratedCode("Content.Model.tt", "1.1.0.0")]
    public class TextureTransformEffectPartContent : LinkedEffectPartContent, IAttachedPropertyStore
    {

        [ContentSerializer(Optional = true)]
        public virtual Matrix TextureTransform { get; set; }
        
        class AttachedPropertyEntry
        {
            public System.Type Type;
            public string MemberName;
            public object Value;
        }
        [ContentSerializer(Optional=true)]
        List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public TextureTransformEffectPartContent()
        {
            this.TextureTransform = Matrix.Identity;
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


        public override string EffectCode
        {
            get
            {
                return Encoding.UTF8.GetString(LinkedEffectParts.TextureTransform);
            }
        }
    }
}
