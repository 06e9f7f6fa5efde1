namespace Nine.Content.Pipeline
{
    using System.Linq;
    using System.Reflection;
    using Microsoft.Xna.Framework.Content.Pipeline;

    /// <summary>
    /// Runs the static method that the imported object's type marks with [SelfProcess]
    /// (content, context) and passes its result on to be written.
    /// </summary>
    [ContentProcessor(DisplayName = "SelfProcessor")]
    public class SelfProcessor : ContentProcessor<object, object>
    {
        public override object Process(object input, ContentProcessorContext context)
        {
            var method = input.GetType()
                .GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                .FirstOrDefault(m => m.IsDefined(typeof(SelfProcessAttribute), false));
            return method != null ? method.Invoke(null, new object[] { input, context }) : input;
        }
    }
}
