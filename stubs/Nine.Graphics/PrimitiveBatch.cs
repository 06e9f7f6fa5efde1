// Stand-in for the engine runtime's primitive batch (assembly Nine.Graphics): only what 003 uses.
// Gathers coloured lines between Begin and End and draws them in End with a BasicEffect.
namespace Nine.Graphics
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class PrimitiveBatch
    {
        private GraphicsDevice graphicsDevice;
        private BasicEffect effect;
        private List<VertexPositionColor> lines = new List<VertexPositionColor>();

        public PrimitiveBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
            effect = new BasicEffect(graphicsDevice) { VertexColorEnabled = true };
        }

        public void Begin(Matrix view, Matrix projection)
        {
            effect.View = view;
            effect.Projection = projection;
            lines.Clear();
        }

        public void End()
        {
            if (lines.Count == 0)
                return;
            foreach (var pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                graphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, lines.ToArray(), 0, lines.Count / 2);
            }
            lines.Clear();
        }

        private void DrawLine(Vector3 from, Vector3 to, Color color)
        {
            lines.Add(new VertexPositionColor(from, color));
            lines.Add(new VertexPositionColor(to, color));
        }

        /// <summary>
        /// A line from each bone's parent to the bone.
        /// </summary>
        public void DrawSkeleton(ModelSkeleton skeleton, Matrix world, Color color)
        {
            var bones = skeleton.GetAbsoluteBoneTransforms();
            foreach (var bone in skeleton.Model.Bones)
                if (bone.Parent != null)
                    DrawLine(Vector3.Transform(bones[bone.Parent.Index].Translation, world), Vector3.Transform(bones[bone.Index].Translation, world), color);
        }

        /// <summary>
        /// X, Y and Z axes of world in red, green and blue.
        /// </summary>
        public void DrawAxis(Matrix world, float length)
        {
            DrawLine(world.Translation, Vector3.Transform(Vector3.UnitX * length, world), Color.Red);
            DrawLine(world.Translation, Vector3.Transform(Vector3.UnitY * length, world), Color.Green);
            DrawLine(world.Translation, Vector3.Transform(Vector3.UnitZ * length, world), Color.Blue);
        }

        /// <summary>
        /// The edges of each triangle.
        /// </summary>
        public void DrawGeometry(Geometry geometry, Matrix world, Color color)
        {
            for (int i = 0; i + 2 < geometry.Indices.Length; i += 3)
                for (int j = 0; j < 3; j++)
                    DrawLine(Vector3.Transform(geometry.Positions[geometry.Indices[i + j]], world), Vector3.Transform(geometry.Positions[geometry.Indices[i + (j + 1) % 3]], world), color);
        }
    }
}
