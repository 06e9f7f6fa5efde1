using System.Reflection;
using System;
using System.Xml;

namespace XNA.Blend.Parser
{
    internal static class ActionValExtensions
    {
        internal static ActionVal from(BlendParser parser, XmlElement elmFCurve)
        {
            // INITIAL is returned when no enum member's attribute matches both the property and
            // the array index of the curve.
            var result = ActionVal.INITIAL;
            var prop = ActionPropExtensions.from(parser, elmFCurve);
            // The curve element must have an array_index child holding an integer; otherwise this
            // throws.
            var arrayIndex = int.Parse(elmFCurve["array_index"].InnerText);
            foreach (ActionVal value in Enum.GetValues(typeof(ActionVal)))
            {
                var attr = value.GetAttr();
                if (attr != null && arrayIndex == attr.ArrayIndex && prop == attr.ActionProp)
                {
                    result = value;
                    break;
                }
            }
            return result;
        }

        public static ActionValAttribute GetAttr(this ActionVal THIS)
        {
            // Reads the ActionValAttribute from the enum member by reflection; it returns null for
            // members without one, which the lookup above skips.
            MemberInfo memberInfo = typeof(ActionVal).GetField(Enum.GetName(typeof(ActionVal), THIS));
            ActionValAttribute result = null;
            if (memberInfo != null)
            {
                result = (ActionValAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(ActionValAttribute));
            }
            return result;
        }
    }

    /// <summary>
    /// An attribute for <see cref="ActionVal"/> to indicate the code, the array_index if present and the <see cref="ActionProp"/>.
    /// </summary>
    public class ActionValAttribute : Attribute
    {
        public ActionValAttribute(int code, int arrayindex, ActionProp acprop)
        {
            this.Code = code;
            this.ArrayIndex = arrayindex;
            this.ActionProp = acprop;
        }

        /// <summary>
        /// Gets the code of the value.
        /// </summary>
        /// <value>The code of the value.</value>
        public int Code { get; private set; }

        /// <summary>
        /// Gets the index of the array_index value.
        /// </summary>
        /// <value>The index of the array_index value.</value>
        public int ArrayIndex { get; private set; }

        /// <summary>
        /// Gets the <see cref="ActionProp"/> value.
        /// </summary>
        /// <value>The <see cref="ActionProp"/> value.</value>
        public ActionProp ActionProp { get; private set; }
    }
}
