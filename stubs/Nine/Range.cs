// Stand-in for the engine runtime's Range<T> (assembly Nine): a minimum and a maximum value, built
// by the pipeline's Content classes and written by the particle writers.
namespace Nine
{
    public struct Range<T>
    {
        public T Min;
        public T Max;

        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }
    }
}
