/*
 * Converts a System.Drawing bitmap into a WPF BitmapSource by way of a GDI bitmap handle, and
 * frees that handle with the gdi32 DeleteObject call once the conversion finishes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace RichTextBoxEx
{
    public static class BitmapHelper
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public static BitmapSource CreateBitmapSource(this Bitmap bitmap)
        {
            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // This runs even when the conversion throws, so the handle from GetHbitmap is
                // always released.
                DeleteObject(hBitmap);
            }
        }
    }
}
