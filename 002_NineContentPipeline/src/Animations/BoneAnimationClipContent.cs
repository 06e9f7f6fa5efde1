namespace Nine.Content.Pipeline.Animations
{
    /// <summary>
    /// An entry of ModelTagContent.Animations.
    /// </summary>
    public class BoneAnimationClipContent
    {
    }
}
