namespace XNA.Blend.Parser
{


    /// <summary>
    /// Endianess of bytes.
    /// </summary>
    internal enum Endianess
    {

        /// <summary>
        /// Endianness not yet known.
        /// </summary>
        Unknown = 0,


        /// <summary>
        /// Little Endianness.
        /// </summary>
        Little = 1,


        /// <summary>
        /// Big Endianness.
        /// </summary>
        Big = 2,

    }


}
