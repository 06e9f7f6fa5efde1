using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using System.Windows.Markup;
using System.Diagnostics;
using System.Xaml;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
	[DebuggerStepThrough]
	[ContentSerializerRuntimeType( "Nine.Graphics.ObjectModel.DrawableSurfacePatch, Nine.Graphics" )]
	[GeneratedCode( "Content.Model.tt", "1.1.0.0" )]
	public class DrawableSurfacePatchContent : IAttachedPropertyStore
	{
		[ContentSerializer( Optional = true )]
		public virtual object Tag
		{
			get;
			set;
		}
		[ContentSerializer( Optional = true )]
		public virtual bool Visible
		{
			get;
			set;
		}
		#region Attached Properties

		[ContentSerializer( Optional = true )]
		private List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();
		
		class AttachedPropertyEntry
		{
			public Type Type;
			public string MemberName;
			public object Value;
		}
		
		void IAttachedPropertyStore.CopyPropertiesTo( KeyValuePair<AttachableMemberIdentifier, object>[] array, int index )
		{
			foreach ( var entry in AttachedProperties )
				array[ index++ ] = new KeyValuePair<AttachableMemberIdentifier, object>( new AttachableMemberIdentifier( entry.Type, entry.MemberName ), entry.Value );
		}
		
		int IAttachedPropertyStore.PropertyCount
		{
			get { return AttachedProperties.Count; }
		}
		
		bool IAttachedPropertyStore.RemoveProperty( AttachableMemberIdentifier attachableMemberIdentifier )
		{
			return AttachedProperties.RemoveAll( entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName ) > 0;
		}
		
		void IAttachedPropertyStore.SetProperty( AttachableMemberIdentifier attachableMemberIdentifier, object value )
		{
			((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
			AttachedProperties.Add( new AttachedPropertyEntry { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value } );
		}
		
		bool IAttachedPropertyStore.TryGetProperty( AttachableMemberIdentifier attachableMemberIdentifier, out object value )
		{
			var entry = AttachedProperties.FirstOrDefault( e => e.Type == attachableMemberIdentifier.DeclaringType && e.MemberName == attachableMemberIdentifier.MemberName );
			value = entry != null ? entry.Value : null;
			return entry != null;
		}
		
		#endregion
		
	}
}
