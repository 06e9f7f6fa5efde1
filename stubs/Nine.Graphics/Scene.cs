// Stand-in for the engine runtime's lights, shadow map, sprites, surface and sky box (assembly
// Nine.Graphics): holds only the members the content writers read.
namespace Nine.Graphics
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics.Materials;

    public class PointLight : Transformable
    {
        public Vector3 SpecularColor { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public float Range { get; set; }
        public float Attenuation { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
        public bool CastShadow { get; set; }
        public ShadowMap ShadowMap { get; set; }
    }

    public class SpotLight : Transformable
    {
        public Vector3 SpecularColor { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public float Range { get; set; }
        public float Attenuation { get; set; }
        public float InnerAngle { get; set; }
        public float OuterAngle { get; set; }
        public float Falloff { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
        public bool CastShadow { get; set; }
        public ShadowMap ShadowMap { get; set; }
    }

    public class ShadowMap : Object
    {
        public int Size { get; set; }
        public SurfaceFormat SurfaceFormat { get; set; }
        public bool BlurEnabled { get; set; }
        public float BlurAmount { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
    }

    public class Sprite : Transformable
    {
        public bool Visible { get; set; }
        public Material Material { get; set; }
        public float Alpha { get; set; }
        public Color Color { get; set; }
        public BlendState BlendState { get; set; }
        public SamplerState SamplerState { get; set; }
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public int ZOrder { get; set; }
        public object Animations { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Scale { get; set; }
        public float Rotation { get; set; }
        public Vector2? Size { get; set; }
        public Vector2 Anchor { get; set; }
        public Texture2D Texture { get; set; }
        public Rectangle? SourceRectangle { get; set; }
    }

    public class TextSprite : Transformable
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public float Alpha { get; set; }
        public Color Color { get; set; }
        public BlendState BlendState { get; set; }
        public int ZOrder { get; set; }
        public SpriteFont Font { get; set; }
        public bool FlipX { get; set; }
        public bool FlipY { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Scale { get; set; }
        public float Rotation { get; set; }
        public Vector2? Size { get; set; }
        public Vector2 Anchor { get; set; }
    }

    public class Surface : Transformable
    {
        public int PatchSegmentCount { get; set; }
        public Matrix TextureTransform { get; set; }
        public PrimitiveType Topology { get; set; }
        public string VertexTypeSerializer { get; set; }
        public object Heightmap { get; set; }
        public float LevelOfDetailStart { get; set; }
        public float LevelOfDetailEnd { get; set; }
        public bool LevelOfDetailEnabled { get; set; }
        public bool Visible { get; set; }
        public Material Material { get; set; }
        public Material[] MaterialLevels { get; set; }
        public bool CastShadow { get; set; }
        public Vector3 BoundingBoxPadding { get; set; }
    }

    public class SkyBox : Object
    {
        public bool Visible { get; set; }
        public Vector3 Color { get; set; }
        public TextureCube Texture { get; set; }
    }
}
