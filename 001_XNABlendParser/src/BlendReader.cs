using System;
using System.IO;
using System.Text;

namespace XNA.Blend.Parser
{
	/// <summary>
	/// Reader for blender files.
	/// </summary>
	internal class BlendReader : BinaryReader
	{
		/// <summary>
		/// Endianess of the data.
		/// </summary>
		internal Endianess endianess = Endianess.Unknown;

		/// <summary>
		/// Pointer size of the data.
		/// </summary>
		internal PointerSize pointersize = PointerSize.Unknown;

		/// <summary>
		/// Initializes a new instance of the <see cref="XNA.Blend.Parser.BlendReader"/> class.
		/// </summary>
		/// <param name="input">Input stream.</param>
		internal BlendReader (Stream input) : base (input)
		{
		}

		/// <summary>
		/// Reads a PointerSize byte.
		/// </summary>
		internal PointerSize ReadPointerSize ()
		{
			// Any marker byte other than '_' or '-' leaves Unknown, and then ReadBlendPointer
			// returns an empty string without consuming bytes.
			pointersize = PointerSize.Unknown;
			char c = ReadChar ();

			if (c == '_') {
				pointersize = PointerSize.Bits32;
			} else if (c == '-') {
				pointersize = PointerSize.Bits64;
			}

			return pointersize;
		}

		/// <summary>
		/// Reads the Endianess bytes.
		/// </summary>
		internal Endianess ReadEndianess ()
		{
			endianess = Endianess.Unknown;
			char c = ReadChar ();

			if (c == 'v') {
				endianess = Endianess.Little;
			} else if (c == 'V') {
				endianess = Endianess.Big;
			}

			// This is just to indicate that backward transformation currently is always set to little endian encoding.
			// Not sure how blender transforms data when switching from big to little endian architecture.
			if (endianess != Endianess.Little) {
				throw new Exception ("Big Endian currently not supported.");
			}

			return endianess;
		}

		/// <summary>
		/// Transforms the specified bytes into a blender string.
		/// </summary>
		/// <returns>The Blender string.</returns>
		/// <param name="bytes">Byte array to transform.</param>
		internal static string Bytes2String (byte[] bytes)
		{
			string str = Encoding.UTF8.GetString (bytes);

			// Cuts at the first NUL, so a fixed-width field like a 4-byte code "DNA1" padded with
			// zeros yields only the text before the padding.
			int nul = str.IndexOf ('\0');
			if (nul >= 0) {
				if (nul > bytes.Length) {
					nul = bytes.Length;
				}
				str = str.Substring (0, nul);
			}

			return str;
		}

		/// <summary>
		/// Read a blend byte array and transform it to a blender string. Advances the <see cref="Stream"/> by count bytes.
		/// </summary>
		/// <returns>The Blender string.</returns>
		/// <param name="count">Number of bytes to read.</param>
		internal string ReadBlendString (int count)
		{
			// Clamping keeps a fixed-length read from asking for more bytes than remain in the
			// stream.
			byte[] bytes = ReadBytes (ClampToRemaining (count));
			return Bytes2String (bytes);
		}

		/// <summary>
		/// Limits the specified byte count to the bytes left in the <see cref="Stream"/>.
		/// </summary>
		private int ClampToRemaining (int count)
		{
			Stream s = BaseStream;
			if (s.CanSeek) {
				long remaining = s.Length - s.Position;
				if (count > remaining) {
					count = (int)Math.Max (remaining, 0);
				}
			}
			return count;
		}

		/// <summary>
		/// Read a blend byte array and transform it to a blender string. Reads until a null terminating byte. Advances 1 byte past that byte.
		/// </summary>
		/// <returns>The Blender string.</returns>
		internal string ReadBlendString ()
		{
			string str = "";
			// Reads one char at a time until NUL; the NUL is consumed but not kept. A missing
			// terminator reads on to the end of the stream and throws there.
			for (char c = ReadChar (); c != '\0'; c = ReadChar ()) {
				str += c;
			}
			return str;
		}

		/// <summary>
		/// Read a blend pointer.
		/// </summary>
		/// <returns>The Blender pointer.</returns>
		internal string ReadBlendPointer ()
		{
			string pval = "";

			if (pointersize == PointerSize.Bits32) {
				// Pointers are kept as zero-padded hex text, for example 0x0000abcd for a 32-bit
				// file, so the same address always maps to the same key.
				pval = string.Format ("0x{0:x8}", ReadUInt32());
			} else if (pointersize == PointerSize.Bits64) {
				pval = string.Format ("0x{0:x16}", ReadUInt64());
			}

			return pval;
		}

		/// <summary>
		/// Moves the <see cref="Stream"/> past all directly following 0 bytes.
		/// </summary>
		internal void AlignReader ()
		{
			// Skips padding between catalogue sections; it stops at the first non-zero char or at
			// end of stream, where PeekChar returns -1.
			while (PeekChar () == 0) {
				ReadChar ();
			}
		}
	}
}
