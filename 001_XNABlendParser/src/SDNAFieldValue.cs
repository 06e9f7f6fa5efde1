/*
 * Bundles one struct field's resolved name, type, sizes and pointer, array and function flags with
 * the value read for it.
 */
namespace XNA.Blend.Parser
{


    /// <summary>
    /// A resolved SDNAField element.
    /// </summary>
    internal struct SDNAFieldValue
    {

        #region Fields

        internal string Name;

        internal string Type;

        internal int TypeLength;

        internal int FieldLength;

        internal string FullName;

        internal bool IsPointer;

        internal bool IsArray;

        internal bool IsFunction;

        internal bool IsComplex;

        internal int ComplexType;

        internal string ArrayIndexes;

        internal int ArrayDimensions;

        /// <summary>
        /// The value is held as an untyped object, so users must cast it to the matching type.
        /// </summary>
        internal object Value;


        #endregion

    }


}
