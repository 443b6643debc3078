/*
 * Reads the device's configuration over USB at startup and splits it into per-slot records and
 * phone-line fields. Any slot change or the save menu item gathers those fields back and writes
 * the whole configuration to the device. A timer polls the device status, which updates each
 * slot's state and can hand a transmitting peripheral to a slot waiting to learn one. A software
 * checker and a firmware checker share one set of handlers and the m_updateCheckFailed flag, which
 * is reset before every check. A language menu is built from the .lng files, and the chosen
 * language is stored in the registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CyraTro.Core;
using CyraTro.Updater;
using Microsoft.Win32;

namespace Sydalix2Conf
{
    /// <summary>
    /// The main window: 10 peripheral slots and 4 phone lines, filled from the device's config
    /// and kept up to date from its status.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The USB device is opened by this vendor and product ID pair.
        /// </summary>
        private const int USB_VID = 0x04D8;
        private const int USB_PID = 0x003F;

        // Config map: slot i (1..10) at (i - 1) * 64, phone line j (0..3) at 640 + j * 20,
        // its number (16 bytes), then its four check boxes.
        private const int SLOT_SIZE = 64;
        private const int PHONE_COUNT = 4;
        private const int PHONE_OFFSET = 640;
        private const int PHONE_SIZE = 20;
        private const int PHONE_NUMBER_SIZE = 16;

        // Status map: byte 0 the echoed command, bytes 1..10 the state of slots 1..10, byte 11
        // the type of a peripheral now transmitting, bytes 12 and 13 its serial, low byte first.
        private const int STATUS_STATE = 1;
        private const int STATUS_LEARN_TYPE = 11;
        private const int STATUS_LEARN_SERIAL = 12;

        /// <summary>
        /// One ToolTip is shared by the form, every slot control, the checkers and each message
        /// box, so the translator updates all tool tips in one place.
        /// </summary>
        private ToolTip m_toolTip;
        private UsbDevice m_usbDevice;
        private PerComponent[] m_perComponents;
        private PhoneLineControl[] m_phoneLines;
        /// <summary>
        /// Keeps the last configuration read from the device, so SaveConfig starts from those bytes
        /// and overwrites only the slot and phone fields.
        /// </summary>
        private DataMapObject m_configMap;
        private RegistryManager m_registry;
        private string m_language;
        private UpdateChecker m_swChecker;
        private UpdateChecker m_fwChecker;
        /// <summary>
        /// Shared by both checkers and set by the error handler, so a check that has failed does
        /// not go on to act in the done handler.
        /// </summary>
        private bool m_updateCheckFailed;

        public MainForm()
        {
            InitializeComponent();
            m_toolTip = new ToolTip();
            // The language is kept per user; the manager writes to the parent of the key given.
            m_registry = new RegistryManager(Registry.CurrentUser.CreateSubKey(@"Software\Sydalix2Conf\MainForm"));
            m_language = m_registry.GetValue("Language", "en");
            TranslatorObject.InitTranslation(m_language);
            // The path is relative to the working directory, and Directory.GetFiles throws if the
            // lng folder is missing.
            foreach (string file in Directory.GetFiles("lng", "*.lng"))
            {
                string language = Path.GetFileNameWithoutExtension(file);
                // Files starting with help_ sit in the same folder but are not offered as
                // languages.
                if (!language.StartsWith("help_"))
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(language);
                    item.Name = language;
                    item.Checked = (language == m_language);
                    item.Click += languageMenuItem_Click;
                    mainFormMenuItem6.DropDownItems.Add(item);
                }
            }

            m_perComponents = new PerComponent[(int)Const.PER_COUNT];
            for (int i = 0; i < m_perComponents.Length; i++)
            {
                m_perComponents[i] = new PerComponent(m_toolTip);
                m_perComponents[i].Index = i + 1;
                // Slots are stacked 34 pixels apart, so slot index 2 sits at y = 88.
                m_perComponents[i].Location = new System.Drawing.Point(8, 20 + i * 34);
                m_perComponents[i].OnPerypheryChanged += perComponent_OnPerypheryChanged;
                mainFormGroupBox1.Controls.Add(m_perComponents[i]);
            }
            m_phoneLines = new PhoneLineControl[PHONE_COUNT];
            for (int j = 0; j < m_phoneLines.Length; j++)
            {
                m_phoneLines[j] = new PhoneLineControl();
                m_phoneLines[j].Text = (j + 1) + ".";
                m_phoneLines[j].Location = new System.Drawing.Point(8, 36 + j * 24);
                m_phoneLines[j].OnValidationChanged += phoneLine_OnValidationChanged;
                mainFormGroupBox2.Controls.Add(m_phoneLines[j]);
            }
            m_configMap = new DataMapObject((int)Const.DATA_CONFIG_SIZE);

            // Translation runs after the dynamic slot and phone controls are added, so their texts
            // and tool tips are translated too.
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
            TranslatorObject.TranslateMenu(menuStrip1);

            m_usbDevice = new UsbDevice(USB_VID, USB_PID);
            m_usbDevice.OnStatusLoaded += usbDevice_OnStatusLoaded;
            m_usbDevice.OnDataReaded += usbDevice_OnDataReaded;
            m_usbDevice.OnDataWritten += usbDevice_OnDataWritten;
            m_usbDevice.OnFirmwareLoaded += usbDevice_OnFirmwareLoaded;
            m_usbDevice.OnProgressReport += usbDevice_OnProgressReport;
            // The result arrives through OnDataReaded, which calls LoadConfig when the read
            // succeeds.
            m_usbDevice.ReadConfig();
            // Each timer tick asks for the status, and the answer comes back through
            // OnStatusLoaded.
            timer1.Start();

            Version version = typeof(MainForm).Assembly.GetName().Version;
            m_swChecker = new UpdateChecker(Properties.Settings.Default.UpdateServer, "version.xml", version, true, m_toolTip);
            m_fwChecker = new UpdateChecker(Properties.Settings.Default.UpdateServer, "version.xml", version, false, m_toolTip);
            // The firmware checker is started only from its menu item, so it is manual from the
            // start and reports both "no update" and failures.
            m_fwChecker.IsManual = true;
            foreach (UpdateChecker checker in new[] { m_swChecker, m_fwChecker })
            {
                checker.OnUpdateCheckDone += updateChecker_OnUpdateCheckDone;
                checker.OnUpdateCheckError += updateChecker_OnUpdateCheckError;
                checker.OnStartUpdateSw += updateChecker_OnStartUpdateSw;
            }
        }

        /// <summary>
        /// The silent software update check runs once the window's message loop does.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Clears the flag left by any earlier check before the silent startup check runs.
            m_updateCheckFailed = false;
            m_swChecker.CheckSwNewUpdateAsync();
        }

        /// <summary>
        /// The arguments Updater.exe gets: the manifest, this program, the language and the
        /// translate mode.
        /// </summary>
        public string GetUpdaterArguments(string manifestPath)
        {
            // Each argument is quoted and wrapped in -X{...}. For example, manifest m.xml,
            // language en and CanTranslate false give "-M{m.xml}" "-E{<exe path>}" "-L{en}"
            // "-T{False}".
            return "\"-M{" + manifestPath + "}\" \"-E{" + typeof(MainForm).Assembly.Location + "}\" \"-L{" + m_language + "}\" \"-T{" + TranslatorObject.CanTranslate + "}\"";
        }

        /// <summary>
        /// Fills the slots and the phone lines from a config map.
        /// </summary>
        public void LoadConfig(DataMapObject map)
        {
            // The whole incoming map is kept, so bytes outside the slot and phone fields survive
            // into the next SaveConfig.
            m_configMap.SetRawData(map.GetRawData());
            byte[] raw = m_configMap.GetRawData();
            for (int i = 0; i < m_perComponents.Length; i++)
            {
                // Each slot gets a new 64-byte record. Slot index 3, for example, takes bytes
                // 192..255, so editing a slot changes the config bytes only when SaveConfig copies
                // them back.
                DataMapObject record = new DataMapObject(SLOT_SIZE);
                Array.Copy(raw, i * SLOT_SIZE, record.GetRawData(), 0, SLOT_SIZE);
                m_perComponents[i].Data = record;
            }
            for (int j = 0; j < m_phoneLines.Length; j++)
            {
                int offset = PHONE_OFFSET + j * PHONE_SIZE;
                // The number's 16 bytes at this line's offset are passed between the map and the
                // line's PhoneNumber by the map's string helper.
                m_configMap.SetObjString(m_phoneLines[j].PhoneNumber, offset, PHONE_NUMBER_SIZE);
                string config = "";
                for (int k = 0; k < 4; k++)
                {
                    // A nonzero byte becomes '1', so check bytes 0, 5, 0, 1 give "0101".
                    config += (raw[offset + PHONE_NUMBER_SIZE + k] != 0) ? "1" : "0";
                }
                m_phoneLines[j].ConfigString = config;
            }
        }

        /// <summary>
        /// Builds the config map from the slots and the phone lines and writes it to the device.
        /// </summary>
        public void SaveConfig()
        {
            byte[] raw = m_configMap.GetRawData();
            for (int i = 0; i < m_perComponents.Length; i++)
            {
                // This is the reverse of LoadConfig: each slot's 64 bytes go back to offset i *
                // 64.
                Array.Copy(m_perComponents[i].Data.GetRawData(), 0, raw, i * SLOT_SIZE, SLOT_SIZE);
            }
            for (int j = 0; j < m_phoneLines.Length; j++)
            {
                int offset = PHONE_OFFSET + j * PHONE_SIZE;
                m_configMap.GetObjString(m_phoneLines[j].PhoneNumber, offset, PHONE_NUMBER_SIZE);
                string config = m_phoneLines[j].ConfigString;
                for (int k = 0; k < 4; k++)
                {
                    // ConfigString needs at least four characters, or config[k] throws. Any
                    // character other than '1' is written as 0.
                    raw[offset + PHONE_NUMBER_SIZE + k] = (byte)((config[k] == '1') ? 1 : 0);
                }
            }
            m_usbDevice.SaveConfig(m_configMap);
        }

        private void ShowDeviceState(string tag)
        {
            // Stores the tag on the label, then runs the translator over that label alone, so the
            // shown state follows the current language.
            mainFormLabel1.Tag = tag;
            TranslatorObject.TranslateTextsAntToolTips(mainFormLabel1, m_toolTip);
        }

        /// <summary>
        /// Shows each slot's state, and hands a transmitting peripheral to the slot that waits to
        /// learn one.
        /// </summary>
        private void usbDevice_OnStatusLoaded(object sender, EventArgs e)
        {
            // Assumes the device raises JalvariaEventArgs; any other type throws
            // InvalidCastException here.
            JalvariaEventArgs args = (JalvariaEventArgs)e;
            if (args.EventType == EventTypes.ET_StatusLoaded)
            {
                byte[] status = args.m_map.GetRawData();
                ShowDeviceState("TAG_CONNECTED");
                for (int i = 0; i < m_perComponents.Length; i++)
                {
                    m_perComponents[i].State = status[STATUS_STATE + i];
                    // A nonzero type byte means a peripheral is transmitting, and every slot with
                    // IsWaiting set takes it.
                    if (status[STATUS_LEARN_TYPE] != 0 && m_perComponents[i].IsWaiting)
                    {
                        PerComponent per = m_perComponents[i];
                        per.CompType = status[STATUS_LEARN_TYPE].ToString();
                        // The serial is little-endian, so bytes 0x34 and 0x12 give 0x1234, which
                        // is 4660.
                        per.SerialNumber = (status[STATUS_LEARN_SERIAL] | (status[STATUS_LEARN_SERIAL + 1] << 8)).ToString();
                        // Cleared before the dialog is queued, so the next timer poll does not
                        // hand the same peripheral to this slot again.
                        per.IsWaiting = false;
                        // BeginInvoke queues the modal dialog on the window's thread, so this
                        // handler returns before the dialog opens.
                        BeginInvoke((MethodInvoker)per.ShowEditFormDialog);
                    }
                }
            }
            else
            {
                // Any other event means either the bootloader is running or the device is not
                // reachable.
                ShowDeviceState((args.EventType == EventTypes.ET_BootEntered) ? "TAG_BOOTLOADER" : "TAG_NOT_CONNECTED");
            }
        }

        private void usbDevice_OnDataReaded(object sender, EventArgs e)
        {
            JalvariaEventArgs args = (JalvariaEventArgs)e;
            if (args.EventType == EventTypes.ET_RdConfigDone)
            {
                LoadConfig(args.m_map);
            }
            else
            {
                ShowDeviceState((args.EventType == EventTypes.ET_BootEntered) ? "TAG_BOOTLOADER" : "TAG_NOT_CONNECTED");
            }
        }

        private void usbDevice_OnDataWritten(object sender, EventArgs e)
        {
            JalvariaEventArgs args = (JalvariaEventArgs)e;
            if (args.EventType != EventTypes.ET_WrConfigDone)
            {
                // Any event other than a completed write is reported as a failed save.
                SydalixMessageBox mb = new SydalixMessageBox(m_toolTip, "TAG_SAVE_FAILED", MessageBoxButtons.OK);
                mb.ShowDialog();
            }
        }

        private void usbDevice_OnFirmwareLoaded(object sender, EventArgs e)
        {
            JalvariaEventArgs args = (JalvariaEventArgs)e;
            SydalixMessageBox mb = new SydalixMessageBox(m_toolTip, (args.EventType == EventTypes.ET_FwDone) ? "TAG_FW_DONE" : "TAG_FW_FAILED", MessageBoxButtons.OK);
            mb.ShowDialog();
            // The bar is reset only after the modal message box is closed.
            progressBar1.Value = 0;
        }

        /// <summary>
        /// Raised on the firmware workers' threads.
        /// </summary>
        private void usbDevice_OnProgressReport(object sender, EventArgs e)
        {
            JalvariaEventArgs args = (JalvariaEventArgs)e;
            // Math.Min caps any report above 100, so 104 is shown as 100.
            BeginInvoke((MethodInvoker)delegate { progressBar1.Value = Math.Min(args.ProgressReport.Percentage, 100); });
        }

        private void updateChecker_OnUpdateCheckDone(object sender, EventArgs e)
        {
            UpdateChecker checker = (UpdateChecker)sender;
            UpdaterEventArgs args = (UpdaterEventArgs)e;
            // The error handler has already run for this check, so the result is ignored.
            if (m_updateCheckFailed)
            {
                return;
            }
            if (args.IsNewVersion && args.UpdateType == "SW")
            {
                checker.ShowDialog();
            }
            else if (args.IsNewVersion)
            {
                // The device is switched to its bootloader, the checker's firmware stream is
                // loaded into the device buffer, and then the update is started.
                m_usbDevice.RunBootloader();
                m_usbDevice.NactiFirmwareDoBufferu(checker.GetFwStream());
                m_usbDevice.UpdateFirmware();
            }
            else if (checker.IsManual)
            {
                SydalixMessageBox mb = new SydalixMessageBox(m_toolTip, "TAG_NO_UPDATE", MessageBoxButtons.OK);
                mb.ShowDialog();
            }
        }

        /// <summary>
        /// Raised on the checker's worker thread, before its OnUpdateCheckDone.
        /// </summary>
        private void updateChecker_OnUpdateCheckError(object sender, EventArgs e)
        {
            // Set even for silent checks, so the done handler that follows does nothing.
            m_updateCheckFailed = true;
            if (((UpdateChecker)sender).IsManual)
            {
                // Marshals the message box onto the window's thread.
                BeginInvoke((MethodInvoker)delegate
                {
                    SydalixMessageBox mb = new SydalixMessageBox(m_toolTip, "TAG_UPDATE_CHECK_FAILED", MessageBoxButtons.OK);
                    mb.ShowDialog();
                });
            }
        }

        private void updateChecker_OnStartUpdateSw(object sender, EventArgs e)
        {
            Process.Start("Updater.exe", GetUpdaterArguments(((UpdateChecker)sender).ManifestUpdatePath));
            // The window closes right after Updater.exe is started.
            Close();
        }

        private void mainFormMenuItem3_Click(object sender, EventArgs e)
        {
            // Clears the flag so a failure from an earlier check does not block this one.
            m_updateCheckFailed = false;
            m_fwChecker.CheckFwNewUpdateAsync(m_language);
        }

        private void mainFormMenuItem5_Click(object sender, EventArgs e)
        {
            m_updateCheckFailed = false;
            // Made manual so that both "no update" and failures are reported to the user.
            m_swChecker.IsManual = true;
            m_swChecker.CheckSwNewUpdateAsync();
        }

        private void languageMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            m_language = item.Name;
            foreach (ToolStripMenuItem language in mainFormMenuItem6.DropDownItems)
            {
                language.Checked = (language == item);
            }
            // The new translation is loaded, then the form and menu are retranslated, and only
            // then is the choice saved for the next start.
            TranslatorObject.LoadTranslator(m_language);
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
            TranslatorObject.TranslateMenu(menuStrip1);
            m_registry.SetValue("Language", m_language);
        }

        private void mainFormMenuItem8_Click(object sender, EventArgs e)
        {
            TranslatorObject.SetTranslatorMode(mainFormMenuItem8.Checked);
        }

        private void mainFormMenuItem9_Click(object sender, EventArgs e)
        {
            MessageBox.Show(TranslatorObject.GetTranslateReport(), mainFormMenuItem9.Text);
        }

        private void perComponent_OnPerypheryChanged(object sender, EventArgs e)
        {
            // Any slot change writes the whole configuration at once, phone lines included,
            // whatever their validity state.
            SaveConfig();
        }

        private void phoneLine_OnValidationChanged(object sender, EventArgs e)
        {
            // The save menu item is enabled only when all four phone lines are valid; a single
            // invalid line disables it.
            bool valid = true;
            foreach (PhoneLineControl line in m_phoneLines)
            {
                valid &= line.IsValid;
            }
            mainFormMenuItem2.Enabled = valid;
        }

        private void mainFormMenuItem2_Click(object sender, EventArgs e)
        {
            SaveConfig();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            m_usbDevice.ReadStatus();
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the middle button opens the translator's text editor. If it returns OK, the
            // form and menu are retranslated so the edit shows at once.
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(menuStrip1);
                }
            }
        }
    }
}
