namespace Nine.Content.Pipeline.Graphics.ObjectModel
{
    /// <summary>
    /// An entry of DisplayObjectContent.TransformBindings.
    /// </summary>
    public class TransformBindingContent
    {
    }
}
