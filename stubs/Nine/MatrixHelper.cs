// Stand-in for the engine runtime's RotationOrder and MatrixHelper (assembly Nine): only what the
// pipeline's Content classes call from their transform setters, computing the real matrices.
namespace Nine
{
    using System;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// The order in which the rotations about the X, Y and Z axes are applied.
    /// </summary>
    public enum RotationOrder
    {
        XYZ,
        XZY,
        YXZ,
        YZX,
        ZXY,
        ZYX,
    }

    public static class MatrixHelper
    {
        /// <summary>
        /// Rotates about each axis by the angle (in radians) of that component of rotation, the
        /// axes taken in the given order.
        /// </summary>
        public static Matrix CreateRotation(Vector3 rotation, RotationOrder rotationOrder)
        {
            var x = Matrix.CreateRotationX(rotation.X);
            var y = Matrix.CreateRotationY(rotation.Y);
            var z = Matrix.CreateRotationZ(rotation.Z);
            switch (rotationOrder)
            {
                case RotationOrder.XYZ: return x * y * z;
                case RotationOrder.XZY: return x * z * y;
                case RotationOrder.YXZ: return y * x * z;
                case RotationOrder.YZX: return y * z * x;
                case RotationOrder.ZXY: return z * x * y;
                default: return z * y * x;
            }
        }

        /// <summary>
        /// A world matrix at position whose Forward is the given direction; its Up is the one of
        /// the Y and Z axes the direction is not parallel to.
        /// </summary>
        public static Matrix CreateWorld(Vector3 position, Vector3 forward)
        {
            forward.Normalize();
            var up = Math.Abs(Vector3.Dot(forward, Vector3.UnitY)) < 0.999f ? Vector3.UnitY : Vector3.UnitZ;
            return Matrix.CreateWorld(position, forward, up);
        }
    }
}
