namespace XNA.Blend.Parser
{


    /// <summary>
    /// Value of SDNAType element.
    /// </summary>
    internal struct SDNAType
    {


        #region Fileds

        /// <summary>
        /// Type name as given in the catalog, with Length as its size in bytes.
        /// </summary>
        internal string ID;
        internal int Length;


        #endregion


    }


}
