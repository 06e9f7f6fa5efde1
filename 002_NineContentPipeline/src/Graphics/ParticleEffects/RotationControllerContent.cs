/*
 * Holds the content-pipeline values for a rotation controller: the constructor fills Enabled and
 * EndRotation from invariant strings, and the content serializer writes them along with the
 * private attached-property list. That list is the only state behind the IAttachedPropertyStore
 * members, keyed by declaring type plus member name. SetProperty goes through RemoveProperty
 * before appending, so it keeps one entry per key. Callers should size the array passed to
 * CopyPropertiesTo from PropertyCount.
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
    /// Design-time settings for a rotation controller, serialized to the runtime type named below.
    /// Markup-attached properties are kept in a list so they survive alongside the typed settings.
    /// </summary>
    [ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.RotationController, Nine.Graphics")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RotationControllerContent : IAttachedPropertyStore
    {
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"True")]
        public virtual bool Enabled { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        public virtual Range<float> EndRotation { get; set; }
        /// <summary>
        /// The attribute makes the content serializer write this list even though it is private.
        /// Entries sit in the order SetProperty appended them, which is the order CopyPropertiesTo
        /// emits.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public RotationControllerContent()
        {
            // Parsing with the invariant converter gives the same default on every machine
            // culture, and it matches the DefaultValue string above Enabled.
            Enabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"True");
            EndRotation = new Range<float>((float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"), (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"0"));
        }
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            // The array length is not checked, so it needs PropertyCount free slots from index on.
            // For example, two entries at index 3 fill slots 3 and 4, and a shorter array throws
            // partway through.
            foreach (AttachedPropertyEntry entry in AttachedProperties)
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
        }
        int IAttachedPropertyStore.PropertyCount { get { return AttachedProperties.Count; } }
        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            // Removes every entry matching both declaring type and member name; true if any was removed.
            return AttachedProperties.RemoveAll((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }
        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            var e = AttachedProperties.FirstOrDefault((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
            value = e != null ? e.Value : null;
            // A key stored with a null value still returns true, so only the return value tells a
            // null entry from a missing one.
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
