/*
 * Shows one peripheral slot as a row: its number, name, status text and three buttons for editing,
 * blocking and adding or removing. The slot's fields are packed into a 64-byte DataMapObject
 * through the Data property, which reads them back out when a new map is assigned. Several setters
 * depend on each other: Blocking and IsLearned read m_compType, and State reads IsLearned. So
 * CompType must be set before those two, and IsLearned before State. User actions are reported
 * through OnPerypheryChanged with an operation name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyraTro.Core;

namespace Sydalix2Conf
{
    public partial class PerComponent : UserControl
    {
        private int m_index;
        private byte m_state;
        private bool m_isLearned;
        private ToolTip m_toolTip;
        /// <summary>
        /// Replaced by a new form on each add attempt; the one built here with index -1 is only a
        /// placeholder, so that IsWaiting can close it.
        /// </summary>
        private TokenWaitForm m_waitForm;
        private bool m_isWaiting;
        /// <summary>
        /// The layout is 64 bytes: name at 0-15, Text1 at 16-31, Text2 at 32-47, type byte at 48,
        /// UInt16 serial at 49-50, then blocking at 51, Setting1 at 52 and Setting2 at 53.
        /// </summary>
        private DataMapObject m_data;

        private string m_compName;
        private string m_text1;
        private string m_text2;
        private string m_compType;
        private string m_blocking;
        private string m_setting1;
        private string m_setting2;
        private string m_serialNumber;

        /// <summary>
        /// Raised with a PerypherySaveEventArgs whose TypeOfOperation is "ADD", "REMOVE", "BLOCK"
        /// or "UNBLOCK".
        /// </summary>
        public event System.EventHandler OnPerypheryChanged;

        public PerComponent(ToolTip toolTip)
        {
            InitializeComponent();

            m_toolTip = toolTip;
            // Runs after InitializeComponent so that every child control exists when its text and
            // tooltip are looked up.
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
            
            m_isWaiting = false;
            m_waitForm = new TokenWaitForm(-1, m_toolTip);

            // The defaults keep the setter order: CompType "0" is set before IsLearned, and
            // IsLearned before State, so the status label shows the empty-slot tag.
            m_data = new DataMapObject(64);
            this.CompName = "-";
            this.Text1 = "";
            this.Text2 = "";
            this.Setting1 = "0";
            this.CompType ="0";
            this.SerialNumber = "0";
            this.IsLearned = false;
            this.State = 0;           
        }

        public DataMapObject Data
        {
            get
            {
                // Each property is passed to m_data at its fixed offset through a scratch TextBox.
                // Reading Data therefore updates the map with the current property values before
                // returning it.
                TextBox tb = new TextBox();
                tb.Text = this.CompName;
                m_data.GetObjString(tb, 0, 16);
                tb.Text = this.Text1;
                m_data.GetObjString(tb, 16, 16);
                tb.Text = this.Text2;
                m_data.GetObjString(tb, 32, 16);
                tb.Text = this.CompType;
                m_data.GetObjByteToString(tb, 48);
                tb.Text = this.SerialNumber;
                m_data.GetObjUInt16String(tb, 49);
                tb.Text = this.Blocking;
                m_data.GetObjByteToString(tb, 51);
                tb.Text = this.Setting1;
                m_data.GetObjByteToString(tb, 52);
                tb.Text = this.Setting2;
                m_data.GetObjByteToString(tb, 53);
                return m_data;
            }
            set
            {
                TextBox tb = new TextBox();
                // The incoming map becomes this control's own map; each offset is then read back
                // into the TextBox and copied to its property.
                m_data = value;
                m_data.SetObjString(tb, 0, 16);
                CompName = tb.Text;
                m_data.SetObjString(tb, 16, 16);
                Text1 = tb.Text;
                m_data.SetObjString(tb, 32, 16);
                Text2 = tb.Text;
                m_data.SetObjByteToString(tb, 48);
                // CompType is assigned before the IsLearned check and before Blocking, because
                // both depend on m_compType. This setter only ever turns IsLearned on; a cleared
                // map leaves it as it was.
                CompType = tb.Text;
                if (CompType != "0")
                    IsLearned = true;
                m_data.SetObjUInt16String(tb, 49);
                SerialNumber = tb.Text;
                m_data.SetObjByteToString(tb, 51);
                Blocking = tb.Text;
                m_data.SetObjByteToString(tb, 52);
                Setting1 = tb.Text;
                m_data.SetObjByteToString(tb, 53);
                Setting2 = tb.Text;
            }
        }

        public string CompName
        {
            get
            {
                return m_compName;
            }

            set
            {
                m_compName = value;
                this.perCompLabel2.Text = m_compName;                
            }
        }

        public string Text1
        {
            get
            {
                return m_text1;
            }

            set
            {
                m_text1 = value;
            }
        }

        public string Text2
        {
            get
            {
                return m_text2;
            }

            set
            {
                m_text2 = value;
            }
        }

        public string Blocking
        {
            get
            {
                return m_blocking;
            }

            set
            {
                // With a real type, "1" is stored and the button gets TAG_UNBLOCK, and "0" is
                // stored with TAG_BLOCK, so the tag names the action a click would take. Any other
                // value, or type "0", stores "0" but tags the button TAG_UNBLOCK.
                if (value == "1" && m_compType != "0")
                {
                    perCompButton2.Tag = "TAG_UNBLOCK";
                    TranslatorObject.TranslateTextsAntToolTips(perCompButton2, m_toolTip);
                    m_blocking = "1";
                }
                else if (value == "0" && m_compType != "0")
                {
                    perCompButton2.Tag = "TAG_BLOCK";
                    TranslatorObject.TranslateTextsAntToolTips(perCompButton2, m_toolTip);
                    m_blocking = "0";
                }
                else
                {
                    perCompButton2.Tag = "TAG_UNBLOCK";
                    TranslatorObject.TranslateTextsAntToolTips(perCompButton2, m_toolTip);
                    m_blocking = "0";
                }
            }
        }

        public string Setting1
        {
            get
            {
                return m_setting1;
            }

            set
            {
                m_setting1 = value;
            }
        }

        public string Setting2
        {
            get
            {
                return m_setting2;
            }

            set
            {
                m_setting2 = value;
            }
        }

        public string CompType
        {
            get
            {
                return m_compType;
            }

            set
            {
                m_compType = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_serialNumber;
            }

            set
            {
                m_serialNumber = value;
            }
        }

        public int Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
                // Shows the number followed by a dot, so index 3 displays "3.".
                this.perCompLabel1.Text = Convert.ToString(m_index)+".";
            }
        }

        public byte State
        {
            get
            {
                return m_state;
            }

            set
            {
                m_state = value;
                // The checks run in order, so a later match overrides an earlier one. For example,
                // 0xC0 has both bits set and ends on TAG_SIG_LOST. A non-zero value with neither
                // 0x40 nor 0x80, such as 0x01, leaves the label as it was.
                if (IsLearned)
                {
                    if (m_state == 0)
                    {
                        this.perCompLabel3.ForeColor = Color.Green;
                        this.perCompLabel3.Tag = "TAG_OK";
                        TranslatorObject.TranslateTextsAntToolTips(this.perCompLabel3, m_toolTip);
                    }
                    if ((m_state & 0x40) == 0x40)
                    {
                        this.perCompLabel3.ForeColor = Color.Red;
                        this.perCompLabel3.Tag = "TAG_BAT_LOW";
                        TranslatorObject.TranslateTextsAntToolTips(this.perCompLabel3, m_toolTip);
                    }
                    if ((m_state & 0x80) == 0x80)
                    {
                        this.perCompLabel3.ForeColor = Color.Red;
                        this.perCompLabel3.Tag = "TAG_SIG_LOST";
                        TranslatorObject.TranslateTextsAntToolTips(this.perCompLabel3, m_toolTip);
                    }
                }
                else
                {
                    this.perCompLabel3.ForeColor = Color.Black;
                    this.perCompLabel3.Tag = "TAG_EMPTY";
                    TranslatorObject.TranslateTextsAntToolTips(this.perCompLabel3, m_toolTip);
                }
            }
        }

        public bool IsLearned
        {
            get
            {
                return m_isLearned;
            }

            set
            {
                m_isLearned = value;
                // The edit button is enabled only when the slot is learned and its type is not
                // "0". Blocking is possible on any learned slot.
                if (m_isLearned)
                {
                    this.perCompButton3.Tag = "TAG_REMOVE";
                    TranslatorObject.TranslateTextsAntToolTips(this.perCompButton3, m_toolTip);
                    this.perCompButton2.Enabled = true;
                    if (m_compType == "0")
                    {
                        this.perCompButton1.Enabled = false;
                    }
                    else
                    {
                        this.perCompButton1.Enabled = true;
                    }
                }
                else
                {
                    this.perCompButton3.Tag = "TAG_ADD";
                    TranslatorObject.TranslateTextsAntToolTips(this.perCompButton3, m_toolTip);
                    this.perCompButton2.Enabled = false;
                    this.perCompButton1.Enabled = false;
                }
            }
        }

        public bool IsWaiting
        {
            get
            {
                return m_isWaiting;
            }

            set
            {
                // Any assignment, true or false, first closes the current wait form.
                m_waitForm.Close();
                m_isWaiting = value;
            }
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            // A middle click opens the text editor for the clicked control. On OK, the whole
            // control and the menu are translated again so the edited text appears.
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }

        private void perCompButton3_Click(object sender, EventArgs e)
        {
            if (IsLearned)
            {
                // Removal asks for confirmation. It then clears the learned flag before assigning
                // an empty 64-byte map, because the Data setter never resets IsLearned itself.
                SydalixMessageBox mb = new SydalixMessageBox(m_toolTip, "TAG_REMOVE_PERIPHERY", MessageBoxButtons.OKCancel);
                if (mb.ShowDialog() == DialogResult.Yes)
                {
                    IsLearned = false;
                    DataMapObject dmo = new DataMapObject(64);
                    this.Data = dmo;
                    PerypherySaveEventArgs args = new PerypherySaveEventArgs();
                    args.TypeOfOperation = "REMOVE";
                    OnPerypheryChanged(this, args);
                }
            }
            else
            {
                // Setting IsWaiting closes the previous wait form. A new form bound to this slot's
                // Index is then shown modally, and the flag is cleared once that dialog returns.
                IsWaiting = true;
                m_waitForm = new TokenWaitForm(Index, m_toolTip);
                m_waitForm.ShowDialog();
                m_isWaiting = false;
            }
        }

        public void ShowEditFormDialog()
        {
            // Reading this.Data first packs the current properties, so the edit form starts from
            // up-to-date bytes. CompType is passed separately as well.
            PerypheryForm pf = new PerypheryForm(m_toolTip);
            pf.Data = this.Data;
            pf.CompType = this.CompType;
            // The form is shown only if it has not already been disposed during setup.
            if (!pf.IsDisposed)
            {
                if (pf.ShowDialog() == DialogResult.OK)
                {
                    // An accepted edit replaces the whole map and its properties, then reports
                    // "ADD".
                    this.Data = pf.Data;
                    PerypherySaveEventArgs args = new PerypherySaveEventArgs();
                    args.TypeOfOperation = "ADD";
                    OnPerypheryChanged(this, args);
                }
                else
                {
                    if (this.IsLearned == false)
                    {
                        // On cancel, an unlearned slot has its type reset to "0", so it keeps
                        // counting as empty for Blocking and IsLearned.
                        this.CompType = "0";
                    }
                }
            }
        }

        private void perCompButton1_Click(object sender, EventArgs e)
        {
            ShowEditFormDialog();
        }

        private void perCompButton2_Click(object sender, EventArgs e)
        {
            // Toggles between "0" and "1". With type "0", the Blocking setter forces "0" anyway
            // and no event is raised, so clicking only resets the button tag.
            if (this.Blocking == "0")
            {
                this.Blocking = "1";
                if (this.CompType != "0")
                {
                    PerypherySaveEventArgs args = new PerypherySaveEventArgs();
                    args.TypeOfOperation = "BLOCK";
                    OnPerypheryChanged(this, args);
                }
            }
            else
            {
                this.Blocking = "0";
                if (this.CompType != "0")
                {
                    PerypherySaveEventArgs args = new PerypherySaveEventArgs();
                    args.TypeOfOperation = "UNBLOCK";
                    OnPerypheryChanged(this, args);
                }
            }
        }
    }
}
