// Stand-in for the browser plug-in host's point: only X and Y.
namespace System.Windows
{
    public struct Point
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
