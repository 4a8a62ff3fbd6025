using System;
using System.Windows.Forms;
using DiagTool;
using Xunit;

[Collection("Form")]
public class SerialTests
{
    [Fact]
    public void PresetFrameArrivesWithItsCrc()
    {
        using (var port = new DevicePort())
        using (var h = new FormHarness())
        {
            port.Connect(h);
            Assert.EndsWith(" - " + port.Name, h.Form.Text);
            h.Get<ComboBox>("cbBatteryPresets").SelectedIndex = 6;
            byte[] frame = port.BmsFrame(22);
            Assert.Equal(new byte[] { 0xAA, 0x31, 0x01, 0x10, 0xa3, 0xE4, 0x00, 0x00, 0x48, 0x51, 0x32, 0x30, 0x32, 0x33, 0x54, 0x45, 0x53, 0x54, 0x52, 0x00, 0x33, 0x00 }, frame);
        }
    }
}
