namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xaml;
    using System.Linq;   
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework;
        
    [DebuggerStepThrough()]
	[GeneratedCode("Content.Model.tt", "1.1.0.0")] 
    [ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.ColorController, Nine.Graphics")]
    public class ColorControllerContent : IAttachedPropertyStore
    {
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
        
        [DefaultValue("True")] 
        [ContentSerializer(Optional = true)] 
        public virtual bool  Enabled { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<Color>  EndColor { get; set; }

        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        public ColorControllerContent()
        {
			Enabled = (bool)TypeDescriptor.GetConverter( 	typeof( bool)).ConvertFromInvariantString("True");
			EndColor = new Range<global::Microsoft.Xna.Framework.Color>((global::Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"), (global::Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"));
        }

        void IAttachedPropertyStore.CopyPropertiesTo(System.Collections.Generic.KeyValuePair<AttachableMemberIdentifier, Object>[] array, int index)
        {
            foreach (var entry in AttachedProperties)
            {
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, Object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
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

        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, Object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }

        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out Object value)
        {
            var entry = AttachedProperties.FirstOrDefault(e => e.Type == attachableMemberIdentifier.DeclaringType && e.MemberName == attachableMemberIdentifier.MemberName);
            value = entry != null ? entry.Value : null;
            return entry != null;
        }     
    }
}
