/*
 * Lists single components of the ActionProp channels, each tagged with an ActionValAttribute
 * holding a number, a position counted from 0 within its group, and the group itself.
 */
namespace XNA.Blend.Parser
{
    /// <summary>
    /// Actions values.
    /// </summary>
    public enum ActionVal : int
    {
        INITIAL = 0,

        [ActionValAttribute(1, 0, ActionProp.LOC)]
        LOC_X,
        [ActionValAttribute(2, 1, ActionProp.LOC)]
        LOC_Y,
        [ActionValAttribute(3, 2, ActionProp.LOC)]
        LOC_Z,

        [ActionValAttribute(13, 0, ActionProp.SCALE)]
        SCALE_X,
        [ActionValAttribute(14, 1, ActionProp.SCALE)]
        SCALE_Y,
        [ActionValAttribute(15, 2, ActionProp.SCALE)]
        SCALE_Z,

        [ActionValAttribute(16, 0, ActionProp.ROT_EUL)]
        ROT_EUL_X,
        [ActionValAttribute(17, 1, ActionProp.ROT_EUL)]
        ROT_EUL_Y,
        [ActionValAttribute(18, 2, ActionProp.ROT_EUL)]
        ROT_EUL_Z,

        /// <summary>
        /// W sits at position 0 here, the same slot that ActionKeyframe.Matrix reads as the
        /// quaternion's W.
        /// </summary>
        [ActionValAttribute(25, 0, ActionProp.ROT_QUAT)]
        ROT_QUAT_W,
        [ActionValAttribute(26, 1, ActionProp.ROT_QUAT)]
        ROT_QUAT_X,
        [ActionValAttribute(27, 2, ActionProp.ROT_QUAT)]
        ROT_QUAT_Y,
        [ActionValAttribute(28, 3, ActionProp.ROT_QUAT)]
        ROT_QUAT_Z,

        /// <summary>
        /// Every axis-angle entry carries -1 as its first argument, while all other groups use
        /// positive numbers.
        /// </summary>
        [ActionValAttribute(-1, 0, ActionProp.ROT_AXIS)]
        ROT_AXIS_A,
        [ActionValAttribute(-1, 1, ActionProp.ROT_AXIS)]
        ROT_AXIS_X,
        [ActionValAttribute(-1, 2, ActionProp.ROT_AXIS)]
        ROT_AXIS_Y,
        [ActionValAttribute(-1, 3, ActionProp.ROT_AXIS)]
        ROT_AXIS_Z,
    }
}
