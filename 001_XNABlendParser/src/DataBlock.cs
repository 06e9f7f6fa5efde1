/*
 * Decodes the raw bytes of one Blender file block into typed field values, guided by an SDNA
 * catalog, and renders them as XML. Read keeps the reader, owning block and catalog in fields for
 * the helper methods, then walks the struct's fields in catalog order. For each field,
 * PrepareFieldValue derives its metadata, and ReadArray and ReadValue pass the reading on to
 * ReadSimpleValue or, for nested structs, to ReadComplexValue, which recurses into a StructValue.
 * Blocks whose type index is 0 are read as an array of pointers or left for Transform2XML to show
 * as text. Transform2XML and GetFieldXML later walk the stored values, and GetArrayXML flattens
 * nested lists into text and Entry elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Security;

namespace XNA.Blend.Parser
{
	/// <summary>
	/// Holds the decoded fields of one struct, keyed by each field's read position from 0 upward.
	/// </summary>
	internal class StructValue
	{
		internal Dictionary<int, SDNAFieldValue> FieldValues = new Dictionary<int, SDNAFieldValue> ();
	}

	/// <summary>
	/// Data block.
	/// </summary>
	internal class DataBlock : StructValue
	{
		#region Methods

		/// <summary>
		/// Reads the field values of the data block.
		/// </summary>
		/// <param name="r">The <see cref="BlendReader"/> for reading the data.</param>
		/// <param name="fb">The owning File Block.</param>
		/// <param name="cat">The Structure DNA Catalog.</param>
		internal virtual void Read (BlendReader r, FileBlock fb, SDNACatalog cat)
		{
			// The helper methods read these three fields, so they must be set before any field is
			// decoded.
			reader = r;
			fileblock = fb;
			catalog = cat;

			// This lookup runs before the type check, so the catalog must hold a struct at index 0
			// even for blocks of type 0. DataBlockType indexes Structs by position in the STRC
			// section, not by type index.
			SDNAStruct strct = cat.Structs [fb.DataBlockType];

			if (fb.DataBlockType != 0) {

				// Reading a struct
				if (fb.DataSize >= strct.TotalLength) {					

					// Fields are read only when the block holds at least one full struct;
					// otherwise no bytes are consumed and the block has no field values.
					// FileBlock.ParseData passes one reader to all DataBlockCount instances, so
					// each instance starts where the previous one stopped.
					foreach (SDNAField field in strct.Fields.Values) {

						SDNAFieldValue fv = PrepareFieldValue (field);

						if (fv.IsArray) {
							// ArrayIndexes holds one comma-separated entry per dimension, for
							// example "4,4" for a 4x4 matrix.
							string[] indexes = fv.ArrayIndexes.Split (new char[] {
								','
							});
							fv.Value = ReadArray (fv, indexes);
						} else {
							fv.Value = ReadValue (fv);
						}

						FieldValues.Add (FieldValues.Count, fv);
					}

				}

			} else {

				// DNA1 section not having DataBlocks, just a total Length. One pointer, or several
				// (a material array, say), unless the block reads as a string (an RNA path, say):
				// printable text and nothing but NUL padding after it.
				string text = BlendReader.Bytes2String (fb.Data);
				// Example: bytes "ab\0\0" give text "ab", which is all printable, and the last
				// non-zero byte is at index 1 < 2, so the block counts as a string. Pointer bytes
				// pass this test only if everything before the first NUL is printable and
				// everything after it is zero.
				bool isString = text.Length > 0 && text.All (c => c >= ' ' && c <= '~') && Array.FindLastIndex (fb.Data, b => b != 0) < text.Length;
				// The numeric value of pointersize serves as the byte count. With 8-byte pointers,
				// a 24-byte block that is not a string is read as 3 pointers, while a 12-byte
				// block is not read and keeps no field values.
				if (fb.DataSize == (int)reader.pointersize || (fb.DataSize > (int)reader.pointersize && fb.DataSize % (int)reader.pointersize == 0 && !isString)) {

					// The indexes "n, 1" make a two-dimensional array, so each of the n entries is
					// a one-element list holding a pointer string; int.Parse accepts the space
					// before the 1.
					SDNAFieldValue fv = new SDNAFieldValue () {
						Name = "Pointer",
						Type = "Pointer",
						IsPointer = true,
						IsFunction = false,
						IsComplex = false,
						IsArray = true,
						ArrayDimensions = 2,
						ArrayIndexes = (fb.DataSize / (int)reader.pointersize).ToString () + ", 1",
						FullName = "Pointer",
						FieldLength = (int)reader.pointersize,
						TypeLength = (int)reader.pointersize,
					};
					fv.Value = ReadArray (fv, fv.ArrayIndexes.Split (new char[] {
						','
					}));
					FieldValues.Add (0, fv);

				}
			}

			// Cleared so the block keeps no reference to the reader, owning block or catalog after
			// reading; helper methods called outside Read would find them null.
			reader = null;
			fileblock = null;
			catalog = null;
		}

		SDNAFieldValue PrepareFieldValue (SDNAField field)
		{
			SDNAFieldValue fv = new SDNAFieldValue ();

			SDNAName n = catalog.Names [field.Name];
			SDNAType t = catalog.Types [field.Type];

			// Setting DataBlocks FieldValue info
			fv.Name = n.SimpleName;
			fv.FullName = n.Name;
			fv.IsArray = n.IsArray;
			fv.ArrayIndexes = n.ArrayIndexes;
			if (fv.IsArray) {
				string[] indexes = fv.ArrayIndexes.Split (new char[] {
					','
				});
				fv.ArrayDimensions = indexes.Length;
			}
			fv.IsFunction = n.IsFunction;
			fv.IsPointer = n.IsPointer;

			fv.IsComplex = false;
			// Types at index LastSimpleType (the "void" type) or below are simple. Any other
			// non-pointer type is a nested struct, whose type index is kept in ComplexType for the
			// TypeStructs lookup.
			if (!(fv.IsPointer || field.Type <= catalog.LastSimpleType)) {
				fv.IsComplex = true;
			}

			if (fv.IsComplex) {
				fv.ComplexType = field.Type;
			}

			fv.Type = t.ID;
			fv.TypeLength = t.Length;
			// This reads the header through fileblock, so it only works while Read is running.
			fv.FieldLength = fv.IsPointer ? (int)this.fileblock.FileHeader.PointerSize : t.Length;

			return fv;
		}

		object ReadValue (SDNAFieldValue fv)
		{
			object val = null;
			if (fv.IsComplex) {
				val = ReadComplexValue (fv);
			} else {
				val = ReadSimpleValue (fv);
			}
			return val;
		}

		/// <summary>
		/// Recursively peels off the first dimension: indexes ["2","3"] yield a list of 2 lists
		/// with 3 values each.
		/// </summary>
		object ReadArray (SDNAFieldValue fv, string[] indexes)
		{
			object o = null;

			if (indexes.Length == 1) {	// One dimensional array
				// A one-dimensional char array is read as a single string. All count bytes are
				// consumed, up to the end of the stream, but text after the first NUL is dropped.
				// For name[2][32] this branch runs once per inner array, giving a list of 2
				// strings.
				if (fv.Type == "char") {
					o = reader.ReadBlendString (int.Parse (indexes [0]));
				} else {
					int sz = int.Parse (indexes [0]);
					List<object> vals = new List<object> ();
					for (int i = 0; i < sz; i++) {
						vals.Add (ReadValue (fv));
					}
					o = vals;
				}
			} else {	// Multidimensional array
				int sz = int.Parse (indexes [0]);
				List<object> vals = new List<object> ();
				string[] newIndexes = new string[indexes.Length - 1];
				for (int i = 1; i < indexes.Length; i++) {
					newIndexes [i - 1] = indexes [i];
				}
				for (int i = 0; i < sz; i++) {
					vals.Add (ReadArray (fv, newIndexes));
				}
				o = vals;
			}

			return o;
		}

		/// <summary>
		/// Reads the struct whose type index is in ComplexType field by field, through the same
		/// path as Read, so nesting can go to any depth.
		/// </summary>
		object ReadComplexValue (SDNAFieldValue parent)
		{
			StructValue sval = new StructValue ();
			foreach (SDNAField field in catalog.TypeStructs[parent.ComplexType].Fields.Values) {

				SDNAFieldValue fv = PrepareFieldValue (field);

				if (fv.IsArray) {
					string[] indexes = fv.ArrayIndexes.Split (new char[] {
						','
					});
					fv.Value = ReadArray (fv, indexes);
				} else {
					fv.Value = ReadValue (fv);
				}

				sval.FieldValues.Add (sval.FieldValues.Count, fv);
			}
			return sval;
		}

		object ReadSimpleValue (SDNAFieldValue fv)
		{
			object val = null;

			// The pointer test comes first, so a pointer of any type reads as a hex string of the
			// header's pointer width. A name like (*func)() contains '*', so it is handled here
			// too.
			if (fv.IsPointer) {
				val = reader.ReadBlendPointer ();
			} else if (fv.Type == "char") {	// 8-bit char
				val = (char)reader.ReadByte ();
			} else if (fv.Type == "uchar") {	// 8-bit unsigned char
				val = (char)reader.ReadByte ();
			} else if (fv.Type == "short") {	// 16-bit integer
				val = reader.ReadInt16 ();
			} else if (fv.Type == "ushort") {	// 16-bit unsigned integer
				val = reader.ReadInt16 ();
			} else if (fv.Type == "int") {	// 32-bit integer
				val = reader.ReadInt32 ();
			} else if (fv.Type == "long") {	// 64-bit integer
				val = reader.ReadInt64 ();
			} else if (fv.Type == "ulong") {	// 64-bit unsigned integer
				val = reader.ReadInt64 ();
			} else if (fv.Type == "float") {	// 32-bit floating point
				val = reader.ReadSingle ();
			} else if (fv.Type == "double") {	// 64-bit floating point
				val = reader.ReadDouble ();
			} else if (fv.Type == "int64_t") {	// 64-bit integer
				val = reader.ReadInt64 ();
			} else if (fv.Type == "uint64_t") {	// 64-bit unsigned integer
				val = reader.ReadInt64 ();
			} else if (fv.Type == "void") {	// func ptr
				// A plain void field consumes no bytes.
				val = null;
			} else {
				// Any other type name stops the whole parse with an exception.
				throw new Exception ("Unexpected SimpleValue!");
			}

			return val;
		}
		#endregion Methods

		#region Helper methods

		/// <summary>
		/// Transform the specified doc, fb and cat.
		/// </summary>
		/// <param name="doc">Document.</param>
		/// <param name="fb">File Block.</param>
		/// <param name="cat">Catalog.</param>
		internal System.Xml.XmlElement Transform2XML (XmlDocument doc, FileBlock fb, SDNACatalog cat)
		{
			// This runs after Read, so it works from the stored FieldValues and the catalog passed
			// in, not from the cleared fields.
			SDNAStruct str = cat.Structs [fb.DataBlockType];
			SDNAType typ = cat.Types [str.Type];

			XmlElement elmStruct = doc.CreateElement (typ.ID);
			elmStruct.SetAttribute ("Type", str.Type.ToString ());
			elmStruct.SetAttribute ("TotalLength", str.TotalLength.ToString ());

			if (fb.DataBlockType != 0) {

				// Reading a struct

				if (fb.DataSize > str.TotalLength * fb.DataBlockCount) {
					// A size mismatch between the block and DataBlockCount whole structs is marked
					// with an XML comment in the output rather than raised.
					elmStruct.AppendChild (doc.CreateComment ("TODO: Fileblock > Total Field Lenght"));
				} else if (fb.DataSize < str.TotalLength * fb.DataBlockCount) {
					elmStruct.AppendChild (doc.CreateComment ("TODO: Fileblock < Total Field Lenght"));
				}

			} else {

				// DNA1 Section not having any fieldvalues, but having a string as content
				if (FieldValues.Count == 0) {
					// Only blocks of type 0 that were not read as pointers get their content as
					// text, cut at the first NUL.
					elmStruct.InnerText = BlendReader.Bytes2String (fb.Data);
				}
			}

			foreach (SDNAFieldValue fv in FieldValues.Values) {
				elmStruct.AppendChild (GetFieldXML (doc, fv));
			}

			return elmStruct;
		}

		/// <summary>
		/// Gets the field XML of a field value.
		/// </summary>
		/// <returns>The field XML.</returns>
		/// <param name="fv">Field Value.</param>
		XmlElement GetFieldXML (XmlDocument doc, SDNAFieldValue fv)
		{
			XmlElement elmFV = doc.CreateElement (fv.Name);
			elmFV.SetAttribute ("FieldLength", fv.FieldLength.ToString ());
			elmFV.SetAttribute ("Type", fv.Type);
			elmFV.SetAttribute ("TypeLength", fv.TypeLength.ToString ());
			elmFV.SetAttribute ("FullName", fv.FullName);
			elmFV.SetAttribute ("IsPointer", fv.IsPointer.ToString ());
			elmFV.SetAttribute ("IsArray", fv.IsArray.ToString ());
			if (fv.IsArray) {
				elmFV.SetAttribute ("ArrayIndexes", fv.ArrayIndexes);
			}
			elmFV.SetAttribute ("IsFunction", fv.IsFunction.ToString ());
			elmFV.SetAttribute ("IsComplex", fv.IsComplex.ToString ());
			if (fv.IsComplex) {
				elmFV.SetAttribute ("ComplexType", fv.ComplexType.ToString ());
			}

			if (fv.Value != null) {
				// The string check must come before IEnumerable: a string is enumerable and would
				// otherwise be split into comma-separated characters.
				if (fv.Value is string) {
					elmFV.InnerText = fv.Value.ToString ();
				} else if (fv.Value is IEnumerable) {
					if (fv.IsArray) {
						elmFV.InnerXml = GetArrayXML (fv.Value, fv.ArrayDimensions);
					} else {
						elmFV.InnerXml = GetArrayXML (fv.Value, 1);
					}
				} else if (fv.IsComplex) {
					// StructValue is not enumerable, so nested structs reach this branch and
					// recurse field by field.
					StructValue sval = (StructValue)fv.Value;
					foreach (SDNAFieldValue nfv in sval.FieldValues.Values) {
						elmFV.AppendChild (GetFieldXML (doc, nfv));
					}
				} else if (fv.Value is float) {
					// The invariant culture keeps a period as the decimal separator whatever the
					// machine's locale, so 1.5 never becomes 1,5.
					elmFV.InnerText = ((float)fv.Value).ToString (CultureInfo.InvariantCulture);
				} else if (fv.Value is double) {
					elmFV.InnerText = ((double)fv.Value).ToString (CultureInfo.InvariantCulture);
				} else {
					elmFV.InnerText = fv.Value.ToString ();
				}
			}
			return elmFV;
		}

		/// <summary>
		/// Gets the array XML.
		/// </summary>
		/// <returns>The array XML.</returns>
		/// <param name="value">Value.</param>
		/// <param name="dimensions">Dimensions.</param>
		string GetArrayXML (object value, int dimensions)
		{
			// One dimension gives comma-separated text, for example floats 1.5 and 2 give "1.5,
			// 2". Higher dimensions wrap each inner list in an Entry element that carries its
			// position.
			string s = "";
			IEnumerator e;

			if (dimensions == 1) {
				e = ((IEnumerable)value).GetEnumerator ();
				e.Reset ();
				if (e.MoveNext ()) {
					bool isFirst = true;
					do {
						if (isFirst) {
							isFirst = false;
						} else {
							s += ", ";
						}
						if (e.Current is float) {
							s += ((float)e.Current).ToString (CultureInfo.InvariantCulture);
						} else if (e.Current is double) {
							s += ((double)e.Current).ToString (CultureInfo.InvariantCulture);
						} else {
							// Escaped, since the text goes into InnerXml: a char array may hold & or <.
							s += SecurityElement.Escape (e.Current.ToString ());
						}
					} while (e.MoveNext ());
				}
			} else {
				e = ((IEnumerable)value).GetEnumerator ();
				e.Reset ();
				int i = 0;
				while (e.MoveNext ()) {
					// Items that are not enumerable emit nothing but still advance the index. A
					// string counts as enumerable, so each entry of a char[2][32] field is
					// rendered as its characters joined by ", ".
					if (e.Current is IEnumerable) {
						s += "<Entry Index=\"" + i + "\" >";
						s += GetArrayXML (e.Current, dimensions - 1);
						s += "</Entry>";
					}
					++i;
				}
			}

			return s;
		}
		#endregion Helper methods

		/// <summary>
		/// These three fields hold values only while Read runs.
		/// </summary>
		private BlendReader reader = null;

		private FileBlock fileblock = null;

		private SDNACatalog catalog = null;
	}
}
