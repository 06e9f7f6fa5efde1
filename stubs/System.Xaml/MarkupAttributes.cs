// Stand-in for System.Xaml's System.Windows.Markup attributes (System.Xaml is not in .NET on
// Linux): only ContentPropertyAttribute and RuntimeNamePropertyAttribute, which the pipeline's
// Content classes are marked with.
namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class RuntimeNamePropertyAttribute : Attribute
    {
        public RuntimeNamePropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
