namespace XNA.Blend.Parser
{

    using System;


    /// <summary>
    /// Custom attribute of action property.
    /// </summary>
    public class ActionPropAttribute : Attribute
    {

        #region Fields

        /// <summary>
        /// Number of float components the property holds, for example 3 for location and 4 for a
        /// quaternion.
        /// </summary>
        int size;

        /// <summary>
        /// Matched against the end of an animation path, so it starts with a dot to match a whole
        /// path segment.
        /// </summary>
        string suffix;

        #endregion

        #region Constructor

        /// <summary>
        /// Create a new instance of the ActionPropAttribute class.
        /// </summary>
        public ActionPropAttribute(int size, string suffix)
        {

            Size = size;
            Suffix = suffix;

        }


        #endregion

        #region Properties

        /// <summary>
        /// Number of propeties this follows.
        /// </summary>
        public int Size
        {
            get { return size; }
            private set { size = value; }
        }


        /// <summary>
        /// Display name.
        /// </summary>
        public string Suffix
        {
            get { return suffix; }
            private set { suffix = value; }
        }

        #endregion


    }


}
