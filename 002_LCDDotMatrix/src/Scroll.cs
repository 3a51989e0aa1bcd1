using System;

namespace LCDDotMatrix {
    public enum ScrollDirection {
        left,
        right
    }

    /// <summary>
    /// Scroll state of one display line: its offset in pixels, the way it moves and when it last
    /// bounced. BounceTime starts at DateTime.MinValue, so the first tick does not wait.
    /// </summary>
    public class Scroll {
        public int Offset;
        public ScrollDirection Direction;
        public DateTime BounceTime = DateTime.MinValue;

        public Scroll(int offset, ScrollDirection dir) {
            Offset = offset;
            Direction = dir;
        }
    }
}
