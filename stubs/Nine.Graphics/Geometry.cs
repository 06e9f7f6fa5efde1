// Stand-in for the engine runtime's geometry (assembly Nine.Graphics): the serialized properties
// of the pipeline's GeometryContent, same names, types and order, so MonoGame's reflective reader
// reads its .xnb.
namespace Nine.Graphics
{
    using Microsoft.Xna.Framework;

    public class Geometry
    {
        public BoundingBox BoundingBox { get; set; }
        public BoundingSphere BoundingSphere { get; set; }
        public ushort[] Indices { get; set; }
        public Vector3[] Positions { get; set; }
    }
}
