// Stand-in for the browser plug-in host's visual element base class: no members, 003 only passes
// elements to a Canvas.
namespace System.Windows
{
    public class UIElement
    {
    }
}
