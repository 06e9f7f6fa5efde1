/*
 * Holds every pipeline-side setting of a sphere emitter, plus the same attached-property list and
 * IAttachedPropertyStore members used by the controller contents. The constructor assigns each
 * property by running a string through the matching TypeDescriptor converter with the invariant
 * culture, then calls OnCreate as its last step. Five Range-typed properties (Color, Duration,
 * Rotation, Size, Speed) have no DefaultValueAttribute, so their starting values exist only in the
 * constructor. Attached properties are stored as type, member name and value, and SetProperty
 * keeps one entry per key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System.Xaml;
namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
    
    /// <summary>
    /// Design-time settings for a sphere emitter, serialized to the runtime type named below. The
    /// defaults mirror their DefaultValue strings.
    /// </summary>
    [ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.SphereEmitter, Nine.Graphics")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SphereEmitterContent : IAttachedPropertyStore
    {
        /// <summary>
        /// Both constructor arguments come from the same color string, so the two ends start equal.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<Color> Color { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"00:00:00")]
        public virtual TimeSpan Delay { get; set; }
        /// <summary>
        /// The Vector3 converter in the constructor parses this from comma-separated components,
        /// and Position uses the same format.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0, 0, 1")]
        public virtual Vector3 Direction { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<float> Duration { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"1")]
        public virtual float Emission { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0")]
        public virtual int EmitCount { get; set; }
        /// <summary>
        /// Enabled defaults to true in the constructor; as an optional member, leaving it out of
        /// markup keeps that value.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"True")]
        public virtual bool Enabled { get; set; }
        /// <summary>
        /// The constructor parses this same string, so editing it into a form the TimeSpan
        /// converter rejects would make every construction throw.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"10675199.02:48:05.4775807")]
        public virtual TimeSpan Lifetime { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0, 0, 0")]
        public virtual Vector3 Position { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"False")]
        public virtual bool Radiate { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"100")]
        public virtual float Radius { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<float> Rotation { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"False")]
        public virtual bool Shell { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<float> Size { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<float> Speed { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"3.14159274")]
        public virtual float Spread { get; set; }
        /// <summary>
        /// The field initializer runs before the constructor body, so the list exists before any
        /// default is assigned.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public SphereEmitterContent()
        {
            // The color string is converted twice, once per constructor argument, and each
            // converter call yields its own value.
            Color = new Range<Color>((Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(@"255, 255, 255, 255"), (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(@"255, 255, 255, 255"));
            Delay = (TimeSpan)TypeDescriptor.GetConverter(typeof(TimeSpan)).ConvertFromInvariantString(@"00:00:00");
            Direction = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString(@"0, 0, 1");
            Duration = new Range<float>((float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1"), (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1"));
            Emission = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1");
            EmitCount = (int)TypeDescriptor.GetConverter(typeof(int)).ConvertFromInvariantString(@"0");
            Enabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"True");
            Lifetime = (TimeSpan)TypeDescriptor.GetConverter(typeof(TimeSpan)).ConvertFromInvariantString(@"10675199.02:48:05.4775807");
            Position = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString(@"0, 0, 0");
            Radiate = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"False");
            Radius = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"100");
            Rotation = new Range<float>((float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"), (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"));
            Shell = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"False");
            Size = new Range<float>((float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1"), (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1"));
            Speed = new Range<float>((float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"), (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"));
            // Set in radians, as the runtime takes it.
            Spread = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"3.14159274");
            
            // OnCreate runs after every default is assigned. Its body is empty, so construction
            // ends with exactly the values set above.
            OnCreate();
        }
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            // Entries are written in list order starting at index, without checking the array
            // length, so size the array from PropertyCount.
            foreach (AttachedPropertyEntry entry in AttachedProperties)
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
        }
        /// <summary>
        /// Callers read this to size the array for CopyPropertiesTo.
        /// </summary>
        int IAttachedPropertyStore.PropertyCount { get { return AttachedProperties.Count; } }
        /// <summary>
        /// Matching uses both declaring type and member name, so same-named members of different
        /// types are separate entries. The method returns whether anything was removed.
        /// </summary>
        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return AttachedProperties.RemoveAll((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            // SetProperty first clears any entry with the same declaring type and member name, so
            // this Add leaves exactly one entry for the key.
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }
        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            // This is a linear scan over the list, so its cost grows with the number of attached
            // properties.
            var e = AttachedProperties.FirstOrDefault((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
            value = e != null ? e.Value : null;
            return e != null;
        }
        private void OnCreate()
        {
        }
        /// <summary>
        /// AttachedPropertyEntry is a class, not a struct, so FirstOrDefault can return null to
        /// signal a miss.
        /// </summary>
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            /// <summary>
            /// Value is held as object, so value-type settings are boxed and need a cast when they
            /// come back through TryGetProperty.
            /// </summary>
            public object Value;
        }
    }
}
