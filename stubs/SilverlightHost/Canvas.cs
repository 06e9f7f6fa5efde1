// Stand-in for the browser plug-in host's Canvas: only Children and the attached Left, Top and
// ZIndex values, kept per element.
namespace System.Windows.Controls
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Unlike Silverlight's Canvas, which is a UIElement, this stub derives from nothing, so it
    /// cannot join another Canvas's Children.
    /// </summary>
    public class Canvas
    {
        private static readonly ConditionalWeakTable<UIElement, double[]> positions = new ConditionalWeakTable<UIElement, double[]>();

        private static double[] Of(UIElement element) { return positions.GetValue(element, e => new double[3]); }

        public List<UIElement> Children { get; } = new List<UIElement>();

        public static void SetLeft(UIElement element, double length) { Of(element)[0] = length; }
        public static double GetLeft(UIElement element) { return Of(element)[0]; }
        public static void SetTop(UIElement element, double length) { Of(element)[1] = length; }
        public static double GetTop(UIElement element) { return Of(element)[1]; }
        public static void SetZIndex(UIElement element, int value) { Of(element)[2] = value; }
        public static int GetZIndex(UIElement element) { return (int)Of(element)[2]; }
    }
}
