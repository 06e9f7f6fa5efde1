/*
 * Parses the SDNA block of a Blender file into the lookup tables that DataBlock uses to decode
 * every other block. Read expects the NAME, TYPE, TLEN and STRC sections in that order, each
 * opened by a 4-character tag, and throws on any other tag. Before each of the last three tags it
 * skips zero padding. Names are split into a bare name plus pointer, array and function flags,
 * types take their byte lengths from TLEN, and each struct's fields are summed into TotalLength.
 */
using System;
using System.Collections.Generic;

namespace XNA.Blend.Parser
{
	/// <summary>
	/// Structure DNA Catalog parser.
	/// </summary>
	internal class SDNACatalog : DataBlock
	{

		/// <summary>
		/// Index of the "void" type; PrepareFieldValue treats types at this index or below as
		/// simple.
		/// </summary>
		internal int LastSimpleType = 0;

		internal Dictionary<int, SDNAName> Names = new Dictionary<int, SDNAName> ();

		internal Dictionary<int, SDNAType> Types = new Dictionary<int, SDNAType> ();

		/// <summary>
		/// Keyed by position in STRC, which matches a block's DataBlockType.
		/// </summary>
		internal Dictionary<int, SDNAStruct> Structs = new Dictionary<int, SDNAStruct> ();

		/// <summary>
		/// Keyed by the struct's type index and used for nested fields; a repeated type index makes
		/// Add throw.
		/// </summary>
		internal Dictionary<int, SDNAStruct> TypeStructs = new Dictionary<int, SDNAStruct> ();

		/// <summary>
		/// The pointer size comes from the reader, which FileBlock.GetDataReader sets from the file
		/// header.
		/// </summary>
		internal override void Read (BlendReader r, FileBlock fb = null, SDNACatalog cat = null)
		{
			string chunk;
			int chunkSize = 0;

			// First value must be "SDNA"
			chunk = r.ReadBlendString (4);
			if (chunk != "SDNA") {
				throw new Exception ("Expected identification SDNA.");
			}

			// Second value must be "NAME" and a count
			chunk = r.ReadBlendString (4);
			if (chunk != "NAME") {
				throw new Exception ("Expected section NAME.");
			}

			chunkSize = r.ReadInt32 ();
			for (int i = 0; i < chunkSize; i++) {
				SDNAName n = new SDNAName ();
				// Example: "*next" becomes pointer "next"; "mat[4][4]" becomes "mat" with indexes
				// "4,4"; "(*func)()" loses the '*' and then the parentheses, giving "func" flagged
				// as both pointer and function.
				n.Name = r.ReadBlendString ();
				n.SimpleName = n.Name;

				if (n.SimpleName.Contains ("*")) {
					n.SimpleName = n.SimpleName.Replace ("*", "");
					n.IsPointer = true;
				} else {
					n.IsPointer = false;
				}

				int indx = n.SimpleName.IndexOf ("[");
				if (indx >= 0) {
					string arrayIndexes = n.SimpleName.Substring (indx, n.SimpleName.Length - indx);
					n.SimpleName = n.SimpleName.Remove (indx);

					n.ArrayIndexes = arrayIndexes.Replace ("][", ",").Replace ("[", "").Replace ("]", "");
					n.IsArray = true;
				} else {
					n.IsArray = false;
				}

				if (n.SimpleName.Contains ("(")) {
					n.SimpleName = n.SimpleName.Replace ("(", "").Replace (")", "");
					n.IsFunction = true;
				} else {
					n.IsFunction = false;
				}

				Names.Add (i, n);
			}
			
			r.AlignReader ();
			chunk = r.ReadBlendString (4);
			if (chunk != "TYPE") {
				throw new Exception ("Expected section TYPE.");
			}
			chunkSize = r.ReadInt32 ();

			for (int i = 0; i < chunkSize; i++) {
				SDNAType t = new SDNAType ();
				t.ID = r.ReadBlendString ();
				if (t.ID == "void") {
					// If "void" appears more than once, the last index wins.
					LastSimpleType = i;
				}
				Types.Add (i, t);
			}
			
			r.AlignReader ();
			chunk = r.ReadBlendString (4);
			if (chunk != "TLEN") {
				throw new Exception ("Expected section TLEN.");
			}

			// TLEN has no count of its own; it holds one 16-bit length per type, so the TYPE count
			// is reused.
			for (int i = 0; i < chunkSize; i++) {
				SDNAType t = Types [i];
				t.Length = r.ReadInt16 ();
				Types [i] = t;
			}
			
			r.AlignReader ();
			chunk = r.ReadBlendString (4);
			if (chunk != "STRC") {
				throw new Exception ("Expected section STRC.");
			}
			chunkSize = r.ReadInt32 ();
			for (int i = 0; i < chunkSize; i++) {
				int totalLen = 0;
				SDNAStruct s = new SDNAStruct ();
				s.Type = r.ReadInt16 ();
				s.Fields = new Dictionary<int, SDNAField> ();
				short shlen = r.ReadInt16 ();
				for (int j = 0; j < shlen; j++) {
					SDNAField sf = new SDNAField ();
					sf.Type = r.ReadInt16 ();
					sf.Name = r.ReadInt16 ();
					// An array adds its element length (the pointer size for a pointer array)
					// times every dimension, for example a 4-byte type with "2,3" adds 24.
					if (Names [sf.Name].IsPointer && !Names [sf.Name].IsArray) {
						// A plain pointer adds the pointer width whatever its type, for example 8
						// with 64-bit pointers.
						totalLen += (int)r.pointersize;
					} else if (Names [sf.Name].IsArray) {
						string[] arrayIndexes = Names [sf.Name].ArrayIndexes.Split (new char[] {
							','
						});
						int arrayLen = Names [sf.Name].IsPointer ? (int)r.pointersize : Types [sf.Type].Length;
						foreach (string arrayIndex in arrayIndexes) {
							arrayLen *= int.Parse (arrayIndex);
						}
						totalLen += arrayLen;
					} else {
						totalLen += Types [sf.Type].Length;
					}

					s.Fields.Add (j, sf);
				}
				s.TotalLength = totalLen;
				Structs.Add (i, s);
				
				TypeStructs.Add (s.Type, s);
			}
		}
	}
}
