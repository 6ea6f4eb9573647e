using System;
using System.Drawing;

namespace WebSailing
{
    /// <summary>
    /// A point that moves diagonally inside the box 0..width by 0..height and bounces off its
    /// edges.
    /// </summary>
    public class MovePoint
    {
        private int x;
        private int y;
        private int width;
        private int height;
        private int dx = 1;
        private int dy = 1;

        public MovePoint(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Moves step pixels on each axis, turning back on an axis where it would leave the box.
        /// </summary>
        public void Next(int step)
        {
            x = Move(x, ref dx, step, width);
            y = Move(y, ref dy, step, height);
        }

        private static int Move(int value, ref int direction, int step, int max)
        {
            int next = value + direction * step;
            if (next < 0 || next > max)
            {
                direction = -direction;
                next = value + direction * step;
            }
            return Math.Min(Math.Max(next, 0), max);
        }

        public static explicit operator Point(MovePoint p)
        {
            return new Point(p.x, p.y);
        }
    }
}
