/*
 * Keeps the drawing state of a 2D sprite (texture, position, tint, rotation, origin, scale, flip
 * effect and depth) and passes it to the shared SpriteBatch in one Draw call. Setting Position
 * also derives the depth Z from the vertical coordinate. Subclasses such as Pic fill body through
 * the shared ContentManager before Draw is called, and Update does nothing here.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using SLXnaGameLib;
using Microsoft.Xna.Framework.Content;

namespace SlXnaDemoLib.Sprite2D {
    public class Sprite {
        protected Texture2D body;

        protected ContentManager contentManager;
        protected SpriteBatch spriteBatch;
        protected Frame frame;

        protected string Folder = "Sprite/";

        private Vector2 _Position;
        public virtual Directions Direction { get; set; }
        public Vector2 Position {
            get { return _Position; }
            set {
                _Position = value;
                // Y = 200 gives Z = 0.0002, so a larger Y means a larger depth.
                Z = value.Y * 0.000001f;
            }
        }
        public virtual Rectangle? Clip { get; set; }
        private Color _Color = Color.White;
        public Color Color {
            get { return _Color; }
            set { _Color = value; }
        }
        public float Rotation { get;set; }
        public Vector2 Origin { get; set; }
        private Vector2 _Scale = Vector2.One;
        public Vector2 Scale { 
            get { return _Scale; }
            set { _Scale = value; }
        }
        public SpriteEffects Effect { get; set; }
        /// <summary>
        /// 图形对象的深度，该字段用于排序层数，值越小层数越底层
        /// </summary>
        public float Z { get; set; }

        public Sprite(ContentManager content, SpriteBatch spriteBatch) {
            contentManager = content;
            this.spriteBatch = spriteBatch;
            frame = new Frame();
        }

        public virtual void Update(GameTime gameTime) {
        }
        public virtual void Draw(GameTime gameTime) {
            // Rotation is stored in degrees, so 90 is passed as π/2 radians.
            spriteBatch.Draw(body, Position, Clip, Color, MathHelper.ToRadians(Rotation), Origin, Scale, Effect, Z);
        }
    }
}
