/*
 * Dialog that edits one peripheral record held in a DataMapObject. The Data setter keeps the map
 * and fills the controls from it: three 16-byte texts at offsets 0, 16 and 32, the byte at 48 and
 * the 16-bit value at 49 as labels, and the bytes at 52 and 53 as text boxes. The getter writes
 * only the three texts and the two byte boxes back into that same map and returns it, so offsets
 * 48 to 51 keep what was set.
 */
using System;
using System.Windows.Forms;
using CyraTro.Core;

namespace Sydalix2Conf
{
    /// <summary>
    /// Edits one 64-byte peripheral record in the layout of PerComponent.Data.
    /// </summary>
    public partial class PerypheryForm : Form
    {
        private ToolTip m_toolTip;
        /// <summary>
        /// Kept by the Data setter and filled in place by the getter, so Data must be set before it
        /// is read, and the caller's own map is the one edited.
        /// </summary>
        private DataMapObject m_data;

        public PerypheryForm(ToolTip toolTip)
        {
            InitializeComponent();
            m_toolTip = toolTip;
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
        }

        public DataMapObject Data
        {
            get
            {
                m_data.GetObjString(textBox1, 0, 16);
                m_data.GetObjString(textBox2, 16, 16);
                m_data.GetObjString(textBox3, 32, 16);
                m_data.GetObjByteToString(textBox4, 52);
                m_data.GetObjByteToString(textBox5, 53);
                return m_data;
            }
            set
            {
                m_data = value;
                m_data.SetObjString(textBox1, 0, 16);
                m_data.SetObjString(textBox2, 16, 16);
                m_data.SetObjString(textBox3, 32, 16);
                m_data.SetObjByteToString(perypheryFormLabel7, 48);
                // Two bytes read low byte first and shown as decimal, so 0x34 then 0x12 shows as
                // 4660.
                m_data.SetObjUInt16String(perypheryFormLabel9, 49);
                m_data.SetObjByteToString(textBox4, 52);
                m_data.SetObjByteToString(textBox5, 53);
            }
        }

        /// <summary>
        /// Reads and writes the label filled from offset 48; the Data getter never writes that byte
        /// back, so setting this changes only what is shown.
        /// </summary>
        public string CompType
        {
            get
            {
                return perypheryFormLabel7.Text;
            }
            set
            {
                perypheryFormLabel7.Text = value;
            }
        }

        private void perypheryFormButton1_Click(object sender, EventArgs e)
        {
            // Both boxes are checked so that each invalid one turns red.
            if (Statics.ValidateTextBoxInt(textBox4, 0, 255) & Statics.ValidateTextBoxInt(textBox5, 0, 255))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void perypheryFormButton2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }
    }
}
