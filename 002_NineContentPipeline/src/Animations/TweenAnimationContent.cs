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
    [GeneratedCode("Content.Model.tt", "1.1.0.0"), ContentSerializerRuntimeType("Nine.Animations.TweenAnimation`1, Nine"), DebuggerStepThrough]	
	public class TweenAnimationContent<T> : System.Xaml.IAttachedPropertyStore where T : struct {
		[ContentSerializer(Optional = true), DefaultValue("False")]
		public virtual bool AutoReverse { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual Nullable<TimeSpan> BeginTime { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual Nullable<T> By { get; set; }
		[ContentSerializer(Optional = true)]
		[System.ComponentModel.TypeConverter(typeof(Nine.Content.Pipeline.Design.CurveConverter))]
		public virtual object Curve { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("Forward")]
		public virtual Nine.Animations.AnimationDirection Direction { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("00:00:01")]
		public virtual TimeSpan Duration { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("In")]
		public virtual Nine.Animations.Easing Easing { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual Nullable<TimeSpan> EndTime { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual Nullable<T> From { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("00:00:00")]
		public virtual TimeSpan Position { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("1")]
		public virtual float Repeat { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("1")]
		public virtual float Speed { get; set; }
		[ContentSerializer(Optional = true), DefaultValue("Forward")]
		public virtual Nine.Animations.AnimationDirection StartupDirection { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual string TargetProperty { get; set; }
		[ContentSerializer(Optional = true)]
		public virtual Nullable<T> To { get; set; }
        public TweenAnimationContent() {
            this.AutoReverse = ((bool)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString("False")));
            this.Direction = ((Nine.Animations.AnimationDirection)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(Nine.Animations.AnimationDirection)).ConvertFromInvariantString("Forward")));
            this.Duration = ((System.TimeSpan)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.TimeSpan)).ConvertFromInvariantString("00:00:01")));
            this.Easing = ((Nine.Animations.Easing)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(Nine.Animations.Easing)).ConvertFromInvariantString("In")));
            this.Position = ((System.TimeSpan)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.TimeSpan)).ConvertFromInvariantString("00:00:00")));
            this.Repeat = ((float)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("1")));
            this.Speed = ((float)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString("1")));
            this.StartupDirection = ((Nine.Animations.AnimationDirection)(System.ComponentModel.TypeDescriptor.GetConverter(typeof(Nine.Animations.AnimationDirection)).ConvertFromInvariantString("Forward")));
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
