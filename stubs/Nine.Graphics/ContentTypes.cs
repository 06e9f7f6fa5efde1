// Stand-in for engine runtime enums (assembly Nine.Graphics) that the pipeline's Content classes
// use: only the members they name.
namespace Nine.Graphics
{
    public enum TextureUsage
    {
        None,
    }
}

namespace Nine.Graphics.ParticleEffects
{
    public enum ParticleType
    {
        Billboard,
    }
}
