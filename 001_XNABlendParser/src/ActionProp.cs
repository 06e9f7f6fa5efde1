/*
 * Names the animated transform channels; each attribute gives a component count and the path
 * suffix that ActionPropExtensions matches against a curve's path.
 */
namespace XNA.Blend.Parser
{

    using System;


    /// <summary>
    /// Action properties.
    /// </summary>
    public enum ActionProp
    {
        INITIAL = 0,
        [ActionProp(3, ".location")]
        LOC,
        [ActionProp(3, ".scale")]
        SCALE,
        [ActionProp(3, ".rotation_euler")]
        ROT_EUL,
        [ActionProp(4, ".rotation_quaternion")]
        ROT_QUAT,
        [ActionProp(4, ".rotation_axis_angle")]
        ROT_AXIS,
    }


}
