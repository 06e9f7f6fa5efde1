using System;
using System.Linq;
using System.Xaml;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Content;
using System.Diagnostics;

namespace Nine.Content.Pipeline
{
	[GeneratedCode("Content.Model.tt", "1.1.0.0")]
	[DebuggerStepThrough]
	[ContentSerializerRuntimeType("Nine.CustomCurve, Nine")]
	public class CustomCurveContent : IAttachedPropertyStore
	{
		[ContentSerializer(Optional  = true)]
		public virtual ContentReference<Microsoft.Xna.Framework.Curve> Curve { get; set; }

		[ContentSerializer(Optional  = true)]
		List<AttachedPropertyEntry> AttachedProperties = new List<AttachedPropertyEntry>();

		public CustomCurveContent()
		{
		}

		void IAttachedPropertyStore.CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index)
		{
			foreach (var entry in AttachedProperties)
			{
				array[index++] = new KeyValuePair<AttachableMemberIdentifier, object>(new AttachableMemberIdentifier(entry.Type, entry.MemberName), entry.Value);
			}
		}

		int IAttachedPropertyStore.PropertyCount
		{
			get
			{
				return this.AttachedProperties.Count;
			}
		}

		bool IAttachedPropertyStore.RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier)
		{
			return AttachedProperties.RemoveAll(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName) > 0;
		}

		void IAttachedPropertyStore.SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value)
		{
			((IAttachedPropertyStore)this).RemoveProperty(attachableMemberIdentifier);
			AttachedProperties.Add(new AttachedPropertyEntry() { Type = attachableMemberIdentifier.DeclaringType, MemberName = attachableMemberIdentifier.MemberName, Value = value });
		}

		bool IAttachedPropertyStore.TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value)
		{
			var retVal = AttachedProperties.FirstOrDefault(entry => entry.Type == attachableMemberIdentifier.DeclaringType && entry.MemberName == attachableMemberIdentifier.MemberName);
			value = retVal != null ? retVal.Value : null;
			return retVal != null;
		}

		class AttachedPropertyEntry
		{
			public Type Type;
			public string MemberName;
			public object Value;
		}

	}
}
