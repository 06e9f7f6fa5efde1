using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace XNA.Blend.Parser
{
	internal class FileBlock : FileSection
	{
		/// <summary>
		/// Code for the Type of this block.
		/// </summary>
		internal string Code;

		/// <summary>
		/// Size of the data field in bytes.
		/// </summary>
		internal int DataSize;

		/// <summary>
		/// "Changed" pointer for the Fileblock.
		/// </summary>
		internal string OldPointer;

		/// <summary>
		/// The index of the Type in SDNAType.
		/// </summary>
		internal int DataBlockType;

		/// <summary>
		/// Indicates the total count of Datablocks.
		/// </summary>
		internal int DataBlockCount;

		/// <summary>
		/// Data of the Fileblock.
		/// </summary>
		internal byte[] Data;

		#region Methods

		/// <summary>
		/// Reads the <see cref="FileBlock"/>.
		/// </summary>
		/// <param name="r">The <see cref="BlendReader"/> for reading the <see cref="FileBlock"/>.</param>
		internal override void Read (BlendReader r)
		{
			// The header fields are read in file order; OldPointer's width depends on the reader's
			// pointer size, so the header must be read before any block.
			Code = r.ReadBlendString (4);
			DataSize = r.ReadInt32 ();
			OldPointer = r.ReadBlendPointer ();
			DataBlockType = r.ReadInt32 ();
			DataBlockCount = r.ReadInt32 ();
			// A declared size larger than what is left in the stream is cut down to the remaining
			// bytes, so a truncated file yields a short Data array instead of an exception.
			int count = DataSize;
			Stream s = r.BaseStream;
			if (s.CanSeek) {
				long remaining = s.Length - s.Position;
				if (count > remaining) {
					count = (int)Math.Max (remaining, 0);
				}
			}
			Data = r.ReadBytes (count);
		}

		/// <summary>
		/// Parses the data of the <see cref="FileBlock"/>.
		/// </summary>
		internal void ParseData ()
		{
			// Only the DNA1 block holds the structure catalogue; it must be parsed before any
			// other block, since every other block needs the catalogue to decode its fields.
			if (Code == "DNA1") {
				SDNACatalog br = new SDNACatalog ();
				br.Read (GetDataReader(), this, null);
				DataBlocks.Add (br);
			} else {
				throw new Exception ("Invalid usage!");
			}
		}

		/// <summary>
		/// Parses the data of the <see cref="FileBlock"/>.
		/// </summary>
		internal void ParseData (SDNACatalog cat)
		{
			BlendReader r = GetDataReader ();

			// Reads DataBlockCount consecutive structs of the block's type from the same reader,
			// so each one starts where the previous one ended.
			for (int i = 0; i < DataBlockCount; i++) {
				DataBlock br = new DataBlock ();
				br.Read (r, this, cat);
				DataBlocks.Add (br);
			}
		}
		#endregion Methods

		#region Helper methods

		/// <summary>
		/// Transforms the <see cref="FileBlock"/> into the XML data structure.
		/// </summary>
		internal XmlElement Transform2XML (XmlDocument doc, SDNACatalog cat)
		{
			XmlElement elmDB = doc.CreateElement ("FileBlock");

			elmDB.SetAttribute ("Code", Code);
			elmDB.SetAttribute ("DataSize", DataSize.ToString ());
			// OldPointer is the key BlendDocument uses to index this block, so the string format
			// written here must match the one used for pointer lookups.
			elmDB.SetAttribute ("OldPointer", OldPointer.ToString ());
			elmDB.SetAttribute ("DataBlockType", DataBlockType.ToString ());
			elmDB.SetAttribute ("DataBlockCount", DataBlockCount.ToString ());

			foreach (DataBlock db in DataBlocks) {
				XmlElement elmStruct = db.Transform2XML (doc, this, cat);
				elmDB.AppendChild (elmStruct);
			}

			return elmDB;
		}
		#endregion Helper methods

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this <see cref="XNA.Blend.Parser.FileBlock"/> is the last block.
		/// </summary>
		internal bool IsLast
		{
			get
			{
				return Code == "ENDB";
			}
		}

		/// <summary>
		/// List of all datablocks.
		/// </summary>
		internal List<DataBlock> DataBlocks = new List<DataBlock> ();
		#endregion Properties

		#region Helper methods

		/// <summary>
		/// Returns a new <see cref="BlendReader"/> for the data of the <see cref="FileBlock"/>.
		/// </summary>
		protected BlendReader GetDataReader ()
		{
			// Each call gives a fresh reader over Data, and it inherits the header's pointer size
			// and byte order because the block bytes carry no header of their own.
			BlendReader r = new BlendReader (new MemoryStream (Data));
			r.pointersize = this.FileHeader.PointerSize;
			r.endianess = this.FileHeader.Endianess;
			return r;
		}
		#endregion Helper methods
	}
}
