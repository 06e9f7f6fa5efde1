/*
 * Loads a named texture from the Pic subfolder, centres its origin on the texture, and tests
 * whether a point lies inside its unrotated box.
 */
using SlXnaDemoLib.Sprite2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows;
using Microsoft.Xna.Framework.Content;


namespace SLXnaGameLib.Sprite2D {
    public sealed class Pic : Sprite {
        private string _Name;
        public Pic(ContentManager contentManager, SpriteBatch spriteBatch, string name)
            : base(contentManager, spriteBatch) {
            Name = name;
        }
        public string Name {
            get { return _Name; }
            set {
                _Name = value;
                // With Folder "Sprite/" and name "tree", this loads asset "Sprite/Pic/tree"; every
                // assignment reloads the texture.
                body = contentManager.Load<Texture2D>(string.Format("{0}Pic/{1}", base.Folder, value));
                // Integer halving: a 51×31 texture gets origin (25, 15).
                Origin = new Vector2(body.Width / 2, body.Height / 2);
            }
        }
        /// <summary>
        /// 测试当前点是否与此图形相碰
        /// </summary>
        public bool Hit(System.Windows.Point p) {
            // Points exactly on an edge miss, and Scale and Rotation are ignored.
            return p.X > (Position.X - Origin.X) &&
                p.X < (Position.X + Origin.X) &&
                p.Y > (Position.Y - Origin.Y) &&
                p.Y < (Position.Y + Origin.Y);
        }
    }
}
