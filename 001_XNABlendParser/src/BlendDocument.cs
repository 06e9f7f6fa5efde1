using System.Xml;
using System.Collections.Generic;

namespace XNA.Blend.Parser
{
	/// <summary>
	/// Document Structure Blender
	/// </summary>
	internal class BlendDocument : XmlDocument
	{
		public XmlNode AppendDocumentChild (XmlNode newChild)
		{
			// Only elements named FileBlock are indexed, by their OldPointer; a repeated pointer
			// makes Add throw. The document element must already exist before this is called.
			if (newChild.Name == "FileBlock") {
				FileBlocks.Add (newChild.Attributes ["OldPointer"].InnerText, (XmlElement)newChild);
			}
			return DocumentElement.AppendChild (newChild);
		}

		/// <summary>
		/// Searches the <see cref="FileBlock"/>-Element specified by its code <param name="code"/> and given pointer <param name="pointer"/> and returns the node under the given <param name="subelem"/> expression.
		/// </summary>
		/// <param name="code">Indicating which <see cref="FileBlock"/> is to seach for.</param>
		/// <param name="subelem">The node below the FileBlock element.</param>
		/// <param name="pointer">Indicating which <see cref="FileBlock"/>'s pointer is to search for.</param>
		internal XmlElement FindFileBlock (string code, string subelem, string pointer)
		{
			// The code argument is not used; the lookup is by pointer alone, and an unknown
			// pointer throws KeyNotFoundException.
			return (XmlElement)FileBlocks [pointer].SelectSingleNode (subelem);
		}

		/// <summary>
		/// Searches the FileSection-Element specified by its code <param name="code"/> and returns the node under the given <param name="subelem"/> expression.
		/// </summary>
		/// <param name="code">Indicating which <see cref="FileBlock"/> is to seach for.</param>
		/// <param name="subelem">The node below the FileBlock element.</param>
		internal XmlElement FindFileBlock (string code, string subelem)
		{
			// The code is placed into the XPath as it is, so a code containing a quote breaks the
			// expression. Only the first match is returned.
			return (XmlElement)this.SelectSingleNode ("//FileBlock[@Code='" + code + "']/" + subelem);
		}

		/// <summary>
		/// Searches the <see cref="FileBlock"/>-Element specified by its code <param name="code"/> and given pointer <param name="pointer"/> and retrieves the related <see cref="FileBlockElement"/>s and returns an <c>XMLNodeList</c> containing all nodes matching the given <param name="subelem"/> expression.
		/// </summary>
		/// <param name="code">Indicating which <see cref="FileBlock"/> is to seach for.</param>
		/// <param name="subelem">The node below the FileBlock element.</param>
		/// <param name="pointer">Indicating which <see cref="FileBlock"/>'s pointer is to search for.</param>
		internal XmlNodeList FindFileBlocks (string code, string subelem, string pointer)
		{
			return FileBlocks [pointer].SelectNodes (subelem);
		}

		/// <summary>
		/// Searches the FileSection-Element specified by its code <param name="code"/> and retrieves the related <see cref="FileBlockElement"/>s and returns an <c>XMLNodeList</c> containing all nodes matching the given <param name="subelem"/> expression.
		/// </summary>
		/// <param name="code">Indicating which <see cref="FileBlock"/> is to seach for.</param>
		/// <param name="subelem">The node below the FileBlock element.</param>
		internal XmlNodeList FindFileBlocks (string code, string subelem)
		{
			return this.SelectNodes ("//FileBlock[@Code='" + code + "']/" + subelem);
		}

		private Dictionary<string, XmlElement> FileBlocks = new Dictionary<string, System.Xml.XmlElement> ();
	}
}
