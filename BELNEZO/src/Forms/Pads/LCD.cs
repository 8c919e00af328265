/*
 * Mutable state for an LCD capture: native capture and descriptor structs, image length, input and
 * output positions, a progress step and the image buffer.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Forms.Pads
{
    public class LCD
    {
        public dcp_lcd_capture mCapture = new dcp_lcd_capture();
        public dcp_lcd_descr mLCD = new dcp_lcd_descr();
        public uint mImgLen = 0;
        public uint mImgInPos = 0;
        public uint mImgOutPos = 0;
        public float mProgressDelta = 0;
        public byte[] imageBuffer;

        public LCD()
        {
        }
    }
}
