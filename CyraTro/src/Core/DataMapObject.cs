using System;
using System.Text;
using System.Windows.Forms;

namespace CyraTro.Core
{
    /// <summary>
    /// A byte map of the device's data. The Get... methods store a control's text into the map at
    /// an offset, the Set... methods put the value at the offset back into the control's text.
    /// Strings are ASCII, zero padded; 16-bit values are stored low byte first.
    /// </summary>
    public class DataMapObject
    {
        private byte[] m_data;

        public DataMapObject(int size)
        {
            m_data = new byte[size];
        }

        public byte[] GetRawData()
        {
            return m_data;
        }

        public void SetRawData(byte[] data)
        {
            Array.Copy(data, m_data, Math.Min(data.Length, m_data.Length));
        }

        public void GetObjString(Control control, int offset, int length)
        {
            byte[] text = Encoding.ASCII.GetBytes(Statics.RemoveDiacriticsFromString(control.Text));
            for (int i = 0; i < length; i++)
            {
                m_data[offset + i] = (i < text.Length) ? text[i] : (byte)0;
            }
        }

        public void SetObjString(Control control, int offset, int length)
        {
            int end = Array.IndexOf(m_data, (byte)0, offset, length);
            control.Text = Encoding.ASCII.GetString(m_data, offset, ((end < 0) ? offset + length : end) - offset);
        }

        /// <summary>
        /// An empty text stores 0.
        /// </summary>
        public void GetObjByteToString(Control control, int offset)
        {
            m_data[offset] = (control.Text == "") ? (byte)0 : byte.Parse(control.Text);
        }

        public void SetObjByteToString(Control control, int offset)
        {
            control.Text = m_data[offset].ToString();
        }

        public void GetObjUInt16String(Control control, int offset)
        {
            ushort value = (control.Text == "") ? (ushort)0 : ushort.Parse(control.Text);
            m_data[offset] = (byte)(value & 0xFF);
            m_data[offset + 1] = (byte)(value >> 8);
        }

        public void SetObjUInt16String(Control control, int offset)
        {
            control.Text = (m_data[offset] | (m_data[offset + 1] << 8)).ToString();
        }
    }
}
