/*
 * Decodes an animated GIF held in a System.Drawing bitmap into WPF images and delays for each
 * frame. Assigning GifBitmap does all the work at once. It clears Frames and Delays, reads the
 * loop flag, then selects each time frame in turn, copies it, makes it transparent and converts it
 * through BitmapHelper. Outside code can only read Repeat, Frames and Delays, and they change only
 * through that assignment.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;

namespace RichTextBoxEx
{
    public class GifDecoder
    {
        public const int MinDelay = 50;

        private bool repeat;

        private ReadOnlyCollection<BitmapSource> frames;

        private ReadOnlyCollection<int> delays;

        private Bitmap gifBitmap;

        public Bitmap GifBitmap
        {
            get { return gifBitmap; }
            set
            {
                gifBitmap = value;

                // Both are cleared first, so a null bitmap, a bitmap with no time frames, or an
                // exception during decoding leaves them null rather than stale.
                Frames = null;
                Delays = null;

                if (gifBitmap != null)
                {
                    // A stored loop count of 0 means the animation loops forever; when the
                    // property is absent Repeat keeps its previous value.
                    byte[] loop = GetPropertyValue(0x5101);
                    if (loop != null) Repeat = BitConverter.ToUInt16(loop, 0) == 0;

                    int frameCount = gifBitmap.GetFrameCount(FrameDimension.Time);
                    if (frameCount > 0)
                    {
                        int[] delays = new int[frameCount];
                        BitmapSource[] frames = new BitmapSource[frameCount];

                        byte[] delayBuffer = GetPropertyValue(0x5100);

                        for (int i = 0; i < frameCount; i++)
                        {
                            // Each frame takes four bytes. When the delay data is missing or too
                            // short, that frame's delay stays 0.
                            if (delayBuffer != null && delayBuffer.Length > i * 4)
                            {
                                // The stored value is scaled by ten, a zero becomes 100, and
                                // anything below MinDelay is raised to it: 3 gives 30 then 50, 8
                                // gives 80, and 0 gives 100.
                                delays[i] = BitConverter.ToInt32(delayBuffer, i * 4) * 10;
                                if (delays[i] == 0) delays[i] = 100;
                                delays[i] = Math.Max(MinDelay, delays[i]);
                            }

                            // SelectActiveFrame changes which frame gifBitmap exposes, so the copy
                            // below must come after it.
                            gifBitmap.SelectActiveFrame(FrameDimension.Time, i);

                            using (Bitmap frame = new Bitmap(gifBitmap))
                            {
                                frame.MakeTransparent();
                                frames[i] = frame.CreateBitmapSource();
                            }
                        }

                        Delays = new ReadOnlyCollection<int>(delays);
                        Frames = new ReadOnlyCollection<BitmapSource>(frames);
                    }
                }
            }
        }

        public bool Repeat
        {
            get { return repeat; }
            private set { repeat = value; }
        }

        public ReadOnlyCollection<BitmapSource> Frames
        {
            get { return frames; }
            private set { frames = value; }
        }

        public ReadOnlyCollection<int> Delays
        {
            get { return delays; }
            private set { delays = value; }
        }

        private byte[] GetPropertyValue(int propertyId)
        {
            // Returns null when the bitmap lacks the property.
            if (Array.IndexOf(gifBitmap.PropertyIdList, propertyId) < 0) return null;
            return gifBitmap.GetPropertyItem(propertyId).Value;
        }
    }
}
