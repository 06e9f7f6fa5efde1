using System;
using System.Xml;


namespace XNA.Blend.Parser
{
	/// <summary>
	/// Indicates the File Header of a <see cref="BlendParser"/>.
	/// </summary>
	internal class FileHeader : FileSection
	{
		/// <summary>
		/// Pointer size, either <c>32bit</c> or <c>64bit</c>.
		/// </summary>
		internal PointerSize PointerSize;

		/// <summary>
		/// The Endianess.
		/// </summary>
		internal Endianess Endianess;

		/// <summary>
		/// The version string e.g. "279"
		/// </summary>
		internal string Version;

		/// <summary>
		/// Read the header of a Blender file using the specified <see cref="BlendReader"/>.
		/// </summary>
		/// <param name="r">The <see cref="BlendReader"/> for reading the <see cref="FileHeader"/>.</param>
		internal override void Read (BlendReader r)
		{
			// The header is 12 bytes: 7 for the magic, 1 for pointer size, 1 for byte order and 3
			// for the version. The pointer size must be read first, since later pointer reads
			// depend on it.
			string magic = r.ReadBlendString (7);
			
			if (magic != "BLENDER") {
				throw new Exception ("Expected identification BLENDER.");
			}

			this.PointerSize = r.ReadPointerSize ();
			this.Endianess = r.ReadEndianess ();
			Version = r.ReadBlendString (3);
		}

		/// <summary>
		/// Transforms the header into the XML data structure.
		/// </summary>
		internal XmlElement Transform2XML (XmlDocument doc, SDNACatalog cat)
		{
			XmlElement elmHDR = doc.CreateElement ("BLENDER");
			elmHDR.SetAttribute ("PointerSize", this.PointerSize.ToString ());
			elmHDR.SetAttribute ("Endianess", this.Endianess.ToString ());
			elmHDR.SetAttribute ("Version", Version);
			return elmHDR;
		}
	}
}
