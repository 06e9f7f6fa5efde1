// Stand-in for the engine runtime's model skeleton (assembly Nine.Graphics): only what 003 uses.
// Bone transforms come from the model's bones; skin transforms are each bone's inverse bind pose
// (taken when the skeleton is made) times its current absolute transform.
namespace Nine.Graphics
{
    using Microsoft.Xna.Framework;

    public class ModelSkeleton
    {
        private Matrix[] inverseBindPose;

        internal Microsoft.Xna.Framework.Graphics.Model Model { get; private set; }

        public ModelSkeleton(Microsoft.Xna.Framework.Graphics.Model model)
        {
            Model = model;
            inverseBindPose = GetAbsoluteBoneTransforms();
            for (int i = 0; i < inverseBindPose.Length; i++)
                inverseBindPose[i] = Matrix.Invert(inverseBindPose[i]);
        }

        internal Matrix[] GetAbsoluteBoneTransforms()
        {
            var transforms = new Matrix[Model.Bones.Count];
            Model.CopyAbsoluteBoneTransformsTo(transforms);
            return transforms;
        }

        public Matrix GetAbsoluteBoneTransform(string bone)
        {
            return GetAbsoluteBoneTransforms()[Model.Bones[bone].Index];
        }

        public Matrix[] GetSkinTransforms()
        {
            var transforms = GetAbsoluteBoneTransforms();
            for (int i = 0; i < transforms.Length; i++)
                transforms[i] = inverseBindPose[i] * transforms[i];
            return transforms;
        }
    }
}
