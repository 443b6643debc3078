/*
 * xUnit tests for DataMapObject conversions, the UsbDevice jobs run against the WFFLib library in
 * stubs, the peripheral and phone rows, and the main window's load and save. UsbDevice reports
 * each job through an event that is raised only when the message loop runs, so the helpers clear
 * the recorded args, start the job and pump with Ui.WaitFor until the event arrives. The library
 * keeps config and the bootloader flag in WFFLib.device, so tests delete that file before and
 * after they run. Environment variables switch the library's status bytes and unplugged state and
 * are reset in Dispose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CyraTro.Core;
using Sydalix2Conf;
using Xunit;

namespace Tests
{
    public class DataMapObjectTests
    {
        [Fact]
        public void ControlTextsConvertToBytesAndBack()
        {
            DataMapObject map = new DataMapObject(64);
            TextBox tb = new TextBox();
            // Byte 4 is preset to show that the 4-byte field write leaves it alone.
            map.GetRawData()[4] = 0x55;
            // Diacritics are stripped and the text is padded with zero, so "Kůň" becomes K, u, n,
            // 0.
            tb.Text = "Kůň";
            map.GetObjString(tb, 0, 4);
            Assert.Equal(new byte[] { (byte)'K', (byte)'u', (byte)'n', 0, 0x55 }, new ArraySegment<byte>(map.GetRawData(), 0, 5));
            // Seventeen characters into a 16-byte field are cut to 16, as the read-back below
            // shows.
            tb.Text = "0123456789ABCDEFG";
            map.GetObjString(tb, 16, 16);
            // 4660 is 0x1234, stored low byte first at 49 and 50.
            tb.Text = "4660";
            map.GetObjUInt16String(tb, 49);
            Assert.Equal(new byte[] { 0x34, 0x12 }, new ArraySegment<byte>(map.GetRawData(), 49, 2));
            // Empty text stored as a byte gives 0.
            tb.Text = "";
            map.GetObjByteToString(tb, 52);
            Assert.Equal(0, map.GetRawData()[52]);

            map.SetObjString(tb, 0, 16);
            Assert.Equal("Kun", tb.Text);
            map.SetObjString(tb, 16, 16);
            Assert.Equal("0123456789ABCDEF", tb.Text);
            map.SetObjUInt16String(tb, 49);
            Assert.Equal("4660", tb.Text);
            // Byte 4 holds 0x55, which is shown as decimal "85".
            map.SetObjByteToString(tb, 4);
            Assert.Equal("85", tb.Text);
        }

        [Fact]
        public void SetRawDataCopiesTheBytes()
        {
            DataMapObject map = new DataMapObject(4);
            byte[] source = { 1, 2, 3, 4, 5 };
            // Five bytes into a 4-byte map keep the first four, and the later change to source
            // must not reach the map, so the bytes are copied.
            map.SetRawData(source);
            source[0] = 9;
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, map.GetRawData());
        }
    }

    public class UsbDeviceTests : IDisposable
    {
        private JalvariaEventArgs m_status, m_read, m_written;
        private UsbDevice m_device;

        public UsbDeviceTests()
        {
            // A leftover device file would restore old config or the bootloader flag in the
            // library constructor.
            File.Delete("WFFLib.device");
            m_device = new UsbDevice(0x04D8, 0x003F);
            m_device.OnStatusLoaded += (s, e) => m_status = (JalvariaEventArgs)e;
            m_device.OnDataReaded += (s, e) => m_read = (JalvariaEventArgs)e;
            m_device.OnDataWritten += (s, e) => m_written = (JalvariaEventArgs)e;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WFFLIB_STATUS", null);
            Environment.SetEnvironmentVariable("WFFLIB_UNPLUGGED", null);
            File.Delete("WFFLib.device");
        }

        /// <summary>
        /// Fails the test if no event arrives within the ten seconds WaitFor allows.
        /// </summary>
        private EventTypes Status()
        {
            m_status = null;
            m_device.ReadStatus();
            Assert.True(Ui.WaitFor(() => m_status != null));
            return m_status.EventType;
        }

        private EventTypes Read()
        {
            m_read = null;
            m_device.ReadConfig();
            Assert.True(Ui.WaitFor(() => m_read != null));
            return m_read.EventType;
        }

        private EventTypes Write(DataMapObject map)
        {
            m_written = null;
            m_device.SaveConfig(map);
            Assert.True(Ui.WaitFor(() => m_written != null));
            return m_written.EventType;
        }

        [Fact]
        public void ConfigWrittenIsReadBack()
        {
            // 2048 bytes matches the library's config size; marks at the start, the middle and the
            // last byte check that every 32-byte block makes the round trip.
            DataMapObject map = new DataMapObject(2048);
            map.GetRawData()[0] = 1;
            map.GetRawData()[1000] = 2;
            map.GetRawData()[2047] = 3;
            Assert.Equal(EventTypes.ET_WrConfigDone, Write(map));
            // A snapshot, so the comparison uses the bytes as they were sent.
            byte[] written = (byte[])map.GetRawData().Clone();
            Assert.Equal(EventTypes.ET_RdConfigDone, Read());
            Assert.Equal(written, m_read.m_map.GetRawData());
        }

        [Fact]
        public void StatusMapHoldsTheDeviceStatus()
        {
            // The library puts these hex bytes from reply byte 1, so the fourth entry, 00, lands
            // at index 4, and 03 34 12 land at indexes 11 to 13; byte 0 echoes the status command,
            // 20.
            Environment.SetEnvironmentVariable("WFFLIB_STATUS", "00 40 80 00 00 00 00 00 00 00 03 34 12");
            Assert.Equal(EventTypes.ET_StatusLoaded, Status());
            byte[] status = m_status.m_map.GetRawData();
            Assert.Equal(20, status[0]);
            Assert.Equal(0x40, status[2]);
            Assert.Equal(0x80, status[3]);
            Assert.Equal(new byte[] { 3, 0x34, 0x12 }, new ArraySegment<byte>(status, 11, 3));
        }

        [Fact]
        public void BootloaderAnswersEveryJobWithBootmode()
        {
            // In bootloader mode the library answers config and status requests with BOOTMODE, so
            // all three jobs must report ET_BootEntered until RunFW clears the flag.
            m_device.RunBootloader();
            Assert.Equal(EventTypes.ET_BootEntered, Status());
            Assert.Equal(EventTypes.ET_BootEntered, Read());
            Assert.Equal(EventTypes.ET_BootEntered, Write(new DataMapObject(2048)));
            m_device.RunFW();
            Assert.Equal(EventTypes.ET_StatusLoaded, Status());
        }

        [Fact]
        public void UnpluggedDeviceFailsEveryJob()
        {
            // Every library call then fails, and each job must report its own failure type.
            Environment.SetEnvironmentVariable("WFFLIB_UNPLUGGED", "1");
            Assert.Equal(EventTypes.ET_StatusLoadFailed, Status());
            Assert.Equal(EventTypes.ET_RdConfigFailed, Read());
            Assert.Equal(EventTypes.ET_WrConfigFailed, Write(new DataMapObject(2048)));
        }
    }

    public class RowTests
    {
        public RowTests()
        {
            TranslatorObject.InitTranslation("en");
        }

        [Fact]
        public void PerComponentRecordRoundTrips()
        {
            PerComponent source = new PerComponent(new ToolTip());
            source.CompName = "Door";
            source.Text1 = "t1";
            source.CompType = "3";
            source.SerialNumber = "4660";
            source.Setting1 = "7";
            source.IsLearned = true;
            source.Blocking = "1";

            PerComponent copy = new PerComponent(new ToolTip());
            // Copying through the Data map must keep each field; the fields never set come back as
            // empty text and "0", and blocking 1 labels the button "Unblock".
            copy.Data = source.Data;
            Assert.Equal(new[] { "Door", "t1", "", "3", "4660", "1", "7", "0" },
                new[] { copy.CompName, copy.Text1, copy.Text2, copy.CompType, copy.SerialNumber, copy.Blocking, copy.Setting1, copy.Setting2 });
            Assert.True(copy.IsLearned);
            Assert.Equal("Unblock", Ui.Get<Button>(copy, "perCompButton2").Text);
        }

        [Fact]
        public void PerComponentStateTexts()
        {
            PerComponent row = new PerComponent(new ToolTip());
            Label label = Ui.Get<Label>(row, "perCompLabel3");
            // On a row not learned, 0x80 reads "Empty"; on a learned row of type 1, 0, 0x40 and
            // 0xC0 read as OK, low battery and lost signal.
            row.State = 0x80;
            Assert.Equal("Empty", label.Text);
            row.CompType = "1";
            row.IsLearned = true;
            row.State = 0;
            Assert.Equal("OK", label.Text);
            row.State = 0x40;
            Assert.Equal("Battery low", label.Text);
            row.State = 0xC0;
            Assert.Equal("Signal lost", label.Text);
        }

        [Fact]
        public void PhoneLineConfigStringAndValidation()
        {
            Sydalix2Conf.PhoneLineControl line = new Sydalix2Conf.PhoneLineControl();
            int changes = 0;
            line.OnValidationChanged += (s, e) => changes++;
            // Four flag characters round-trip; the invalid and then valid number give two
            // validation events.
            line.ConfigString = "1010";
            Assert.Equal("1010", line.ConfigString);
            line.PhoneNumber.Text = "12a";
            Assert.False(line.IsValid);
            line.PhoneNumber.Text = "123";
            Assert.True(line.IsValid);
            Assert.Equal(2, changes);
        }
    }

    public class MainFormTests
    {
        [Fact]
        public void ConfigFillsRowsAndSaveBuildsTheSameMap()
        {
            // MainForm opens a device, so stale saved device state is removed first.
            File.Delete("WFFLib.device");
            MainForm form = new MainForm();
            DataMapObject map = new DataMapObject(2048);
            byte[] raw = map.GetRawData();
            // Record 1 starts at 64 in 64-byte steps: name at 0, type 3 at 48 and serial 4660 at
            // 49 and 50, low byte first. Record 0 stays zero and must load as not learned.
            System.Text.Encoding.ASCII.GetBytes("Door").CopyTo(raw, 64);
            raw[64 + 48] = 3;
            raw[64 + 49] = 0x34;
            raw[64 + 50] = 0x12;
            raw[64 + 51] = 1;
            System.Text.Encoding.ASCII.GetBytes("123").CopyTo(raw, 640 + 20);
            raw[640 + 20 + 16] = 1;
            raw[640 + 20 + 18] = 1;

            form.LoadConfig(map);
            PerComponent[] rows = Ui.Get<PerComponent[]>(form, "m_perComponents");
            Sydalix2Conf.PhoneLineControl[] lines = Ui.Get<Sydalix2Conf.PhoneLineControl[]>(form, "m_phoneLines");
            Assert.False(rows[0].IsLearned);
            Assert.Equal(new[] { "Door", "3", "4660", "1" }, new[] { rows[1].CompName, rows[1].CompType, rows[1].SerialNumber, rows[1].Blocking });
            Assert.True(rows[1].IsLearned);
            Assert.Equal("123", lines[1].PhoneNumber.Text);
            Assert.Equal("1010", lines[1].ConfigString);

            // Saving must rebuild exactly the loaded bytes, so any byte that loading reads but
            // saving drops fails this.
            form.SaveConfig();
            Assert.Equal(raw, Ui.Get<DataMapObject>(form, "m_configMap").GetRawData());
            // Stops the device's own timer before disposing, so its jobs do not run into later
            // tests.
            Ui.Dispose(form);
            File.Delete("WFFLib.device");
        }
    }
}
