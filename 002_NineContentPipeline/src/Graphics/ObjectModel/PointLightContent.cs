using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using System.ComponentModel;
using System.Windows.Markup;
using System.Diagnostics;
using System.Xaml;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
	[GeneratedCode( "Content.Model.tt", "1.1.0.0" )]
	[DebuggerStepThrough]
	[RuntimeNameProperty( "Name" )]
	[ContentSerializerRuntimeType( "Nine.Graphics.ObjectModel.PointLight, Nine.Graphics" )]
	public class PointLightContent : IAttachedPropertyStore
	{
		[DefaultValue( "2.71828175" )]
		[ContentSerializer( Optional = true )]
		public virtual float Attenuation
		{
			get;
			set;
		}
		[DefaultValue( "False" )]
		[ContentSerializer( Optional = true )]
		public virtual bool CastShadow
		{
			get;
			set;
		}
		[DefaultValue( "1, 1, 1" )]
		[ContentSerializer( Optional = true )]
		public virtual Vector3 DiffuseColor
		{
			get;
			set;
		}
		[DefaultValue( "True" )]
		[ContentSerializer( Optional = true )]
		public virtual bool Enabled
		{
			get;
			set;
		}
		[ContentSerializer( Optional = true )]
		public virtual string Name
		{
			get;
			set;
		}
		[DefaultValue( "0" )]
		[ContentSerializer( Optional = true )]
		public virtual float Order
		{
			get;
			set;
		}
		[DefaultValue( "10" )]
		[ContentSerializer( Optional = true )]
		public virtual float Range
		{
			get;
			set;
		}
		[ContentSerializer( Optional = true )]
		[DefaultValue( "0, 0, 0" )]
		public virtual Vector3 SpecularColor
		{
			get;
			set;
		}
		[ContentSerializer( Optional = true )]
		public virtual object Tag
		{
			get;
			set;
		}
		[ContentSerializer( Optional = true )]
		public virtual Matrix Transform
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
		
		public PointLightContent()
		{
			Attenuation = ( float )TypeDescriptor.GetConverter( typeof( float ) ).ConvertFromInvariantString( "2.71828175" );
			CastShadow = ( bool )TypeDescriptor.GetConverter( typeof( bool ) ).ConvertFromInvariantString( "False" );
			DiffuseColor = ( Vector3 )TypeDescriptor.GetConverter( typeof( Vector3 ) ).ConvertFromInvariantString( "1, 1, 1" );
			Enabled = ( bool )TypeDescriptor.GetConverter( typeof( bool ) ).ConvertFromInvariantString( "True" );
			Order = ( float )TypeDescriptor.GetConverter( typeof( float ) ).ConvertFromInvariantString( "0" );
			Range = ( float )TypeDescriptor.GetConverter( typeof( float ) ).ConvertFromInvariantString( "10" );
			SpecularColor = ( Vector3 )TypeDescriptor.GetConverter( typeof( Vector3 ) ).ConvertFromInvariantString( "0, 0, 0" );
			Transform = Matrix.Identity;
		}
		[ContentSerializer( Optional = true )]
		public virtual Vector3 Position
		{
			get
			{
				return Transform.Translation;
			}
			set
			{
				Transform = Matrix.CreateTranslation( value );
			}
		}
	}
}
