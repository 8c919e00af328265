using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Forms;
using Xunit;

namespace DeviceManager.Tests
{
    [Collection("Device Manager")]
    public class ConnectionTests
    {
        private readonly DeviceManagerFixture dm;

        public ConnectionTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void ChoosePhoneInSettingsThenConnect()
        {
            dm.Connect();
            Assert.True(dm.OnUi(() => dm.MenuItem("DISCONNECT").Enabled));
        }
    }
}
