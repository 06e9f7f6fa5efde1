// Stand-in for the engine runtime's tween and delay animations (assembly Nine): only the members
// the content writers read, settable so the XML importer can build them.
namespace Nine.Animations
{
    using System;
    using Microsoft.Xna.Framework;

    public enum Easing
    {
        In,
    }

    public enum AnimationDirection
    {
        Forward,
    }

    public class TweenAnimation<T> : Nine.Object where T : struct
    {
        public T? From { get; set; }
        public T? To { get; set; }
        public T? By { get; set; }
        public Easing Easing { get; set; }
        public object Curve { get; set; }
        public TimeSpan Duration { get; set; }
        public string TargetProperty { get; set; }
        public TimeSpan? BeginTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        public float Speed { get; set; }
        public bool AutoReverse { get; set; }
        public AnimationDirection StartupDirection { get; set; }
        public AnimationDirection Direction { get; set; }
        public float Repeat { get; set; }
        public TimeSpan Position { get; set; }
    }

    public class BooleanAnimation : TweenAnimation<bool> { }
    public class ByteAnimation : TweenAnimation<byte> { }
    public class CharAnimation : TweenAnimation<char> { }
    public class ColorAnimation : TweenAnimation<Color> { }
    public class DecimalAnimation : TweenAnimation<decimal> { }
    public class DoubleAnimation : TweenAnimation<double> { }
    public class Int16Animation : TweenAnimation<short> { }
    public class Int32Animation : TweenAnimation<int> { }
    public class Int64Animation : TweenAnimation<long> { }
    public class MatrixAnimation : TweenAnimation<Matrix> { }
    public class PointAnimation : TweenAnimation<Point> { }
    public class QuaternionAnimation : TweenAnimation<Quaternion> { }
    public class RectangleAnimation : TweenAnimation<Rectangle> { }
    public class SingleAnimation : TweenAnimation<float> { }

    public class DelayAnimation : Nine.Object
    {
        public TimeSpan Duration { get; set; }
    }
}
