// Stand-in for the engine runtime's post effect chain and group (assembly Nine.Graphics): holds
// only the members the content writers read.
namespace Nine.Graphics.PostEffects
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics.Materials;

    public class PostEffectChain : Object
    {
        public List<object> Effects { get; set; } = new List<object>();
        public TextureUsage TextureUsage { get; set; }
        public BlendState BlendState { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
    }

    public class PostEffectGroup : Object
    {
        public List<object> Passes { get; set; } = new List<object>();
        public Material Material { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
    }
}
