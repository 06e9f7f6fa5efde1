namespace XNA.Blend.Parser
{

    using System;
    using System.Reflection;


    /// <summary>
    /// Extension for enum ActionProp.
    /// </summary>
    internal static class ActionPropExtensions
    {

        #region Static Methods

        /// <summary>
        /// Get enum value by BlenderPropertiesNode
        /// </summary>
        internal static ActionProp @from(
            BlendParser parser, System.Xml.XmlElement elmFCurve)
        {
            // Initialize out parameter.
            var prop = ActionProp.INITIAL;

            // Find the bPath node.
            var bPath = parser.FindFileBlock(
                "DATA", "Link", elmFCurve["rna_path"].InnerText)
                .InnerText;

            // Find the enum name by tag.
            foreach (ActionProp item in Enum.GetValues(typeof(ActionProp)))
            {
                // Get custom attribute for the enum value.
                var attr = GetAttr(item);

                // Find the value name.
                if (attr != null &&
                    bPath.EndsWith(attr.Suffix))
                {
                    // The first enum value whose suffix ends the path wins, so the order of
                    // ActionProp decides ties; with no match the result stays INITIAL.
                    prop = item;
                    break;
                }
                
            }



            // Return the enum value.
            return prop;
        }


        /// <summary>
        /// Get a custom attribute for an enum value.
        /// </summary>
        internal static ActionPropAttribute GetAttr(
            this ActionProp THIS)
        {
            // Enum.GetName gives null for a value with no name, so GetField can find nothing and
            // the result stays null.
            var memInfo = typeof(ActionProp)
                .GetField(Enum.GetName(
                    typeof(ActionProp), THIS));

            // Null is the result for any value without the attribute, such as INITIAL; callers
            // must check for it.
            ActionPropAttribute result = null;

            if (memInfo != null)
            {
                result = (ActionPropAttribute)Attribute
                    .GetCustomAttribute(
                        memInfo, typeof(ActionPropAttribute));
            }

            return result;
        }

        #endregion


    }

}
