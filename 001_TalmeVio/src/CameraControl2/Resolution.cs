/*
 * Stores a live-view width and height, with an aspect ratio derived from them once, when
 * constructed.
 */
using System;

namespace CameraControl2
{
    // Represent a live-view resolution, including its aspect ratio
    public class Resolution
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public float AspectRatio { get; set; }

        public Resolution(int w, int h)
        {
            Width = w;
            Height = h;
            // The division is done in float, so 1920x1080 gives about 1.778, and a zero height
            // yields infinity or NaN instead of an exception.
            AspectRatio = (float)w / h;
        }

        public override string ToString()
        {
            return String.Format("{0}x{1}", Width, Height);
        }
    }
}
