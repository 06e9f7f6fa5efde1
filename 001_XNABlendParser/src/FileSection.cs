namespace XNA.Blend.Parser
{
	/// <summary>
	/// File Section.
	/// </summary>
	/// <remarks>Each file is subdivide into multiple sections.</remarks>
	internal class FileSection
	{
		/// <summary>
		/// Reference to the File Header.
		/// </summary>
		internal FileHeader FileHeader;

		/// <summary>
		/// Reads the <see cref="FileSection"/> using the specified <see cref="BlendReader"/>.
		/// </summary>
		/// <param name="r">The <see cref="BlendReader"/> for reading the <see cref="FileSection"/>.</param>
		internal virtual void Read (BlendReader r)
		{
		}
	}
}
