// STAND-IN: replaces the generic HID library and the USB device behind it, neither of which can
// be had here. It answers each 64-byte report as the device would: config RAM, status, a
// bootloader and its flash. WFFLIB_STATUS (hex bytes) gives the status from byte 1;
// WFFLIB_UNPLUGGED makes every call fail. The config and the bootloader flag are kept in the
// file WFFLib.device beside this DLL, so they outlive a restart of the program.
using System;
using System.IO;

namespace WFF_GenericHID_Communication_Library
{
    public class WFF_GenericHID_Communication_Library
    {
        private const byte WRCONFIG = 8, RDCONFIG = 9, RDSTATUS = 20, ERASEFLASH = 50, WRITEFLASH = 51;
        private const byte READFLASH = 52, RUNFIRMWARE = 53, RUNBOOTLOADER = 54, BOOTMODE = 56;
        private const int DATA = 30;

        private readonly string m_file = Path.Combine(Path.GetDirectoryName(typeof(WFF_GenericHID_Communication_Library).Assembly.Location), "WFFLib.device");
        private byte[] m_config = new byte[2048];
        private bool m_bootloader;
        private byte[] m_flash = new byte[0x1F400];
        private byte[] m_reply;

        /// <summary>
        /// The vid and pid arguments are ignored here, whereas the real library uses them to find
        /// the USB HID device it talks to.
        /// </summary>
        public WFF_GenericHID_Communication_Library(int vid, int pid)
        {
            for (int i = 0; i < m_flash.Length; i++)
            {
                m_flash[i] = 0xFF;
            }
            if (File.Exists(m_file))
            {
                byte[] saved = File.ReadAllBytes(m_file);
                Array.Copy(saved, m_config, m_config.Length);
                m_bootloader = saved[m_config.Length] != 0;
            }
        }

        private static bool Unplugged
        {
            get { return Environment.GetEnvironmentVariable("WFFLIB_UNPLUGGED") != null; }
        }

        public bool writeSingleReportToDevice(byte[] report)
        {
            if (Unplugged)
            {
                return false;
            }
            byte cmd = report[0];
            int address = (report[1] << 16) | (report[2] << 8) | report[3];
            m_reply = new byte[64];
            m_reply[0] = cmd;
            if (m_bootloader && (cmd == WRCONFIG || cmd == RDCONFIG || cmd == RDSTATUS))
            {
                m_reply[0] = BOOTMODE;
                return true;
            }
            switch (cmd)
            {
                case WRCONFIG:
                    Array.Copy(report, DATA, m_config, report[1] * 32, 32);
                    Save();
                    break;
                case RDCONFIG:
                    Array.Copy(m_config, report[1] * 32, m_reply, DATA, 32);
                    break;
                case RDSTATUS:
                    string[] status = (Environment.GetEnvironmentVariable("WFFLIB_STATUS") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < status.Length && i < 63; i++)
                    {
                        m_reply[1 + i] = Convert.ToByte(status[i], 16);
                    }
                    break;
                case ERASEFLASH:
                    for (int i = report[1] * 1024; i < (report[1] + 1) * 1024 && i < m_flash.Length; i++)
                    {
                        m_flash[i] = 0xFF;
                    }
                    break;
                case WRITEFLASH:
                    Array.Copy(report, DATA, m_flash, address, 32);
                    break;
                case READFLASH:
                    Array.Copy(m_flash, address, m_reply, DATA, 32);
                    break;
                case RUNBOOTLOADER:
                    m_bootloader = true;
                    Save();
                    break;
                case RUNFIRMWARE:
                    m_bootloader = false;
                    m_reply = null;
                    Save();
                    break;
            }
            return true;
        }

        public bool readSingleReportFromDevice(ref byte[] report)
        {
            if (Unplugged || m_reply == null)
            {
                return false;
            }
            Array.Copy(m_reply, report, 64);
            m_reply = null;
            return true;
        }

        private void Save()
        {
            byte[] saved = new byte[m_config.Length + 1];
            m_config.CopyTo(saved, 0);
            saved[m_config.Length] = (byte)(m_bootloader ? 1 : 0);
            File.WriteAllBytes(m_file, saved);
        }
    }
}
