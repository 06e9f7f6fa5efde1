/*
 * Holds sprites in insertion order; adding the same sprite twice keeps two entries, and
 * RemoveSprite removes only the first one, doing nothing when it is absent.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows;

namespace SlXnaDemoLib.Sprite2D
{
    public sealed class SpriteManager
    {
        private List<Sprite> sprites = new List<Sprite>();

        public List<Sprite> All
        {
            get
            {
                return sprites;
            }
        }

        public void AddSprite(Sprite sprite)
        {
            sprites.Add(sprite);
        }

        public void RemoveSprite(Sprite sprite)
        {
            sprites.Remove(sprite);
        }
    }
}
