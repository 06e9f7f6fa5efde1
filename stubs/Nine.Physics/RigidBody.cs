// Stand-in for the engine runtime's rigid body (assembly Nine.Physics): only the members
// RigidBodyWriter reads, settable so the XML importer can build it.
namespace Nine.Physics
{
    using Microsoft.Xna.Framework;
    using Nine.Physics.Colliders;

    public enum BodyType
    {
        Dynamic,
    }

    public class RigidBody : Nine.Object
    {
        public Collider Collider { get; set; }
        public BodyType BodyType { get; set; }
        public Vector3 Position { get; set; }
        public Quaternion Orientation { get; set; }
        public float Mass { get; set; }
        public Vector3 Velocity { get; set; }
        public Vector3 AngularVelocity { get; set; }
        public float Damping { get; set; }
        public float AngularDamping { get; set; }
    }
}
