/*
 * Fallback processor whose Parse reads nothing from the reader and stores nothing, leaving the
 * packet bytes unconsumed.
 */
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    public class UnknownProcessor : IProcessor
    {
        #region IProcessor Members

        public void Parse(BigEndianReader reader)
        {
            return;
        }

        #endregion
    }
}
