/*
 * Checks a game library against content built in-process: one lazily created host builds a model
 * from a sample .blend through the pipeline and compiles a texture and a geometry asset straight
 * to .xnb files. It then starts a hidden Game for its GraphicsDevice and a ContentManager rooted
 * at the output folder. Every test reads host.Value, so the first one pays for the build and
 * device creation and the rest share that state. The tests cover sprites, role animation blending,
 * canvas placement and resource paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Framework.Content.Pipeline.Builder;
using Nine.Animations;
using Nine.Graphics;
using SLXnaGameLib.Model3D;
using SLXnaGameLib.Sprite2D;
using SlXnaDemoLib;
using SlXnaDemoLib.Model3D;
using SlXnaDemoLib.Sprite2D;
using SlXnaDemoLib.UI;
using XNA.Blend;
using XNA.Blend.Tests;
using Xunit;
using Point = System.Windows.Point;

namespace SLXnaGameLib.Tests
{
    // Run under xvfb-run -a: a hidden Game gives the GraphicsDevice; the content (sample .blend model,
    // a 5 x 3 texture, a GeometryContent) is built in-process into a temporary folder.
    public class SLXnaGameLibTests
    {
        /// <summary>
        /// Lazy runs this once, on first access, so all tests share one device and one temporary
        /// content folder; content is written before the ContentManager is returned, so its loads
        /// find the files.
        /// </summary>
        static readonly Lazy<(GraphicsDevice device, ContentManager content)> host = new Lazy<(GraphicsDevice, ContentManager)>(() =>
        {
            // bin is both the build output and the ContentManager root, so asset names are paths
            // relative to it without the .xnb extension.
            string dir = Directory.CreateTempSubdirectory().FullName, bin = Path.Combine(dir, "bin");
            var manager = new PipelineManager(dir, bin, Path.Combine(dir, "obj"));
            manager.AddAssembly(typeof(BlendImporter).Assembly.Location);
            // Imports the written .blend with BlendImporter and ModelProcessor into
            // bin/sample.xnb, which the role test loads as "sample".
            manager.BuildContent(SampleBlend.Write(dir), Path.Combine(bin, "sample.xnb"), "BlendImporter", "ModelProcessor");
            // Writes an object directly as an .xnb, with no importer or processor step.
            Action<string, object> compile = (name, value) =>
            {
                // Names may contain folders, so for "Sprite/Pic/box" this creates bin/Sprite/Pic
                // before the file is opened.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(bin, name)));
                using (var stream = File.Create(Path.Combine(bin, name + ".xnb")))
                    new ContentCompiler().Compile(stream, value, TargetPlatform.DesktopGL, GraphicsProfile.HiDef, false, dir, dir);
            };
            // A 5 x 3 texture: integer halves give the origin (2, 1) the Pic test expects.
            compile("Sprite/Pic/box", new Texture2DContent { Mipmaps = new PixelBitmapContent<Color>(5, 3) });
            // A single triangle: three positions and three indices.
            compile("sampleGeometry", new Nine.Content.Pipeline.Graphics.GeometryContent { Indices = new ushort[] { 0, 1, 2 }, Positions = new[] { Vector3.Zero, Vector3.UnitX, Vector3.UnitY } });

            var game = new Game();
            // The manager must exist before the device can be created; the interface call makes
            // the device without running the game loop.
            var graphics = new GraphicsDeviceManager(game);
            ((IGraphicsDeviceManager)graphics).CreateDevice();
            return (game.GraphicsDevice, new ContentManager(game.Services, bin));
        });

        /// <summary>
        /// Only gives the resource-path test an Application instance to construct.
        /// </summary>
        class TestApp : Application
        {
        }

        // Pic loads "Sprite/Pic/<name>", centres its origin (integer halves), hit-tests with
        // edges excluded, takes depth from Y and draws; SpriteManager keeps it.
        [Fact]
        public void PicLoadsCentresHitsAndDraws()
        {
            var spriteBatch = new SpriteBatch(host.Value.device);
            var pic = new Pic(host.Value.content, spriteBatch, "box") { Position = new Vector2(100, 250) };
            Assert.Equal(new Vector2(2, 1), pic.Origin);
            // Depth follows Y: a Y of 250 gives 0.00025.
            Assert.Equal(0.00025f, pic.Z);
            // The hit area is Position minus and plus the origin, x 98 to 102 and y 249 to 251; a
            // point inside passes.
            Assert.True(pic.Hit(new Point(101.9, 250.9)));
            // x = 102 lies on the right edge, and edges are excluded.
            Assert.False(pic.Hit(new Point(102, 250)));
            // y = 249 lies on the top edge.
            Assert.False(pic.Hit(new Point(100, 249)));
            spriteBatch.Begin();
            pic.Draw(new GameTime());
            spriteBatch.End();

            var sprites = new SpriteManager();
            sprites.AddSprite(pic);
            // Adding one sprite leaves exactly that sprite in All; removing it leaves none.
            Assert.Same(pic, sprites.All.Single());
            sprites.RemoveSprite(pic);
            Assert.Empty(sprites.All);
        }

        // Role loads the model built from the sample .blend with its geometry; each
        // PlayAnimation form reaches the player; updates and draws run; RoleManager keeps it.
        [Fact]
        public void RolePlaysOneTwoAndThreeClipsUpdatesAndDraws()
        {
            var role = new Role(host.Value.content, host.Value.device) { BodyAssetName = "sample", WeaponAssetName = "sample", FaceTextureName = "Sprite/Pic/box" };
            // Reads the role's private animation player to inspect what PlayAnimation set up.
            var player = (AnimationPlayer)typeof(Role).GetField("animationPlayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(role);
            Func<BoneAnimation> playing = () => (BoneAnimation)player[0].Current;

            role.PlayAnimation("Action");
            // A single clip plays with a one-second blend.
            Assert.Equal(TimeSpan.FromSeconds(1), playing().BlendDuration);
            Assert.Equal("Action", playing().Controllers.Single().Clip.Name);

            role.PlayAnimation("upper", "lower");
            var two = playing();
            Assert.Equal(new[] { "upper", "lower" }, two.Controllers.Select(c => c.Clip.Name));
            // With two clips, "upper" ignores root and thigh bones and "lower" ignores pelvis,
            // collar and finger bones, so each drives its own half.
            Assert.Equal(new[] { "root", "LThigh", "RThigh" }, two.Controllers[two.Controllers[0]].DisabledBones);
            Assert.Equal(new[] { "LPelvis", "RPelvis", "RCollar", "Rfinger" }, two.Controllers[two.Controllers[1]].DisabledBones);
            Assert.Same(two.Controllers[1], two.KeyController);
            role.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1)));
            // After one second of elapsed time both controllers sit at 0.9 seconds.
            Assert.All(two.Controllers, c => Assert.Equal(TimeSpan.FromSeconds(0.9), c.Position));

            role.PlayAnimation("head", "upper", "lower");
            var three = playing();
            // With three clips the order comes out as head, lower, upper, not the call order.
            Assert.Equal(new[] { "head", "lower", "upper" }, three.Controllers.Select(c => c.Clip.Name));
            Assert.All(three.Controllers, c => Assert.Empty(three.Controllers[c].DisabledBones));
            // The three clips run synchronized, keyed to "lower" at speed 0.9.
            Assert.True(three.IsSychronized && three.KeyController == three.Controllers[1] && three.KeyController.Speed == 0.9f);

            var modelBatch = new ModelBatch(host.Value.device);
            var primitiveBatch = new PrimitiveBatch(host.Value.device);
            // The draw calls only have to complete without throwing.
            modelBatch.Begin(Matrix.Identity, Matrix.Identity);
            role.DrawSkinnedModel(new GameTime(), modelBatch, Matrix.Identity);
            modelBatch.End();
            primitiveBatch.Begin(Matrix.Identity, Matrix.Identity);
            role.DrawPrimitiveSkeleton(new GameTime(), primitiveBatch, Matrix.Identity);
            role.DrawPrimitiveGeometry(new GameTime(), primitiveBatch, Matrix.Identity);
            primitiveBatch.End();

            var roles = new RoleManager();
            roles.AddRole(role);
            roles.AddRole(role);
            roles.RemoveRole(role);
            // The same role added twice and removed once is still there once.
            Assert.Same(role, roles.All.Single());
        }

        // UIHandler adds, places (z-index truncated) and removes elements on its canvas.
        [Fact]
        public void UIHandlerAddsPlacesAndRemoves()
        {
            var canvas = new Canvas();
            var ui = new UIHandler(canvas);
            var element = new UIElement();
            ui.Add(element);
            ui.SetPosition(element, new Vector3(12.5f, 34, 2.9f));
            // Z 2.9 becomes z-index 2.
            Assert.Equal((12.5, 34.0, 2), (Canvas.GetLeft(element), Canvas.GetTop(element), Canvas.GetZIndex(element)));
            ui.Remove(element);
            Assert.Empty(canvas.Children);
        }

        // Resource paths inside the running application's assembly.
        [Fact]
        public void GlobalBuildsResourcePaths()
        {
            // Creates the running application the resource paths are taken from.
            new TestApp();
            Assert.Equal("/Tests;component/Resource/a.png", Global.ProjectPath("a.png"));
            var image = Global.GetImage("a.png");
            Assert.Equal("/Tests;component/Resource/a.png", image.UriSource.OriginalString);
            // The image URI stays relative, as built by ProjectPath.
            Assert.False(image.UriSource.IsAbsoluteUri);
        }
    }
}
