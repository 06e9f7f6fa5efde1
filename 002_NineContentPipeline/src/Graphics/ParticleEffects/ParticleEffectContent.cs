namespace Nine.Content.Pipeline.Graphics.ParticleEffects
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Collections.Generic;
	using Nine.Content.Pipeline.Design;
	using Microsoft.Xna.Framework;
	using System.Xaml;
	using System.Xml.Serialization;
	using System.Windows.Markup;
	using Microsoft.Xna.Framework.Audio;
	using Microsoft.Xna.Framework.Input.Touch;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Nine;
	using Nine.Graphics.ParticleEffects;
	using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
	/// <summary>
	/// Particle effect content
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
	[ContentProperty("Controllers")]
	[ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.ParticleEffect, Nine.Graphics")]
	public class ParticleEffectContent : IAttachedPropertyStore
	{
		/// <summary>
		/// Collection of entries to preserve attached properties.
		/// </summary>
		[ContentSerializer(Optional = true)]
		private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

		/// <summary>
		/// Gets or sets the blend state for rendering the emitter.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[TypeConverter(typeof(BlendStateConverter))]
		public virtual Microsoft.Xna.Framework.Graphics.BlendState BlendState
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets child effects, which starts automatically when the particles gets started. If the particle is destroyed or the system is disabled all corresponding child effects 
		/// are disabled too.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual List<ParticleEffectContent> ChildEffects
		{
			get;
			set;
		}
		/// <summary>
		/// Gets an collection containing all particle controller which can modify particle behavior.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual List<object> Controllers
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets whether depth sorting is performed when the particles are rendered.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("False")]
		public virtual bool DepthSortEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Gets an emitter instance which emits new particles related to its current configuration.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual object Emitter
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets whether the particle effect is enabled.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Even if the particle effect is enabled it will not emit new particles. The emitted particles are still active and will be rendered, too, but neither emitter nor controllers will be updated.
		/// </para>
		/// </remarks>
		[ContentSerializer(Optional = true)]
		[DefaultValue("True")]
		public virtual bool Enabled
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a collection containing particle effects, which will be started when the particle gets destroyed.
		/// </summary>
		/// <remarks>
		/// <para>
		/// These kind of effects are fire and forget effects. After the child effect started, the particle will destroyed and the child effect will continue playing on its own.
		/// </para>
		/// </remarks>
		[ContentSerializer(Optional = true)]
		public virtual List<ParticleEffectContent> EndingEffects
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the particle type.
		/// </summary>
		/// <value>
		/// The particle type.
		/// </value>
		[ContentSerializer(Optional = true)]
		[DefaultValue("Billboard")]
		public virtual Nine.Graphics.ParticleEffects.ParticleType ParticleType
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the reference alpha value. The reference alpha value will be used for the soft particle calculation to determine a particle as visible or not.
		/// </summary>
		/// <value>The reference alpha. Default value is 128.</value>
		[ContentSerializer(Optional = true)]
		[DefaultValue("128")]
		public virtual int ReferenceAlpha
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets whether soft particle effect is enabled or not.
		/// </summary>
		/// <value>
		///   <c>true</c> if soft particle effect is enabled; otherwise, <c>false</c>.
		/// </value>
		[ContentSerializer(Optional = true)]
		[DefaultValue("False")]
		public virtual bool SoftParticleEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the optional source texture rectangle. If specified, <see cref="Nine.Graphics.ParticleEffects.ParticleEffect.SpriteSheetIndex"/> defines the texture slot.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nullable<Rectangle> SourceRectangle
		{
			get;
			set;
		}
		/// <summary>
		/// Stretch factor
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("1")]
		public virtual float Stretch
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets an additional data associated with this particle effect.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual object Tag
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a particle texture reference.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual ContentReference<Microsoft.Xna.Framework.Content.Pipeline.Graphics.Texture2DContent> Texture
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the up vector to align the particles to, when ParticleType is set to LookAt or ScreenAlignedLookAt. The vector will be set to World.Up (0, 0, 1) by default.
		/// </summary>
		/// <value>The up vector.</value>
		[DefaultValue("0, 0, 1")]
		[ContentSerializer(Optional = true)]
		public virtual Microsoft.Xna.Framework.Vector3 Up
		{
			get;
			set;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ParticleEffectContent()
		{
			BlendState = new Microsoft.Xna.Framework.Graphics.BlendState();
			ChildEffects = new System.Collections.Generic.List<ParticleEffectContent>();
			Controllers = new System.Collections.Generic.List<System.Object>();
			DepthSortEnabled = (System.Boolean)TypeDescriptor.GetConverter(typeof(System.Boolean)).ConvertFromInvariantString("False");
			Enabled = (System.Boolean)TypeDescriptor.GetConverter(typeof(System.Boolean)).ConvertFromInvariantString("True");
			EndingEffects = new System.Collections.Generic.List<ParticleEffectContent>();
			ParticleType = (Nine.Graphics.ParticleEffects.ParticleType)TypeDescriptor.GetConverter(typeof(Nine.Graphics.ParticleEffects.ParticleType)).ConvertFromInvariantString("Billboard");
			ReferenceAlpha = (System.Int32)TypeDescriptor.GetConverter(typeof(System.Int32)).ConvertFromInvariantString("128");
			SoftParticleEnabled = (System.Boolean)TypeDescriptor.GetConverter(typeof(System.Boolean)).ConvertFromInvariantString("False");
			Stretch = (System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1");
			Up = (Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, 1");

			OnCreate();
		}


		/// <summary>
		/// Copies all preserved properties and copies it to the specified array.
		/// </summary>
		void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
		{
			foreach (var entry in AttachedProperties)
				array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
		}

		/// <summary>
		/// Gets a count of the number of preserved properties.
		/// </summary>
		int IAttachedPropertyStore.PropertyCount
		{
			get { return AttachedProperties.Count; }
		}

		/// <summary>
		/// Removes all preserved properties matching the specified identifier.
		/// </summary>
		/// <param name="attachableMemberIdentifier">Identifier to find</param>
		/// <returns>True if any properties removed</returns>
		bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
		{
			return AttachedProperties.RemoveAll(entry => 
				entry.Type == attachableMemberIdentifier.DeclaringType &&
				entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
		}

		/// <summary>
		/// Sets a new preserved property for the specified identifier.
		/// </summary>
		/// <param name="attachableMemberIdentifier">Identifier for the property</param>
		/// <param name="value">New value of the property</param>
		void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
		{
			((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
			AttachedProperties.Add(new AttachedPropertyEntry 
			{ 
				Type = attachableMemberIdentifier.DeclaringType, 
				MemberName = attachableMemberIdentifier.MemberName, 
				Value = value,
			});
		}

		/// <summary>
		/// Attempts to return a preserved property matching the specified identifier.
		/// </summary>
		/// <param name="attachableMemberIdentifier">Identifier to search for</param>
		/// <param name="value">Related value, or null</param>
		/// <returns>True if a matching property was found</returns>
		bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
		{
			var entry = AttachedProperties.FirstOrDefault(e => e.Type == attachableMemberIdentifier.DeclaringType && e.MemberName == attachableMemberIdentifier.MemberName);
			value = entry != null ? entry.Value : null;
			return entry != null;
		}

		/// <summary>
		/// Uses additive blending by default.
		/// </summary>
		private void OnCreate()
		{
			BlendState = Microsoft.Xna.Framework.Graphics.BlendState.Additive;
		}

		/// <summary>
		/// Represents an attached property.
		/// </summary>
		private class AttachedPropertyEntry
		{
			/// <summary>
			/// Declaring type of the property.
			/// </summary>
			public Type Type;

			/// <summary>
			/// Name of the property.
			/// </summary>
			public string MemberName;

			/// <summary>
			/// Value of the property.
			/// </summary>
			public object Value;
		}
	}
}
