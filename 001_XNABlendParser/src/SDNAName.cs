/*
 * Holds a field name as stored, its simplified form, and the pointer, array and function flags
 * taken from it.
 */
namespace XNA.Blend.Parser
{


    /// <summary>
    /// SDNAName element's value.
    /// </summary>
    internal struct SDNAName
    {

        #region Fields

        internal string Name;

        internal string SimpleName;

        internal bool IsPointer;

        internal bool IsArray;

        internal bool IsFunction;

        internal string ArrayIndexes;

        #endregion


    }


}
