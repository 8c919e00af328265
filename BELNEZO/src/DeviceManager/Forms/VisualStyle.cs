/*
 * Visual style choices; Default is 0, so an unset value selects it.
 */
namespace BELNEZO.DeviceManager.Forms
{
  public enum VisualStyle
  {
    Default,
    Standard,
    Office2000,
    OfficeXp,
    Office2003,
    VisualStudio2005,
    Office2007
  }
}
