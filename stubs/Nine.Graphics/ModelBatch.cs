// Stand-in for the engine runtime's model batch (assembly Nine.Graphics): only what 003 uses.
// Draws right away each mesh part of a MonoGame Model with the effect it is given, at the mesh's
// absolute bone transform times world, with the part's own texture and the view and projection
// given to Begin.
namespace Nine.Graphics
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class ModelBatch
    {
        private GraphicsDevice graphicsDevice;
        private Matrix view, projection;

        public ModelBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        public void End()
        {
        }

        public void DrawSkinned(Microsoft.Xna.Framework.Graphics.Model model, Matrix world, Matrix[] skinTransforms, SkinnedEffect effect)
        {
            effect.SetBoneTransforms(skinTransforms);
            Draw(model, world, effect);
        }

        public void Draw(Microsoft.Xna.Framework.Graphics.Model model, Matrix world, Effect effect)
        {
            var bones = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(bones);
            var matrices = (IEffectMatrices)effect;
            matrices.View = view;
            matrices.Projection = projection;
            foreach (var mesh in model.Meshes)
            {
                matrices.World = bones[mesh.ParentBone.Index] * world;
                foreach (var part in mesh.MeshParts)
                {
                    var texture = part.Effect is BasicEffect ? ((BasicEffect)part.Effect).Texture : null;
                    if (effect is SkinnedEffect)
                        ((SkinnedEffect)effect).Texture = texture;
                    else if (effect is BasicEffect)
                    {
                        ((BasicEffect)effect).Texture = texture;
                        ((BasicEffect)effect).TextureEnabled = texture != null;
                    }
                    graphicsDevice.SetVertexBuffer(part.VertexBuffer);
                    graphicsDevice.Indices = part.IndexBuffer;
                    foreach (var pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
                    }
                }
            }
        }
    }
}
