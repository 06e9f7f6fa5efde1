// Stand-in for the engine runtime's animation player (assembly Nine): only what 003's Role uses,
// numbered channels that each play one animation and advance it on Update.
namespace Nine.Animations
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// What a channel can play: anything that advances with elapsed time.
    /// </summary>
    public interface IAnimation
    {
        void Update(TimeSpan elapsedTime);
    }

    public class AnimationPlayerChannel
    {
        public IAnimation Current { get; private set; }

        public void Play(IAnimation animation)
        {
            Current = animation;
        }
    }

    public class AnimationPlayer
    {
        private Dictionary<int, AnimationPlayerChannel> channels = new Dictionary<int, AnimationPlayerChannel>();

        public AnimationPlayerChannel this[int index]
        {
            get
            {
                if (!channels.ContainsKey(index))
                    channels.Add(index, new AnimationPlayerChannel());
                return channels[index];
            }
        }

        public void Update(TimeSpan elapsedTime)
        {
            foreach (var channel in channels.Values)
                if (channel.Current != null)
                    channel.Current.Update(elapsedTime);
        }
    }
}
