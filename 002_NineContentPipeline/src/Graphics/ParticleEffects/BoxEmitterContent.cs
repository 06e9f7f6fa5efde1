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
    [ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.BoxEmitter, Nine.Graphics")]
    public class BoxEmitterContent : IAttachedPropertyStore
    {
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }

        [ContentSerializer(Optional = true)] 
        public virtual BoundingBox  Box { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<Color>  Color { get; set; }
        [DefaultValue("00:00:00")] 
        [ContentSerializer(Optional = true)] 
        public virtual TimeSpan  Delay { get; set; }
        [DefaultValue("0, 0, 1")] 
        [ContentSerializer(Optional = true)] 
        public virtual Vector3  Direction { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<float>  Duration { get; set; }
        [DefaultValue("1")] 
        [ContentSerializer(Optional = true)] 
        public virtual float  Emission { get; set; }
        [DefaultValue("0")] 
        [ContentSerializer(Optional = true)] 
        public virtual int  EmitCount { get; set; }
        [DefaultValue("True")] 
        [ContentSerializer(Optional = true)] 
        public virtual bool  Enabled { get; set; }
        [DefaultValue("10675199.02:48:05.4775807")] 
        [ContentSerializer(Optional = true)] 
        public virtual TimeSpan  Lifetime { get; set; }
        [DefaultValue("0, 0, 0")] 
        [ContentSerializer(Optional = true)] 
        public virtual Vector3  Position { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<float>  Rotation { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<float>  Size { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Range<float>  Speed { get; set; }
        [DefaultValue("3.14159274")] 
        [ContentSerializer(Optional = true)] 
        public virtual float  Spread { get; set; }
        [ContentSerializer(Optional = true)] 
        public virtual Matrix?  Transform { get; set; }

        [ContentSerializer(Optional = true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

        public BoxEmitterContent()
        {
			Color = new Range<global::Microsoft.Xna.Framework.Color>((global::Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"), (global::Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"));
			Delay = (global::System.TimeSpan)TypeDescriptor.GetConverter( 	typeof( global::System.TimeSpan)).ConvertFromInvariantString("00:00:00");
			Direction = (global::Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, 1");
			Duration = new Range<float>((float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("1"), (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("1"));
			Emission = (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("1");
			EmitCount = (int)TypeDescriptor.GetConverter( 	typeof( int)).ConvertFromInvariantString("0");
			Enabled = (bool)TypeDescriptor.GetConverter( 	typeof( bool)).ConvertFromInvariantString("True");
			Lifetime = (global::System.TimeSpan)TypeDescriptor.GetConverter( 	typeof( global::System.TimeSpan)).ConvertFromInvariantString("10675199.02:48:05.4775807");
			Position = (global::Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter( 	typeof( global::Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, 0");
			Rotation = new Range<float>((float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("0"), (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("0"));
			Size = new Range<float>((float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("1"), (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("1"));
			Speed = new Range<float>((float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("0"), (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("0"));
			Spread = (float)TypeDescriptor.GetConverter( 	typeof( float)).ConvertFromInvariantString("3.14159274");
			OnCreate();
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
        private void OnCreate()
        {
                }
    }
}
