// Stand-in for the browser plug-in host's application object: only what 003 uses. The host
// program creates one (or a subclass) and it becomes Current.
namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
        }
    }
}
