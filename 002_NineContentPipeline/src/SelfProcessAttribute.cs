namespace Nine.Content.Pipeline
{
    using System;

    /// <summary>
    /// Marks the static method (content, ContentProcessorContext) that SelfProcessor runs on an
    /// object of the declaring type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SelfProcessAttribute : Attribute
    {
    }
}
