// Example host for 003: does the browser plug-in host's part (the Application, an overlay Canvas),
// shows two Pic sprites and a Role built from the sample content for a few frames, prints the hit
// tests and overlay positions, saves one screenshot and exits.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nine.Graphics;
using SLXnaGameLib.Model3D;
using SLXnaGameLib.Sprite2D;
using SlXnaDemoLib;
using SlXnaDemoLib.Model3D;
using SlXnaDemoLib.Sprite2D;
using SlXnaDemoLib.UI;
using Model = Microsoft.Xna.Framework.Graphics.Model;
using Point = System.Windows.Point;

namespace SLXnaGameLib.Example
{
    /// <summary>
    /// Has no members of its own; Main only constructs one before the game is created.
    /// </summary>
    public class App : Application
    {
    }

    public class ExampleGame : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private ModelBatch modelBatch;
        private PrimitiveBatch primitiveBatch;
        private SpriteManager spriteManager = new SpriteManager();
        private RoleManager roleManager = new RoleManager();
        /// <summary>
        /// Every role draw call scales the model by 10 through this matrix.
        /// </summary>
        private Matrix world = Matrix.CreateScale(10);
        private Matrix view = Matrix.CreateLookAt(new Vector3(40, 30, 100), new Vector3(0, 5, 0), Vector3.Up);
        /// <summary>
        /// Assigned in LoadContent, because the aspect ratio comes from GraphicsDevice.Viewport and
        /// the device does not exist yet in the constructor.
        /// </summary>
        private Matrix projection;
        /// <summary>
        /// Counts Draw calls. Update reads it to choose how many clips to play, and Draw stops the
        /// program when it reaches 6.
        /// </summary>
        private int frame;

        public ExampleGame()
        {
            graphics = new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 640, PreferredBackBufferHeight = 480 };
            // Assets load from a Content folder beside the executable, whatever the working
            // directory is.
            Content.RootDirectory = Path.Combine(AppContext.BaseDirectory, "Content");
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            modelBatch = new ModelBatch(GraphicsDevice);
            primitiveBatch = new PrimitiveBatch(GraphicsDevice);
            // Gives a 45-degree field of view with an aspect of 640 / 480 ≈ 1.33. The camera is
            // about 110.6 units from its target (sqrt(40² + 25² + 100²)), well inside the near 1
            // and far 1000 planes.
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, GraphicsDevice.Viewport.AspectRatio, 1, 1000);

            // Overlay: one element placed on the canvas; Z 2.9 becomes z-index 2.
            var canvas = new Canvas();
            var element = new UIElement();
            var ui = new UIHandler(canvas);
            ui.Add(element);
            ui.SetPosition(element, new Vector3(12, 34, 2.9f));
            Console.WriteLine("Overlay: {0} element(s), left {1}, top {2}, z-index {3}", canvas.Children.Count, Canvas.GetLeft(element), Canvas.GetTop(element), Canvas.GetZIndex(element));
            Console.WriteLine("Image: {0}", Global.GetImage("a.png").UriSource);

            // Two sprites of the 4 x 4 placeholder texture, scaled up to be seen.
            foreach (var position in new[] { new Vector2(80, 80), new Vector2(560, 400) })
                spriteManager.AddSprite(new Pic(Content, spriteBatch, "blank") { Position = position, Scale = new Vector2(12), Color = Color.Orange });
            // The explicit Pic cast in foreach would throw InvalidCastException for any other
            // sprite; only Pics are added above. Each sprite is hit-tested at its position and 3
            // pixels to the right.
            foreach (Pic pic in spriteManager.All)
                Console.WriteLine("Pic at {0}: origin {1}, depth {2}, hit {3} {4}, hit {5} {6}", pic.Position, pic.Origin, pic.Z,
                    pic.Position, pic.Hit(new Point(pic.Position.X, pic.Position.Y)), pic.Position + new Vector2(3, 0), pic.Hit(new Point(pic.Position.X + 3, pic.Position.Y)));

            var role = new Role(Content, GraphicsDevice);
            role.BodyAssetName = "sample";
            role.WeaponAssetName = "sample";
            role.FaceTextureName = "Sprite/Pic/blank";
            // ContentManager caches by asset name, so this loads the same "sample" Model the
            // role's assets name. A body texture is set only when the first mesh has more than one
            // part.
            if (Content.Load<Model>("sample").Meshes[0].MeshParts.Count > 1)
                role.BodyTextureName = "Sprite/Pic/blank";
            role.EmissiveColor = 0.2f;
            role.SpecularPower = 16;
            roleManager.AddRole(role);
        }

        protected override void Update(GameTime gameTime)
        {
            // One clip, then two (upper and lower body), then three.
            foreach (var role in roleManager.All)
            {
                // frame changes only in Draw, so each branch runs on every Update before the next
                // Draw. That can be more than once when the game runs several Updates per Draw.
                if (frame == 0)
                    role.PlayAnimation("Action");
                else if (frame == 2)
                    role.PlayAnimation("Action", "Action");
                else if (frame == 4)
                    role.PlayAnimation("Action", "Action", "Action");
                // Runs after PlayAnimation, so a clip started in this tick already advances by
                // this tick's elapsed time.
                role.Update(gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // SpriteBatch.Begin leaves its own depth, blend and rasterizer states on the device
            // after End. Without resetting them here, the next frame's models would draw with the
            // sprite states, for example with no depth test.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;

            modelBatch.Begin(view, projection);
            foreach (var role in roleManager.All)
                role.DrawSkinnedModel(gameTime, modelBatch, world);
            modelBatch.End();

            // Skeleton lines and geometry are drawn after the models with the same camera, so the
            // depth buffer written by the models applies to them.
            primitiveBatch.Begin(view, projection);
            foreach (var role in roleManager.All)
            {
                role.DrawPrimitiveSkeleton(gameTime, primitiveBatch, world);
                role.DrawPrimitiveGeometry(gameTime, primitiveBatch, world);
            }
            primitiveBatch.End();

            // Sprites are sorted by their layer depth in front-to-back order before drawing.
            spriteBatch.Begin(SpriteSortMode.FrontToBack);
            foreach (var sprite in spriteManager.All)
                sprite.Draw(gameTime);
            spriteBatch.End();

            // The pre-increment makes the first Draw set frame to 1, so Update sees 0, 2 and 4
            // after zero, two and four Draws, and the sixth Draw takes the screenshot.
            if (++frame == 6)
            {
                var width = GraphicsDevice.PresentationParameters.BackBufferWidth;
                var height = GraphicsDevice.PresentationParameters.BackBufferHeight;
                // GetBackBufferData needs an array of exactly width × height colors: 307200 for
                // 640 × 480. It runs before the base Draw returns and the frame is presented, so
                // it captures the frame just drawn.
                var data = new Color[width * height];
                GraphicsDevice.GetBackBufferData(data);
                // A texture is built from the copied pixels only because SaveAsPng is a Texture2D
                // method.
                var screenshot = new Texture2D(GraphicsDevice, width, height);
                screenshot.SetData(data);
                var path = Path.Combine(AppContext.BaseDirectory, "screenshot.png");
                using (var stream = File.Create(path))
                    screenshot.SaveAsPng(stream, width, height);
                Console.WriteLine("Screenshot: {0}", path);
                // Exit ends Run after the current frame; base.Draw below still runs for this one.
                Exit();
            }
            base.Draw(gameTime);
        }
    }

    public static class Program
    {
        public static void Main()
        {
            // The Application is made before the game, so it already exists while LoadContent
            // builds the overlay Canvas and UIHandler.
            new App();
            using (var game = new ExampleGame())
                game.Run();
        }
    }
}
