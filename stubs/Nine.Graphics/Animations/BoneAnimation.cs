// Stand-in for the engine runtime's bone animations (assembly Nine.Graphics): only what 003's Role
// uses. Controllers advance their clip's time at their speed; a synchronised animation sets every
// controller to the key controller's time; disabled bones are recorded per controller. Clips here
// carry no keys, so the skeleton keeps its pose and BlendDuration is only kept.
namespace Nine.Animations
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.Graphics;
    using Nine.Graphics;

    public class BoneAnimationClip
    {
        public string Name { get; private set; }

        public BoneAnimationClip(string name)
        {
            Name = name;
        }
    }

    public class BoneAnimationController
    {
        public BoneAnimationClip Clip { get; private set; }
        public float Speed { get; set; }
        public TimeSpan Position { get; internal set; }

        public BoneAnimationController(BoneAnimationClip clip)
        {
            Clip = clip;
            Speed = 1;
        }

        internal void Update(TimeSpan elapsedTime)
        {
            Position += TimeSpan.FromTicks((long)(elapsedTime.Ticks * Speed));
        }
    }

    public class BoneAnimationControllerEntry
    {
        private ModelSkeleton skeleton;

        public HashSet<string> DisabledBones { get; } = new HashSet<string>();

        internal BoneAnimationControllerEntry(ModelSkeleton skeleton)
        {
            this.skeleton = skeleton;
        }

        public void Disable(string bone)
        {
            Disable(bone, false);
        }

        /// <summary>
        /// With withChildren the bone's descendants are disabled too.
        /// </summary>
        public void Disable(string bone, bool withChildren)
        {
            Disable(skeleton.Model.Bones[bone], withChildren);
        }

        private void Disable(ModelBone bone, bool withChildren)
        {
            DisabledBones.Add(bone.Name);
            if (withChildren)
                foreach (var child in bone.Children)
                    Disable(child, true);
        }
    }

    public class BoneAnimationControllerCollection : List<BoneAnimationController>
    {
        private ModelSkeleton skeleton;
        private Dictionary<BoneAnimationController, BoneAnimationControllerEntry> entries = new Dictionary<BoneAnimationController, BoneAnimationControllerEntry>();

        internal BoneAnimationControllerCollection(ModelSkeleton skeleton)
        {
            this.skeleton = skeleton;
        }

        public BoneAnimationControllerEntry this[BoneAnimationController controller]
        {
            get
            {
                if (!entries.ContainsKey(controller))
                    entries.Add(controller, new BoneAnimationControllerEntry(skeleton));
                return entries[controller];
            }
        }
    }

    public class BoneAnimation : IAnimation
    {
        public TimeSpan BlendDuration { get; set; }
        public BoneAnimationControllerCollection Controllers { get; private set; }
        public BoneAnimationController KeyController { get; set; }
        public bool IsSychronized { get; set; }

        public BoneAnimation(ModelSkeleton skeleton)
        {
            Controllers = new BoneAnimationControllerCollection(skeleton);
        }

        public BoneAnimation(ModelSkeleton skeleton, BoneAnimationClip clip) : this(skeleton)
        {
            Controllers.Add(new BoneAnimationController(clip));
        }

        public void Update(TimeSpan elapsedTime)
        {
            foreach (var controller in Controllers)
                controller.Update(elapsedTime);
            if (IsSychronized && KeyController != null)
                foreach (var controller in Controllers)
                    controller.Position = KeyController.Position;
        }
    }
}
