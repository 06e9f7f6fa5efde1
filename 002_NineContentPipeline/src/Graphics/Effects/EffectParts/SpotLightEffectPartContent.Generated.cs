namespace Nine.Content.Pipeline.Graphics.Effects.EffectParts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.ComponentModel;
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
    [ContentSerializerRuntimeType("Nine.Graphics.Effects.EffectParts.SpotLightEffectPart, Nine.Graphics")]
    [System.CodeDom.Compiler.GeneratedCode("Content.Model.tt", "1.1.0.0")]
    public class SpotLightEffectPartContent : LinkedEffectPartContent, IAttachedPropertyStore
    {

        [ContentSerializer(Optional = true)]
        [DefaultValue("2.71828175")]
        public virtual float Attenuation { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("1, 1, 1")]
        public virtual Vector3 DiffuseColor { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("0, -0.707107, -0.707107")]
        public virtual Vector3 Direction { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("1")]
        public virtual float Falloff { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("0.7853982")]
        public virtual float InnerAngle { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("1.57079637")]
        public virtual float OuterAngle { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("0, 0, 0")]
        public virtual Vector3 Position { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("100")]
        public virtual float Range { get; set; }
        
        [ContentSerializer(Optional = true)]
        [DefaultValue("0, 0, 0")]
        public virtual Vector3 SpecularColor { get; set; }
        
        class AttachedPropertyEntry
        {
            public System.Type Type;
            public string MemberName;
            public object Value;
        }
        [ContentSerializer(Optional=true)]
        List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public SpotLightEffectPartContent()
        {
            this.Attenuation = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("2.71828175");
            this.DiffuseColor = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("1, 1, 1");
            this.Direction = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("0, -0.707107, -0.707107");
            this.Falloff = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("1");
            this.InnerAngle = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("0.7853982");
            this.OuterAngle = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("1.57079637");
            this.Position = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("0, 0, 0");
            this.Range = (System.Single)TypeDescriptor.GetConverter(typeof(Single)).ConvertFromInvariantString("100");
            this.SpecularColor = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString("0, 0, 0");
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


        internal protected override void Validate(ContentProcessorContext context)
        {
            var index = this.EffectParts.IndexOf(this);

            var beginLightIndex = this.EffectParts.IndexOf(this.EffectParts.FirstOrDefault(part => part is BeginLightEffectPartContent));
            var endLightIndex = this.EffectParts.IndexOf(this.EffectParts.FirstOrDefault(part => part is EndLightEffectPartContent));
            if (beginLightIndex < 0 || endLightIndex < 0 || index < beginLightIndex || index > endLightIndex)
                throw new InvalidContentException("SpotLightEffectPartContent must be added between BeginLightEffectPartContent and EndLightEffectPartContent.");
        }

        public override string EffectCode
        {
            get
            {
                return Encoding.UTF8.GetString(LinkedEffectParts.SpotLight);
            }
        }
    }
}
