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
                // The decoded rows are 3 * width bytes, so width 100 gives a 300-byte row in 24bpp.
                // Each row is copied into the Bitmap's own buffer, whose stride may be padded.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte[] row = new byte[3 * width];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(IntPtr.Add(outBuf, y * 3 * width), row, 0, row.Length);
                    Marshal.Copy(row, 0, IntPtr.Add(data.Scan0, y * data.Stride), row.Length);
                }
                bitmap.UnlockBits(data);
                return bitmap;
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
