namespace XNA.Blend.Parser
{
    /// <summary>
    /// The object type codes of the .blend format (Object.type).
    /// </summary>
    internal enum SBlObTypes
    {
        OB_EMPTY = 0,
        OB_MESH = 1,
        OB_CURVE = 2,
        OB_SURF = 3,
        OB_FONT = 4,
        OB_MBALL = 5,
        OB_LAMP = 10,
        OB_CAMERA = 11,
        OB_LATTICE = 22,
        OB_ARMATURE = 25,
    }
}
