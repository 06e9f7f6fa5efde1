/*
 * Carries the pipeline-side settings of a tangent force controller: Center and Up as vectors,
 * Force as a float, and Enabled. The constructor parses each from the same invariant string named
 * in its DefaultValueAttribute, so Force starts at 0. Attached properties sit in a private list
 * that the IAttachedPropertyStore members share, and SetProperty replaces a value by removal and
 * append.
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
    /// Names the runtime type this content stands for when the content serializer writes it out.
    /// </summary>
    [ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.TangentForceController, Nine.Graphics")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TangentForceControllerContent : IAttachedPropertyStore
    {
        /// <summary>
        /// The Vector3 converter in the constructor parses this as three comma-separated
        /// components.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0, 0, 0")]
        public virtual Vector3 Center { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"True")]
        public virtual bool Enabled { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0")]
        public virtual float Force { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"0, 0, 1")]
        public virtual Vector3 Up { get; set; }
        /// <summary>
        /// The attribute serializes this list even though it is private. Optional lets content
        /// without attached properties load with the empty list the initializer makes.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public TangentForceControllerContent()
        {
            Center = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString(@"0, 0, 0");
            Enabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"True");
            Force = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0");
            Up = (Vector3)TypeDescriptor.GetConverter(typeof(Vector3)).ConvertFromInvariantString(@"0, 0, 1");
        }
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            // Each entry becomes a new AttachableMemberIdentifier built from its stored type and
            // name, and the array must already have room from index onward.
            foreach (AttachedPropertyEntry entry in AttachedProperties)
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
        }
        int IAttachedPropertyStore.PropertyCount { get { return AttachedProperties.Count; } }
        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            return AttachedProperties.RemoveAll((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            // Because RemoveProperty ran first, a repeated SetProperty for one key replaces its
            // value instead of adding a second entry, and the entry moves to the end.
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }
        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var e = AttachedProperties.FirstOrDefault((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
            // Absent keys leave value null and return false, while a key stored with a null value
            // returns true with null.
            value = e != null ? e.Value : null;
            return e != null;
        }
        private class AttachedPropertyEntry
        {
            public Type Type;
            public string MemberName;
            public object Value;
        }
    }
}
