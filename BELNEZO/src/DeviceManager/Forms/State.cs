/*
 * Five states; the default value 0 is DevicesListLoading, not Initial.
 */
using System.Windows.Forms;


namespace BELNEZO.DeviceManager.Forms
{
  public enum State
  {
    DevicesListLoading,
    Initial,
    UpdatesListLoading,
    UpdatesReadyToInstall,
    UpdatesInstalling
  }
}
