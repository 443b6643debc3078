/*
 * Tests firmware update, config saving and updater start-up against a UsbDevice and the main form,
 * without real hardware. The firmware tests share a Update helper that records the result event
 * and the order of progress phases. Each test first deletes WFFLib.device, and Dispose deletes it
 * again and clears WFFLIB_UNPLUGGED, so no test inherits device state or the unplugged flag from
 * another. The SoftwareUpdateTests check that the arguments the main form builds for the updater
 * survive a round trip into UpdaterForm, and how RegistryManager places its values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyraTro.Core;
using Microsoft.Win32;
using Sydalix2Conf;
using Updater;
using Xunit;

namespace Tests
{
    public class FirmwareTests : IDisposable
    {
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WFFLIB_UNPLUGGED", null);
            File.Delete("WFFLib.device");
        }

        /// <summary>
        /// Runs one full update and returns the event type of OnFirmwareLoaded. The bootloader is
        /// started, the image is loaded into the device buffer, and only then is UpdateFirmware
        /// called. Each progress type is added once, at its first report, so phases keeps the order
        /// in which the phases began.
        /// </summary>
        private static EventTypes Update(UsbDevice device, byte[] firmware, List<ProgressTypes> phases)
        {
            JalvariaEventArgs result = null;
            device.OnFirmwareLoaded += (s, e) => result = (JalvariaEventArgs)e;
            device.OnProgressReport += (s, e) =>
            {
                // The list is locked because progress reports are recorded in handlers while the
                // test reads the same list afterwards.
                lock (phases)
                {
                    ProgressTypes type = ((JalvariaEventArgs)e).ProgressReport.type;
                    if (!phases.Contains(type))
                    {
                        phases.Add(type);
                    }
                }
            };
            device.RunBootloader();
            device.NactiFirmwareDoBufferu(new BinaryReader(new MemoryStream(firmware)));
            device.UpdateFirmware();
            // WaitFor must return true before OnFirmwareLoaded has set result; otherwise the
            // assertion fails instead of dereferencing null.
            Assert.True(Ui.WaitFor(() => result != null));
            return result.EventType;
        }

        [Fact]
        public void FirmwareIsErasedWrittenReadAndVerified()
        {
            File.Delete("WFFLib.device");
            byte[] firmware = new byte[40000];
            // A fixed seed gives the same 40000 bytes on every run, so a mismatch can be
            // reproduced.
            new Random(1).NextBytes(firmware);
            UsbDevice device = new UsbDevice(0x04D8, 0x003F);
            List<ProgressTypes> phases = new List<ProgressTypes>();

            Assert.Equal(EventTypes.ET_FwDone, Update(device, firmware, phases));
            Assert.Equal(new List<ProgressTypes> { ProgressTypes.FW_ERASE, ProgressTypes.FW_WRITE, ProgressTypes.FW_READ, ProgressTypes.FW_VERIFICATION }, phases);
            // BinFirmware is a private field read by Ui.Get; it can be longer than the image, so
            // only its first 40000 bytes are compared.
            byte[] buffer = Ui.Get<byte[]>(device, "BinFirmware");
            Assert.Equal(firmware, buffer.Take(firmware.Length));
            byte[] reply = new byte[64];
            // 0 is the first block; 39968 is 40000 - 32, the last full 32-byte block of the image;
            // 0xBFE0 is the block ending at 0xC000, past the written bytes, compared against
            // whatever the buffer holds there.
            foreach (uint address in new uint[] { 0, 39968, 0xBFE0 })
            {
                device.ReadFlash(address, reply);
                // The test expects the 32 flash bytes at offset 30 of the 64-byte reply.
                Assert.Equal(buffer.Skip((int)address).Take(32), reply.Skip(30).Take(32));
            }
        }

        [Fact]
        public void UpdateWaitsForAConfigWriteInFlight()
        {
            File.Delete("WFFLib.device");
            UsbDevice device = new UsbDevice(0x04D8, 0x003F);
            JalvariaEventArgs written = null;
            JalvariaEventArgs result = null;
            device.OnDataWritten += (s, e) => written = (JalvariaEventArgs)e;
            device.OnFirmwareLoaded += (s, e) => result = (JalvariaEventArgs)e;
            DataMapObject map = new DataMapObject(2048);
            new Random(2).NextBytes(map.GetRawData());
            // The clone keeps the bytes as they were at save time, for comparison with the values
            // read back later.
            byte[] config = (byte[])map.GetRawData().Clone();

            device.SaveConfig(map);
            // Runs the private timerUsbTaskSwitch_Tick handler once by reflection, as a timer tick
            // would, between saving the config and starting the update.
            typeof(UsbDevice).GetMethod("timerUsbTaskSwitch_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(device, new object[] { null, EventArgs.Empty });
            device.NactiFirmwareDoBufferu(new BinaryReader(new MemoryStream(new byte[1000])));
            device.UpdateFirmware();

            // Both events must arrive: the config write must finish with ET_WrConfigDone and the
            // update with ET_FwDone.
            Assert.True(Ui.WaitFor(() => result != null && written != null));
            Assert.Equal(EventTypes.ET_WrConfigDone, written.EventType);
            Assert.Equal(EventTypes.ET_FwDone, result.EventType);
            JalvariaEventArgs read = null;
            device.OnDataReaded += (s, e) => read = (JalvariaEventArgs)e;
            device.ReadConfig();
            Assert.True(Ui.WaitFor(() => read != null));
            // Reading the config after the update must return the bytes saved before it.
            Assert.Equal(config, read.m_map.GetRawData());
        }

        [Fact]
        public void UnpluggedDeviceFailsTheUpdate()
        {
            // With this variable set, the update is expected to end with ET_FwFailed; Dispose
            // clears it again.
            Environment.SetEnvironmentVariable("WFFLIB_UNPLUGGED", "1");
            Assert.Equal(EventTypes.ET_FwFailed, Update(new UsbDevice(0x04D8, 0x003F), new byte[100], new List<ProgressTypes>()));
        }
    }

    public class SoftwareUpdateTests
    {
        [Fact]
        public void UpdaterGetsManifestProgramLanguageAndTranslateMode()
        {
            MainForm form = new MainForm();
            // Translator mode is switched off right after the call so that later tests see the
            // default mode.
            TranslatorObject.SetTranslatorMode(true);
            string arguments = form.GetUpdaterArguments("http://127.0.0.1:8000/sw/1.2.0.0/manifest.xml");
            TranslatorObject.SetTranslatorMode(false);
            Ui.Dispose(form);

            // The argument string is read as a sequence of quoted values: it is split on the
            // quote-space-quote separator and the outer quotes are trimmed.
            string[] args = arguments.Split(new[] { "\" \"" }, StringSplitOptions.None).Select(a => a.Trim('"')).ToArray();
            UpdaterForm updater = new UpdaterForm(args);
            // The four labels are expected to show the program path, the manifest URL, the
            // translate mode and the language in that order.
            Assert.Equal(typeof(MainForm).Assembly.Location, Ui.Get<Label>(updater, "updaterFormLabel1").Text);
            Assert.Equal("http://127.0.0.1:8000/sw/1.2.0.0/manifest.xml", Ui.Get<Label>(updater, "updaterFormLabel2").Text);
            Assert.Equal("True", Ui.Get<Label>(updater, "updaterFormLabel4").Text);
            Assert.Equal(TranslatorObjectLanguage(), Ui.Get<Label>(updater, "updaterFormLabel5").Text);
        }

        private static string TranslatorObjectLanguage()
        {
            // CreateSubKey opens the key, creating it if absent; the language defaults to "en"
            // when no value is stored.
            return new RegistryManager(Registry.CurrentUser.CreateSubKey(@"Software\Sydalix2Conf\MainForm")).GetValue("Language", "en");
        }

        [Fact]
        public void RegistryManagerKeepsAValueUnderTheParentKey()
        {
            RegistryManager manager = new RegistryManager(Registry.CurrentUser.CreateSubKey(@"Software\Sydalix2ConfTests\Child"));
            Assert.Equal("en", manager.GetValue("Language", "en"));
            manager.SetValue("Language", "cz");
            RegistryManager again = new RegistryManager(Registry.CurrentUser.CreateSubKey(@"Software\Sydalix2ConfTests\Other"));
            // A value set through the Child key is read back through the Other key, so it is
            // expected under their shared parent.
            Assert.Equal("cz", again.GetValue("Language", "en"));
            // The whole test key tree is removed so the next run starts with the default "en".
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Sydalix2ConfTests");
        }
    }
}
