namespace XNA.Blend.Parser
{

    using System.Collections.Generic;


    /// <summary>
    /// Value of SDNAStruct element.
    /// </summary>
    internal struct SDNAStruct
    {


        #region Fields

        /// <summary>
        /// Index in the types catalog.
        /// </summary>
        internal int Type;


        /// <summary>
        /// Total length of the structure.
        /// </summary>
        internal int TotalLength;


        /// <summary>
        /// Fields in SDNAField format of the structure.
        /// </summary>
        internal Dictionary<int, SDNAField> Fields;

        #endregion


    }


}
