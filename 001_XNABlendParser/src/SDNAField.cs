namespace XNA.Blend.Parser
{


    /// <summary>
    /// Value of the SDNAField element.
    /// </summary>
    internal struct SDNAField
    {


        #region Fields

        /// <summary>
        /// Field type index in SDNATypes catalog.
        /// </summary>
        internal int Type;


        /// <summary>
        /// Field name index in SDNANames catalog.
        /// </summary>
        internal int Name;


        #endregion


    }


}
