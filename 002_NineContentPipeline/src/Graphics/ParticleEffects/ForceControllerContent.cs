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
	/// Force controller content
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Content.Model.tt", "1.1.0.0")]
	[ContentSerializerRuntimeType("Nine.Graphics.ParticleEffects.ForceController, Nine.Graphics")]
	public class ForceControllerContent : IAttachedPropertyStore
	{
		/// <summary>
		/// Collection of entries to preserve attached properties.
		/// </summary>
		[ContentSerializer(Optional = true)]
		private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

		/// <summary>
		/// Gets or sets whether the force field is enabled.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the force field is enabled and the <see cref="P:Nine.Graphics.ParticleEffects.ForceController.Force"/> vector is not zero, every particle will start to move in a new direction, regardless of what its velocity is.
		/// </para>
		/// </remarks>
		[DefaultValue("True")]
		[ContentSerializer(Optional = true)]
		public virtual bool Enabled
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the force added to particle's velocity.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the force field is enabled and the <see cref="P:Nine.Graphics.ParticleEffects.ForceController.Force"/> vector is not zero, every particle will start to move in a new direction, regardless of what its velocity is.
		/// </para>
		/// </remarks>
		[DefaultValue("0, 0, -1")]
		[ContentSerializer(Optional = true)]
		public virtual Microsoft.Xna.Framework.Vector3 Force
		{
			get;
			set;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ForceControllerContent()
		{
			Enabled = (System.Boolean)TypeDescriptor.GetConverter(typeof(System.Boolean)).ConvertFromInvariantString("True");
			Force = (Microsoft.Xna.Framework.Vector3)TypeDescriptor.GetConverter(typeof(Microsoft.Xna.Framework.Vector3)).ConvertFromInvariantString("0, 0, -1");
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
