using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xaml;
using IServiceProvider = System.IServiceProvider;
namespace Nine.Content.Pipeline.Animations {
    [GeneratedCode("Content.Model.tt", "1.1.0.0"), ContentSerializerRuntimeType("Nine.Animations.SequentialAnimation, Nine"), DebuggerStepThrough]	
	[System.Windows.Markup.ContentProperty("Animations")]
	public class SequentialAnimationContent : System.Xaml.IAttachedPropertyStore {
		[ContentSerializer(Optional = true)]
		public virtual List<object> Animations { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("1")]
		public virtual int Repeat { get; set; }
        public SequentialAnimationContent() {
            this.Animations = new List<object>();
            this.Repeat = ((int)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString("1")));
        }
        [ContentSerializerAttribute(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        void System.Xaml.IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index) {
            foreach(AttachedPropertyEntry entry in this.AttachedProperties) {
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
            }
        }
        int System.Xaml.IAttachedPropertyStore.PropertyCount {
            get { return this.AttachedProperties.Count; }
        }
        bool System.Xaml.IAttachedPropertyStore.RemoveProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier) {
            return this.AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }

        void System.Xaml.IAttachedPropertyStore.SetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, object value) {
            ((System.Xaml.IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            this.AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }

        bool System.Xaml.IAttachedPropertyStore.TryGetProperty(System.Xaml.AttachableMemberIdentifier attachableMemberIdentifier, out object value) {
            var entry = this.AttachedProperties.FirstOrDefault(x => x.Type == attachableMemberIdentifier.DeclaringType && x.MemberName == attachableMemberIdentifier.MemberName);
            value = entry != null ? entry.Value : null;
            return entry != null;
        }
        private class AttachedPropertyEntry {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    }
}
