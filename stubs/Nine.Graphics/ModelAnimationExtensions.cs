// Stand-in for the engine runtime's GetAnimation extension on Model (assembly Nine.Graphics).
// Models built by MonoGame's ModelProcessor carry no clips, so every name gives a clip of that
// name with no keys.
namespace Nine.Graphics
{
    using Nine.Animations;

    public static class ModelAnimationExtensions
    {
        public static BoneAnimationClip GetAnimation(this Microsoft.Xna.Framework.Graphics.Model model, string name)
        {
            return new BoneAnimationClip(name);
        }
    }
}
