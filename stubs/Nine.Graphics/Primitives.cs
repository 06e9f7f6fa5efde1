// Stand-in for the engine runtime's primitive shapes (assembly Nine.Graphics): holds only the
// members the content writers read.
namespace Nine.Graphics.Primitives
{
    using Nine.Graphics.Materials;

    public class Primitive : Transformable
    {
        public bool Visible { get; set; }
        public bool CastShadow { get; set; }
        public Material Material { get; set; }
        public Material[] MaterialLevels { get; set; }
        public bool InvertWindingOrder { get; set; }
    }

    public class Box : Primitive { }
    public class Cone : Primitive { public int Tessellation { get; set; } }
    public class Cross : Primitive { public int Tessellation { get; set; } }
    public class Cylinder : Primitive { public int Tessellation { get; set; } }
    public class Sphere : Primitive { public int Tessellation { get; set; } }
    public class Teapot : Primitive { public int Tessellation { get; set; } }
    public class Torus : Primitive { public int Tessellation { get; set; } }

    public class Dome : Primitive
    {
        public int Tessellation { get; set; }
        public float Angle { get; set; }
    }

    public class Plane : Primitive
    {
        public int TessellationX { get; set; }
        public int TessellationZ { get; set; }
    }

    public class DynamicPrimitive : Object
    {
        public bool Visible { get; set; }
        public float DepthBias { get; set; }
        public bool CastShadow { get; set; }
    }
}
