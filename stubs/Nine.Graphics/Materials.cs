// Stand-in for the engine runtime's materials and material parts (assembly Nine.Graphics): holds
// only the members the content writers read.
namespace Nine.Graphics.Materials
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class Material : Object
    {
        public float Alpha { get; set; }
        public bool IsTransparent { get; set; }
        public bool IsAdditive { get; set; }
        public bool TwoSided { get; set; }
        public Material NextMaterial { get; set; }
    }

    public class BasicMaterial : Material
    {
        public Vector3 DiffuseColor { get; set; }
        public Vector3 EmissiveColor { get; set; }
        public Vector3 SpecularColor { get; set; }
        public float SpecularPower { get; set; }
        public bool VertexColorEnabled { get; set; }
        public bool LightingEnabled { get; set; }
        public bool PreferPerPixelLighting { get; set; }
        public SamplerState SamplerState { get; set; }
        public Texture2D Texture { get; set; }
    }

    public class AlphaTestMaterial : Material
    {
        public Vector3 DiffuseColor { get; set; }
        public int ReferenceAlpha { get; set; }
        public CompareFunction AlphaFunction { get; set; }
        public bool VertexColorEnabled { get; set; }
        public SamplerState SamplerState { get; set; }
        public Texture2D Texture { get; set; }
    }

    public class MaterialPart : Object
    {
        public string ParameterSuffix { get; set; }
    }
}

namespace Nine.Graphics.Materials.MaterialParts
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class DirectionalLightMaterialPart : MaterialPart { }
    public class EndLightMaterialPart : MaterialPart { }
    public class EndPaintGroupMaterialPart : MaterialPart { }
    public class FogMaterialPart : MaterialPart { }
    public class InstancedMaterialPart : MaterialPart { }
    public class TangentTransformMaterialPart : MaterialPart { }
    public class VertexTransformMaterialPart : MaterialPart { }
    public class DualTextureMaterialPart : MaterialPart { public Texture2D Texture2 { get; set; } }
    public class NormalMapMaterialPart : MaterialPart { public Texture2D NormalMap { get; set; } }
    public class TextureTransformMaterialPart : MaterialPart { public Matrix TextureTransform { get; set; } }

    public class EmissiveMaterialPart : MaterialPart
    {
        public bool EmissiveMapEnabled { get; set; }
        public bool EmissiveColorEnabled { get; set; }
        public Texture2D EmissiveMap { get; set; }
        public Vector3 EmissiveColor { get; set; }
    }

    public class ShadowMapMaterialPart : MaterialPart
    {
        public Vector3 ShadowColor { get; set; }
        public Matrix LightViewProjection { get; set; }
        public Texture2D ShadowMap { get; set; }
        public float FilterSize { get; set; }
        public int Seed { get; set; }
    }

    public class SkinnedMaterialPart : MaterialPart
    {
        public int MaxBones { get; set; }
        public int WeightsPerVertex { get; set; }
    }

    public class SpecularMaterialPart : MaterialPart
    {
        public bool SpecularMapEnabled { get; set; }
        public bool SpecularColorEnabled { get; set; }
        public Texture2D SpecularMap { get; set; }
        public Vector3 SpecularColor { get; set; }
        public float SpecularPower { get; set; }
    }
}
