namespace XNA.Blend.Parser
{


    /// <summary>
    /// Size of a poitner in specific architecture.
    /// </summary>
    internal enum PointerSize : int
    {

        /// <summary>
        /// Pinter size unknown.
        /// </summary>
        Unknown = 0,


        /// <summary>
        /// 32-Bit system.
        /// </summary>
        Bits32 = 4,


        /// <summary>
        /// 64-Bit system.
        /// </summary>
        Bits64 = 8,


    }


}
