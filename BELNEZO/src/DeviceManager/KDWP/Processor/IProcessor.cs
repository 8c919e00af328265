/*
 * Declares one parse step that reads its data from a BigEndianReader.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
  public interface IProcessor
  {
    void Parse(BigEndianReader reader);
  }
}
