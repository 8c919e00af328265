using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BELNEZO.Forms.Pads
{
    //
    // Summary:
    //     Contains methods used when interoping with unmanaged code.
    internal static class NativeMethods
    {
        [DllImport("imgtools.dll")]
        internal static extern IntPtr IET_DecodeImage(int type, int width, int height, int color, IntPtr buffer, ref int length);

        [DllImport("User32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        public static System.Drawing.Bitmap DecodeImage(byte[] imageData, int mode, int width, int height, int color)
        {
            try
            {
                int length = imageData.Length;
                IntPtr inBuf = Marshal.AllocHGlobal(length);
                Marshal.Copy(imageData, 0, inBuf, length);
                // The height and width arguments are passed to IET_DecodeImage in the order
                // height, width, unlike this method's own parameter order.
                IntPtr outBuf = IET_DecodeImage(mode, height, width, color, inBuf, ref length);
                Marshal.FreeHGlobal(inBuf);
                // The stride is 3 * width bytes, so width 100 gives a 300-byte row in 24bpp. The
                // Bitmap wraps outBuf directly, and the buffer must stay valid for as long as the
                // Bitmap lives.
                return new System.Drawing.Bitmap(width, height, 3 * width, System.Drawing.Imaging.PixelFormat.Format24bppRgb, outBuf);
            }
            catch
            {
                // Any failure, such as a null imageData or an allocation error, yields a null
                // result instead of an exception.
                return null;
            }
        }
    }
}
