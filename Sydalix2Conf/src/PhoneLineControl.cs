/*
 * A one-row editor for a phone line, made of a label showing the control's Text, a number text box
 * and four check boxes. The check boxes are read and written together as a four-character string
 * of '0' and '1' through ConfigString. Each edit of the number revalidates it, paints the box red
 * when it fails and raises OnValidationChanged so a host can react. IsValid reruns the same check
 * on each read, so it matches the current text even when no edit has happened yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyraTro.Core;
using CyraTro.Forms;
using CyraTro.Interfaces;

namespace Sydalix2Conf
{
    public partial class PhoneLineControl : UserControl, ILineControl
    {
        private string _Text;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                // Kept in a field as well as on the label, so the getter returns exactly the value
                // that was set.
                this._Text = value;
                phoneLabel1.Text = this._Text;
            }
        }
        bool _enabled;
        /// <summary>
        /// Setting this changes only the stored flag, not the enabled state of the inner controls.
        /// </summary>
        public bool isEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        private void EnableGui(bool enabled)
        {
            textBox1.Enabled = enabled;
            phoneCheckBox1.Enabled = enabled;
            phoneCheckBox2.Enabled = enabled;
            phoneCheckBox3.Enabled = enabled;
            phoneCheckBox4.Enabled = enabled;
        }

        public PhoneLineControl()
        {
            InitializeComponent();
            isValid = true;
        }
        bool isValid;
        public bool IsValid
        {
            get
            {
                // Validation runs on every read, which also repaints the text box background.
                IsControlValid();
                return isValid;
            }
        }

        public TextBox PhoneNumber
        {
            get
            {
                return textBox1;
            }
        }

        private void customRadioButton1_Click(object sender, EventArgs e)
        {
            if(_enabled)
            {
                isEnabled = false;
            }
            else
            {
                isEnabled = true;
            }
        }
        bool _enableHandling;
        public bool EnableHandling
        {
            get
            {
                return _enableHandling;
            }
            set
            {
                _enableHandling = value;
            }
        }

        public string ConfigString
        {
            get
            {
                // One character per check box, boxes 1 to 4 in order; for example, boxes 1 and 3
                // checked give "1010".
                return (phoneCheckBox1.Checked ? "1" : "0") + (phoneCheckBox2.Checked ? "1" : "0") + (phoneCheckBox3.Checked ? "1" : "0") + (phoneCheckBox4.Checked ? "1" : "0");
            }
            set
            {
                // Only '0' clears a box, and any other character, such as '1' or 'x', checks it.
                // The value needs at least four characters or indexing throws; characters past the
                // fourth are ignored.
                phoneCheckBox1.Checked = ((value[0] == '0') ? false : true);
                phoneCheckBox2.Checked = ((value[1] == '0') ? false : true);
                phoneCheckBox3.Checked = ((value[2] == '0') ? false : true);
                phoneCheckBox4.Checked = ((value[3] == '0') ? false : true);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so listeners get one OnValidationChanged per edit, with
            // null event data, whether or not validity actually changed.
            IsControlValid();
            if(OnValidationChanged!=null)
            {
                OnValidationChanged(this, null);
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            // Diacritics are stripped only when focus leaves, so the text stays as typed during
            // editing; if stripping changes the text, the assignment raises TextChanged and the
            // number is revalidated.
            textBox1.Text = Statics.RemoveDiacriticsFromString(textBox1.Text);
        }
        [Browsable(true)]
        [Category("User Defined")]
        public event EventHandler OnChecked;
        [Browsable(true)]
        [Category("User Defined")]
        public event EventHandler OnValidationChanged;
        private void IsControlValid()
        {
            // valid starts true and each check is ANDed into it; with the single check here it
            // ends equal to val.
            bool valid = true;

            bool val = Statics.ValidatePhoneNumberIfIsNumber(textBox1.Text);
            if (val)
            {
                textBox1.BackColor = SystemColors.Window;
            }
            else
            {
                textBox1.BackColor = Color.Red;
            }
            valid &= val;

            isValid = valid;
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            // A read-only box passes focus straight to the label, so the caret does not stay in a
            // field that cannot be edited.
            if (tb.ReadOnly)
            {
                phoneLabel1.Focus();
            }
        }
    }
}
