/*
 * Groups four integer properties into one value type; all start at zero.
 */
using System;

namespace SLXnaGameLib {
    public struct Frame {
        public int Current { get; set; }
        public int Num { get; set; }
        public int TimeSpan { get; set; }
        public int Count { get; set; }
    }
}
