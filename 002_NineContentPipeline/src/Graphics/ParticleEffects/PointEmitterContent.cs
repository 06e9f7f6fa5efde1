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
	/// <summary>
	/// Point emitter content
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
	[ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.PointEmitter, Nine.Graphics")]
	public class PointEmitterContent : IAttachedPropertyStore
	{
		/// <summary>
		/// Collection of entries to preserve attached properties.
		/// </summary>
		[ContentSerializer(Optional = true)]
		private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

		/// <summary>
		/// Gets or sets initial color range. A random color between the two inclusive bounds will be chosen when each particle initializes.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nine.Range<Microsoft.Xna.Framework.Color> Color
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the point in time when the emitter becomes live after being enabled, given as a <see cref="T:System.TimeSpan"/>.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("00:00:00")]
		public virtual System.TimeSpan Delay
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the direction where the particles are emitted.
		/// </summary>
		[DefaultValue("0, 0, 1")]
		[ContentSerializer(Optional = true)]
		public virtual Microsoft.Xna.Framework.Vector3 Direction
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a random value which define the lifetime of a single particle in seconds.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nine.Range<float> Duration
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the emission rate per second.
		/// </summary>
		[DefaultValue("1")]
		[ContentSerializer(Optional = true)]
		public virtual float Emission
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a value to limit the number of particles emitted by the emitter. Zero means no limit
		/// </summary>
		[DefaultValue("0")]
		[ContentSerializer(Optional = true)]
		public virtual int EmitCount
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a value indicating whether the emitter is enabled.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("True")]
		public virtual bool Enabled
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the point in time when the emitter stops emitting particles after being active, given as a <see cref="T:System.TimeSpan"/>.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("10675199.02:48:05.4775807")]
		public virtual System.TimeSpan Lifetime
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the position offset.
		/// </summary>
		[DefaultValue("0, 0, 0")]
		[ContentSerializer(Optional = true)]
		public virtual Microsoft.Xna.Framework.Vector3 Position
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a random value which define the initial rotation of a single particle in radian.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nine.Range<float> Rotation
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a random value which define the initial size of a single particle.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nine.Range<float> Size
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets a random value which define the initial speed of a single particle.
		/// </summary>
		[ContentSerializer(Optional = true)]
		public virtual Nine.Range<float> Speed
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the spread angle.
		/// </summary>
		[ContentSerializer(Optional = true)]
		[DefaultValue("3.14159274")]
		public virtual float Spread
		{
			get;
			set;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PointEmitterContent()
		{
			Color = new Range<Color>((Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"),(Microsoft.Xna.Framework.Color)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Color)).ConvertFromInvariantString("255, 255, 255, 255"));
			Delay = (System.TimeSpan)TypeDescriptor.GetConverter(typeof(System.TimeSpan)).ConvertFromInvariantString("00:00:00");
			Direction = (Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, 1");
			Duration = new Range<float>((System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1"),(System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1"));
			Emission = (System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1");
			EmitCount = (System.Int32)TypeDescriptor.GetConverter(typeof(System.Int32)).ConvertFromInvariantString("0");
			Enabled = (System.Boolean)TypeDescriptor.GetConverter(typeof(System.Boolean)).ConvertFromInvariantString("True");
			Lifetime = (System.TimeSpan)TypeDescriptor.GetConverter(typeof(System.TimeSpan)).ConvertFromInvariantString("10675199.02:48:05.4775807");
			Position = (Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, 0");
			Rotation = new Range<float>((System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("0"),(System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("0"));
			Size = new Range<float>((System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1"),(System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("1"));
			Speed = new Range<float>((System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("0"),(System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("0"));
			Spread = (System.Single)TypeDescriptor.GetConverter(typeof(System.Single)).ConvertFromInvariantString("3.14159274");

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

		private void OnCreate()
		{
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
