/*
 * Holds the pipeline-side settings of an adoption effect: an untyped Effect reference,
 * render-target sizing, Speed and an optional surface format. The constructor sets Effect,
 * Enabled, RenderTargetScale and Speed. RenderTargetSize and SurfaceFormat are nullable and left
 * null, so they stay unset unless markup supplies them. Attached properties share one private list
 * that every IAttachedPropertyStore member reads or rewrites.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Xaml;
namespace Nine.Content.Pipeline.Graphics.ScreenEffects
{
    
    [ContentSerializerRuntimeType("Nine.Graphics.ScreenEffects.AdoptionEffect, Nine.Graphics")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdoptionEffectContent : IAttachedPropertyStore
    {
        [ContentSerializerAttribute(Optional=true)]
        public virtual object Effect { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"True")]
        public virtual bool Enabled { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"1")]
        public virtual float RenderTargetScale { get; set; }
        /// <summary>
        /// The constructor does not touch this nullable property, so it starts null; Optional lets
        /// markup omit it and keep that null.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        public virtual Nullable<Vector2> RenderTargetSize { get; set; }
        [ContentSerializerAttribute(Optional=true)][DefaultValueAttribute(@"10")]
        public virtual float Speed { get; set; }
        /// <summary>
        /// This is also null after construction, since no DefaultValueAttribute or constructor line
        /// sets it.
        /// </summary>
        [ContentSerializerAttribute(Optional=true)]
        public virtual Nullable<SurfaceFormat> SurfaceFormat { get; set; }
        [ContentSerializerAttribute(Optional=true)]
        private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
        public AdoptionEffectContent()
        {
            // Effect starts as a new plain object rather than null, so it has a value before any
            // markup assigns one.
            Effect = new object();
            Enabled = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromInvariantString(@"True");
            // Parses "1" with the invariant float converter, matching the DefaultValue on
            // RenderTargetScale.
            RenderTargetScale = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"1");
            // Speed starts at 10, the value in its DefaultValueAttribute, so the two must be
            // changed together to stay in step.
            Speed = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromInvariantString(@"10");
        }
        void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
        {
            // Writes one pair per entry, in list order, from index onward. The array is not
            // checked, so it needs PropertyCount slots.
            foreach (AttachedPropertyEntry entry in AttachedProperties)
                array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
        }
        int IAttachedPropertyStore.PropertyCount { get { return AttachedProperties.Count; } }
        bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
        {
            // Returns true if one or more matching entries were dropped; with no match the list is
            // unchanged and the result is false.
            return AttachedProperties.RemoveAll((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
        }
        void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
        {
            ((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
            AttachedProperties.Add(new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
        }
        bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
        {
            // Returns the first match. For entries added through SetProperty, which keeps one per
            // key, the first match is the only one.
            var e = AttachedProperties.FirstOrDefault((AttachedPropertyEntry entry) => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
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
