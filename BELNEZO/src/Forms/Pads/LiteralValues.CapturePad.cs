/*
 * Capture formats use bit values except CRC at 0; OneShot is -1, making OnEvent 0.
 */
namespace BELNEZO.Forms.Pads
{
  public enum CaptureFormat : uint
  {
    CRC = 0x00,
    RLE = 0x01,
    PNG = 0x02,
    JPG = 0x04,
    LZW = 0x08
  }

  public enum CaptureMode
  {
    OneShot = -1,

    OnEvent,
    After1sec,
    After2sec,
    After3sec
  }

  public enum EventType
  {
    KeyDown,
    KeyUp
  }
}
