// Stand-in for the engine runtime's model types and model viewer camera (assembly Nine.Graphics):
// holds only the members the content writers read.
namespace Nine.Graphics
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics.Materials;

    public class Model : Transformable
    {
        public List<ModelMesh> Meshes { get; set; } = new List<ModelMesh>();
        public Microsoft.Xna.Framework.Graphics.Model Source { get; set; }
        public Material Material { get; set; }
        public Material[] MaterialLevels { get; set; }
        public bool Visible { get; set; }
        public bool AnimationCullingEnabled { get; set; }
        public bool UseModelTextures { get; set; }
        public bool CastShadow { get; set; }
        public bool? OrientedBoundingBox { get; set; }
        public ModelSkeleton SharedSkeleton { get; set; }
        public List<ModelAttachment> Attachments { get; set; } = new List<ModelAttachment>();
    }

    public class ModelMesh : Object
    {
        public bool Visible { get; set; }
        public Material Material { get; set; }
        public Material[] MaterialLevels { get; set; }
        public bool? UseModelTextures { get; set; }
    }

    public class ModelAttachment
    {
        public Transformable Transformable { get; set; }
        public string Bone { get; set; }
        public Matrix? Transform { get; set; }
        public bool UseBoneScale { get; set; }
        public bool ShareSkeleton { get; set; }
    }

    public class ModelCollision
    {
        public Octree<bool> CollisionTree { get; set; }
    }

    public class ModelTag
    {
        public ModelSkeletonData Skeleton { get; set; }
        public ModelCollision Collision { get; set; }
        public Dictionary<string, object> Animations { get; set; }
    }

    public class ModelSkeletonData
    {
        public List<Matrix> InverseAbsoluteBindPose { get; set; }
        public int SkeletonRoot { get; set; }
    }

    public class ModelMeshPartTag
    {
        public BoundingBox BoundingBox { get; set; }
        public Dictionary<TextureUsage, Texture> Textures { get; set; }
    }

    public class InstancedModel : Transformable
    {
        public Matrix[] instanceTransforms;
        public bool Visible { get; set; }
        public bool CastShadow { get; set; }
        public float? ViewDistance { get; set; }
        public Model Template { get; set; }
        public Vector3 BoundingBoxPadding { get; set; }
    }

    public enum MouseButtons { Left, Right, Middle }

    public class ModelViewerCamera : Transformable
    {
        public float Radius { get; set; }
        public float MinRadius { get; set; }
        public float MaxRadius { get; set; }
        public float WheelSpeed { get; set; }
        public Vector3 Center { get; set; }
        public bool MouseWheelEnabled { get; set; }
        public MouseButtons RotateButton { get; set; }
        public float NearPlane { get; set; }
        public float FarPlane { get; set; }
        public float FieldOfView { get; set; }
    }
}
