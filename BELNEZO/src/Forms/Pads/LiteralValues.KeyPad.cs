/*
 * Keypad layout types and a Host or Target side, both numbered from 0.
 */
namespace BELNEZO.Forms.Pads
{
  public enum KeyPadType
  {
    Standard,
    Extended,
    User
  }

  public enum Source
  {
    Host,
    Target
  }
}
