// Stand-in for the engine runtime's colliders (assembly Nine.Physics): only the members the
// collider writers read, settable so the XML importer can build them.
namespace Nine.Physics.Colliders
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;

    public class Collider : Transformable
    {
        public float Friction { get; set; }
        public float Restitution { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 Size { get; set; }
    }

    public class CapsuleCollider : Collider
    {
        public float Height { get; set; }
        public float Radius { get; set; }
    }

    public class CompoundCollider : Collider
    {
        public List<Collider> Colliders { get; set; } = new List<Collider>();
    }

    public class ConeCollider : Collider
    {
        public float Height { get; set; }
        public float Radius { get; set; }
    }

    public class CylinderCollider : Collider
    {
        public float Height { get; set; }
        public float Radius { get; set; }
    }

    public class ModelCollider : Collider
    {
        public object Source { get; set; }
        public string CollisionMesh { get; set; }
    }

    public class SphereCollider : Collider
    {
        public float Radius { get; set; }
    }
}
