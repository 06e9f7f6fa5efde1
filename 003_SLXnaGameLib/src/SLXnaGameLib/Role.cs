/*
 * Loads a skinned character model, an optional weapon model and a matching geometry asset through
 * a content manager, plays bone animations on the character, and draws it lit with a flattened
 * black shadow beneath. Loading happens inside the asset-name setters, so BodyAssetName must be
 * set before the texture setters, any PlayAnimation overload or the primitive draws, because these
 * dereference the body model or its skeleton. The animations are built on the body skeleton and
 * run by one shared player that Update advances. The draw methods then read bone transforms from
 * that skeleton to pose the body and to place the weapon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Nine;
using Nine.Animations;
using Nine.Graphics;
using Model = Microsoft.Xna.Framework.Graphics.Model;

namespace SLXnaGameLib
{
    public enum ModelStates
    {
        Model = 0,
        Geometry = 1,
        Primitive = 2,
    };
}

namespace SLXnaGameLib.Model3D
{
    public sealed class Role
    {
        private ContentManager contentManager;
        private GraphicsDevice graphicsDevice;

        private Geometry bodyGeometry;
        private ModelSkeleton bodySkeleton;
        private Model body, weapon;

        private SkinnedEffect bodyEffect, bodyShadow;
        private BasicEffect weaponEffect, weaponShadow;
        private AnimationPlayer animationPlayer;

        /// <summary>
        /// Light direction used only to build the shadow matrix below.
        /// </summary>
        private Vector3 lightDirection;
        /// <summary>
        /// Flattens anything drawn with it onto the plane y = 1 along the light direction, since
        /// Plane(Up, -1) means y - 1 = 0.
        /// </summary>
        private Matrix shadow;

        private String _BodyAssetName, _WeaponAssetName;
        private String _FaceTextureName, _BodyTextureName;
        private float _EmissiveColor, _SpecularPower;
        /// <summary>
        /// Shadows are drawn unless turned off.
        /// </summary>
        private Boolean _ShowShadow = true;

        public Role(ContentManager content, GraphicsDevice graphicsDevice)
        {
            this.contentManager = content;
            this.graphicsDevice = graphicsDevice;
            animationPlayer = new AnimationPlayer();

            bodyEffect = new SkinnedEffect(graphicsDevice);
            bodyEffect.EnableDefaultLighting();
            bodyShadow = new SkinnedEffect(graphicsDevice);
            // Black diffuse makes the flattened copy a dark silhouette rather than a lit model.
            bodyShadow.DiffuseColor = Color.Black.ToVector3();
            weaponEffect = new BasicEffect(graphicsDevice);
            weaponEffect.EnableDefaultLighting();
            weaponShadow = new BasicEffect(graphicsDevice);
            weaponShadow.DiffuseColor = Color.Black.ToVector3();

            lightDirection = new Vector3(100, 100, 100);
            shadow = Matrix.CreateShadow(lightDirection, new Plane(Vector3.Up, -1));

            // Set through the properties rather than the fields so both lit effects receive the
            // values too.
            EmissiveColor = 0.35f;
            SpecularPower = 100;
        }

        public String BodyAssetName
        {
            get
            {
                return _BodyAssetName;
            }
            set
            {
                // Loading happens here, so setting a new name reloads the model and rebuilds the
                // skeleton.
                _BodyAssetName = value;
                body = contentManager.Load<Model>(value);
                // The geometry asset name is the model name plus a suffix, e.g. "Hero" loads
                // "HeroGeometry".
                bodyGeometry = contentManager.Load<Geometry>(string.Format("{0}Geometry", value));
                bodySkeleton = new ModelSkeleton(body);
            }
        }

        public String WeaponAssetName
        {
            get
            {
                return _WeaponAssetName;
            }
            set
            {
                // The weapon needs no skeleton of its own; it is drawn attached to a bone of the
                // body.
                _WeaponAssetName = value;
                weapon = contentManager.Load<Model>(value);
            }
        }

        public String FaceTextureName
        {
            get
            {
                return _FaceTextureName;
            }
            set
            {
                // Mesh 0 part 0 is taken as the face; the body must already be loaded, and if that
                // part's effect is not a BasicEffect the cast yields null and the assignment
                // throws.
                _FaceTextureName = value;

                //Face Texture
                (body.Meshes[0].MeshParts[0].Effect as BasicEffect).Texture = contentManager.Load<Texture2D>(value);
            }
        }

        public String BodyTextureName
        {
            get
            {
                return _BodyTextureName;
            }
            set
            {
                // Same as the face texture but for mesh 0 part 1.
                _BodyTextureName = value;

                //Body Texture
                (body.Meshes[0].MeshParts[1].Effect as BasicEffect).Texture = contentManager.Load<Texture2D>(value);
            }
        }

        public Single EmissiveColor
        {
            get
            {
                return _EmissiveColor;
            }
            set
            {
                // Stores the value and turns it into a grey vector for both lit effects, e.g. 0.35
                // gives (0.35, 0.35, 0.35); the shadow effects stay black.
                bodyEffect.EmissiveColor = weaponEffect.EmissiveColor = new Vector3(_EmissiveColor = value);
            }
        }

        public Single SpecularPower
        {
            get
            {
                return _SpecularPower;
            }
            set
            {
                // Chained assignment gives the field and both lit effects the same exponent.
                bodyEffect.SpecularPower = weaponEffect.SpecularPower = _SpecularPower = value;
            }
        }

        public Boolean ShowShadow
        {
            get
            {
                return _ShowShadow;
            }
            set
            {
                _ShowShadow = value;
            }
        }

        /// <summary>
        /// Plays one clip on the whole skeleton in channel 0, blending from what was playing there
        /// over one second.
        /// </summary>
        public void PlayAnimation(string name)
        {
            var animation = body.GetAnimation(name);
            var animationController = new BoneAnimation(bodySkeleton, animation);
            animationController.BlendDuration = TimeSpan.FromSeconds(1);
            animationPlayer[0].Play(animationController);
        }

        /// <summary>
        /// Layers two clips on one skeleton: the upper clip is disabled on the root and the thighs,
        /// the lower clip on both pelvis bones and RCollar, so each drives its own half; the lower
        /// clip runs at 0.9 speed and is made the key controller with synchronisation on.
        /// </summary>
        public void PlayAnimation(string upperBodyAnimationName, string lowerBodyAnimationName)
        {
            var upperBodyAnimation = new BoneAnimationController(body.GetAnimation(upperBodyAnimationName));
            var lowerBodyAnimation = new BoneAnimationController(body.GetAnimation(lowerBodyAnimationName));
            lowerBodyAnimation.Speed = 0.9f;

            var animationController = new BoneAnimation(bodySkeleton);
            animationController.BlendDuration = TimeSpan.FromSeconds(1);

            animationController.Controllers.Add(upperBodyAnimation);
            animationController.Controllers.Add(lowerBodyAnimation);
            animationController.Controllers[upperBodyAnimation].Disable("root");
            animationController.Controllers[upperBodyAnimation].Disable("LThigh", true);
            animationController.Controllers[upperBodyAnimation].Disable("RThigh", true);
            animationController.Controllers[lowerBodyAnimation].Disable("LPelvis");
            animationController.Controllers[lowerBodyAnimation].Disable("RPelvis");
            animationController.Controllers[lowerBodyAnimation].Disable("RCollar", true);
            animationController.KeyController = lowerBodyAnimation;
            animationController.IsSychronized = true;

            animationPlayer[0].Play(animationController);
        }

        /// <summary>
        /// Unlike the two-clip overload, no bones are disabled here, so all three clips act on
        /// every bone.
        /// </summary>
        public void PlayAnimation(string headAnimationName, string upperBodyAnimationName, string lowerBodyAnimationName)
        {
            var headAnimation = new BoneAnimationController(body.GetAnimation(headAnimationName));
            var upperBodyAnimation = new BoneAnimationController(body.GetAnimation(upperBodyAnimationName));
            var lowerBodyAnimation = new BoneAnimationController(body.GetAnimation(lowerBodyAnimationName));
            lowerBodyAnimation.Speed = 0.9f;

            var animationController = new BoneAnimation(bodySkeleton);
            animationController.BlendDuration = TimeSpan.FromSeconds(1);

            animationController.Controllers.Add(headAnimation);
            animationController.Controllers.Add(lowerBodyAnimation);
            animationController.Controllers.Add(upperBodyAnimation);
            animationController.KeyController = lowerBodyAnimation;
            animationController.IsSychronized = true;

            animationPlayer[0].Play(animationController);
        }

        public void Update(GameTime gameTime)
        {
            // Must run each frame, otherwise animations and their one-second blends stop
            // advancing.
            animationPlayer.Update(gameTime.ElapsedGameTime);
        }

        public void DrawSkinnedModel(GameTime gameTime, ModelBatch modelBatch, Matrix world)
        {

            // A body is drawn only once an asset name has been set.
            if (!String.IsNullOrEmpty(BodyAssetName))
            {
                modelBatch.DrawSkinned(body, world, bodySkeleton.GetSkinTransforms(), bodyEffect);
                // The shadow copy is flattened by the shadow matrix and then shifted by (-17, -17,
                // -18).
                if (ShowShadow)
                    modelBatch.DrawSkinned(body, world * shadow * Matrix.CreateTranslation(new Vector3(-17, -17, -18)), bodySkeleton.GetSkinTransforms(), bodyShadow);
            }

            if (!String.IsNullOrEmpty(WeaponAssetName))
            {
                // The weapon follows the hand: its transform is the absolute transform of the
                // "Rfinger" bone followed by the world matrix, so the body skeleton must exist.
                modelBatch.Draw(weapon, bodySkeleton.GetAbsoluteBoneTransform("Rfinger") * world, weaponEffect);
                // Same flatten-and-shift as the body shadow, applied after the hand transform.
                if (ShowShadow)
                    modelBatch.Draw(weapon, bodySkeleton.GetAbsoluteBoneTransform("Rfinger") * world * shadow * Matrix.CreateTranslation(new Vector3(-17, -17, -18)), weaponShadow);
            }
        }

        public void DrawPrimitiveSkeleton(GameTime gameTime, PrimitiveBatch primitiveBatch, Matrix world)
        {
            // Skeleton lines in black plus a 10-unit axis marker at the "top" bone.
            primitiveBatch.DrawSkeleton(bodySkeleton, world, Color.Black);
            primitiveBatch.DrawAxis(bodySkeleton.GetAbsoluteBoneTransform("top") * world, 10f);
        }

        public void DrawPrimitiveGeometry(GameTime gameTime, PrimitiveBatch primitiveBatch, Matrix world)
        {
            // Geometry is lowered 20 units and drawn in a fixed purple-grey tint.
            primitiveBatch.DrawGeometry(bodyGeometry, world * Matrix.CreateTranslation(new Vector3(0, -20, 0)), new Color(120, 110, 170, 255));
        }
    }
}
