/*
 * Provides one row of an input-settings editor: a label, an on/off indicator, a port-name box,
 * nine option check boxes and an MM:SS time box, all laid out in a 700x22 strip. Callers read and
 * write the row's state mainly through ConfigString, a ten-character string of '0'/'1' flags.
 * Writing it first sets the on/off state through isEnabled, which can disable the other inputs and
 * raise OnChecked. The time box is checked by Statics.ValidateDateTimeMMSS, which colours it red
 * when invalid. OnValidationChanged is raised on every edit of the time box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyraTro.Interfaces;

namespace CyraTro.Core
{
    /// <summary>
    /// Click handlers on the check boxes run only for user clicks, so setting Checked from code
    /// does not apply their exclusivity rules.
    /// </summary>
    public class InputLineControl : UserControl, ILineControl
    {
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("User Defined")]
        public event EventHandler OnChecked;

        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("User Defined")]
        public event EventHandler OnValidationChanged;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label inputLabel1;
        private CustomRadioButton customRadioButton1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox inputCheckBox1;
        private System.Windows.Forms.CheckBox inputCheckBox2;
        private System.Windows.Forms.CheckBox inputCheckBox3;
        private System.Windows.Forms.CheckBox inputCheckBox4;
        private System.Windows.Forms.CheckBox inputCheckBox5;
        private System.Windows.Forms.CheckBox inputCheckBox6;
        private System.Windows.Forms.CheckBox inputCheckBox7;
        private System.Windows.Forms.CheckBox inputCheckBox8;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox inputCheckBox9;
        private System.Windows.Forms.Panel panel7;

        /// <summary>
        /// Backs the Text override; the label shows it, and the getter returns null until Text is
        /// first set.
        /// </summary>
        private string _text;
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                inputLabel1.Text = _text;
            }
        }

        private bool _enabled = true;

        /// <summary>
        /// Hides or shows the on/off indicator together with the separator panels at x 58 and 82
        /// that frame it.
        /// </summary>
        private bool m_fnVisible;
        public bool FNVisible
        {
            get { return (m_fnVisible); }
            set
            {
                m_fnVisible = value;
                customRadioButton1.Visible = value;
                panel2.Visible = value;
                panel3.Visible = value;
            }
        }

        private string m_hwVersion;
        public string HwVersion
        {
            get { return (m_hwVersion); }
            set
            {
                m_hwVersion = value;
            }
        }

        public bool isEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // Records whether the value changes, so OnChecked fires only on a real transition
                // and not on a repeated assignment.
                bool sent = _enabled != value;//change or create event
                _enabled = value;

                // Only hardware "A" honours the on/off state; for any other HwVersion, including
                // null, the inputs are always re-enabled and the indicator is left as it is.
                if (HwVersion == "A")
                {
                    EnableGui(_enabled);
                    customRadioButton1.Checked = _enabled;
                    if (sent && OnChecked != null) OnChecked(this, new EventArgs());
                }

                else
                    EnableGui(true);
            }
        }

        public TextBox PortName { get { return textBox1; } }

        private bool isValid;
        public bool IsValid
        {
            get
            {
                // Recomputed on every read, so reading IsValid also recolours the time box.
                IsControlValid();
                return (isValid);
            }
        }

        private void IsControlValid()
        {
            bool retVal = true;

            // The mask "00:00" puts minutes at text positions 0-1 and seconds at 3-4. The limits
            // allow 00:00 to 60:00: "60:00" gives 3600 s and passes, while "60:01" fails the
            // seconds-of-total check.
            bool b = Statics.ValidateDateTimeMMSS(maskedTextBox1.Text, 0, 60, 0, 59, 3600);
            if (b == true)
            {
                maskedTextBox1.BackColor = SystemColors.Window;
            }
            else
            {
                maskedTextBox1.BackColor = Color.Red;
            }

            retVal &= b;

            isValid = retVal;
        }

        //generating string for configuration in binary form
        //     n=number of the bit in this string
        //     n=0 isEnabled switch
        public string ConfigString                      // generate configuration string
        {
            get
            {
                // Flag order is indicator, boxes 1-7, then box 9 and finally box 8, so position 8
                // is box 9 and position 9 is box 8. For example, "1000000010" means the indicator
                // and box 9 are checked and all others are clear.
                return (((customRadioButton1.Checked ? "1" : "0") + (inputCheckBox1.Checked ? "1" : "0")) +
                (inputCheckBox2.Checked ? "1" : "0") +
                (inputCheckBox3.Checked ? "1" : "0") +
                (inputCheckBox4.Checked ? "1" : "0") +
                (inputCheckBox5.Checked ? "1" : "0") +
                (inputCheckBox6.Checked ? "1" : "0") +
                (inputCheckBox7.Checked ? "1" : "0") +
                (inputCheckBox9.Checked ? "1" : "0") +

                (inputCheckBox8.Checked ? "1" : "0"));
            }
            // The value needs at least ten characters, and any character other than '0' counts as
            // checked.
            set
            {

                customRadioButton1.Checked = ((value[0] == '0') ? false : true);
                // Applies the on/off state before the option boxes are set. On hardware "A" this
                // may disable the inputs and raise OnChecked.
                isEnabled = customRadioButton1.Checked;
                inputCheckBox1.Checked = ((value[1] == '0') ? false : true);
                inputCheckBox2.Checked = ((value[2] == '0') ? false : true);
                inputCheckBox3.Checked = ((value[3] == '0') ? false : true);
                inputCheckBox4.Checked = ((value[4] == '0') ? false : true);
                inputCheckBox5.Checked = ((value[5] == '0') ? false : true);
                inputCheckBox6.Checked = ((value[6] == '0') ? false : true);
                inputCheckBox7.Checked = ((value[7] == '0') ? false : true);
                inputCheckBox9.Checked = ((value[8] == '0') ? false : true);
                inputCheckBox8.Checked = ((value[9] == '0') ? false : true);
            }
        }

        public MaskedTextBox DataTime { get { return maskedTextBox1; } }

        private void EnableGui(bool enabled)                 // sets the enabled status of text GUI conyrols
        {
            textBox1.Enabled = enabled;
            inputCheckBox1.Enabled = enabled;
            inputCheckBox2.Enabled = enabled;
            inputCheckBox3.Enabled = enabled;
            inputCheckBox4.Enabled = enabled;
            inputCheckBox5.Enabled = enabled;
            inputCheckBox6.Enabled = enabled;
            inputCheckBox7.Enabled = enabled;

            // Disabling also greys inputCheckBox1; re-enabling turns it back on even if box 9 is
            // checked.
            inputCheckBox8.Enabled = enabled;
            inputCheckBox9.Enabled = enabled;

            maskedTextBox1.Enabled = enabled;
        }

        public InputLineControl()
        {
            InitializeComponent();
        }

        #region events
        private void customRadioButton1_Click(object sender, EventArgs e)
        {
            // Toggles the stored state and not the indicator's own Checked value, so the indicator
            // is kept in step through isEnabled.
            if (_enabled)
                isEnabled = false;
            else
                isEnabled = true;
        }

        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            IsControlValid();
            // Raised with null event args; handlers must not read e.
            if (OnValidationChanged != null)
                OnValidationChanged(this, null);
        }

        /// <summary>
        /// Boxes 2, 3 and 4 act as a group of one: a click checks the clicked box and clears the
        /// other two. Clicking a box that is already checked leaves it checked.
        /// </summary>
        private void inputCheckBox2_Click(object sender, EventArgs e)
        {
            inputCheckBox2.Checked = true;
            inputCheckBox3.Checked = false;
            inputCheckBox4.Checked = false;
        }

        private void inputCheckBox3_Click(object sender, EventArgs e)
        {
            inputCheckBox2.Checked = false;
            inputCheckBox3.Checked = true;
            inputCheckBox4.Checked = false;
        }

        private void inputCheckBox4_Click(object sender, EventArgs e)
        {
            inputCheckBox2.Checked = false;
            inputCheckBox3.Checked = false;
            inputCheckBox4.Checked = true;
        }

        private void inputCheckBox9_Click(object sender, EventArgs e)
        {
            // Box 9 excludes box 1: checking it clears and locks box 1, and unchecking only
            // unlocks it without restoring its previous value.
            if (inputCheckBox9.Checked == true)
            {
                inputCheckBox1.Checked = false;
                inputCheckBox1.Enabled = false;
            }
            else
            {
                inputCheckBox1.Enabled = true;
            }
        }


        private void textBox_RemoveDiacritics_Leave(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to TextBox controls; here that is
            // textBox1's Leave event.
            TextBox a = (TextBox)sender;
            a.Text = Statics.RemoveDiacriticsFromString(a.Text);
        }
        #endregion events

        #region Designer generated code

        /// <summary>
        /// Disposes the designer container when disposing, before base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.inputLabel1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.inputCheckBox1 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox2 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox3 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox4 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox5 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox6 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox7 = new System.Windows.Forms.CheckBox();
            this.inputCheckBox8 = new System.Windows.Forms.CheckBox();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.inputCheckBox9 = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.customRadioButton1 = new CustomRadioButton();
            this.SuspendLayout();
            // 
            // inputLabel1
            // 
            this.inputLabel1.Location = new System.Drawing.Point(2, 3);
            this.inputLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.inputLabel1.Name = "inputLabel1";
            this.inputLabel1.Size = new System.Drawing.Size(52, 16);
            this.inputLabel1.TabIndex = 0;
            this.inputLabel1.Text = "label1";
            this.inputLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(86, 1);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.Leave += new System.EventHandler(this.textBox_RemoveDiacritics_Leave);
            // 
            // inputCheckBox1
            // 
            this.inputCheckBox1.AutoSize = true;
            this.inputCheckBox1.Location = new System.Drawing.Point(227, 4);
            this.inputCheckBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox1.Name = "inputCheckBox1";
            this.inputCheckBox1.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox1.TabIndex = 3;
            this.inputCheckBox1.UseVisualStyleBackColor = true;
            // 
            // inputCheckBox2
            // 
            this.inputCheckBox2.AutoSize = true;
            this.inputCheckBox2.Location = new System.Drawing.Point(275, 4);
            this.inputCheckBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox2.Name = "inputCheckBox2";
            this.inputCheckBox2.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox2.TabIndex = 4;
            this.inputCheckBox2.UseVisualStyleBackColor = true;
            this.inputCheckBox2.Click += new System.EventHandler(this.inputCheckBox2_Click);
            // 
            // inputCheckBox3
            // 
            this.inputCheckBox3.AutoSize = true;
            this.inputCheckBox3.Location = new System.Drawing.Point(320, 4);
            this.inputCheckBox3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox3.Name = "inputCheckBox3";
            this.inputCheckBox3.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox3.TabIndex = 5;
            this.inputCheckBox3.UseVisualStyleBackColor = true;
            this.inputCheckBox3.Click += new System.EventHandler(this.inputCheckBox3_Click);
            // 
            // inputCheckBox4
            // 
            this.inputCheckBox4.AutoSize = true;
            this.inputCheckBox4.Location = new System.Drawing.Point(367, 4);
            this.inputCheckBox4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox4.Name = "inputCheckBox4";
            this.inputCheckBox4.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox4.TabIndex = 6;
            this.inputCheckBox4.UseVisualStyleBackColor = true;
            this.inputCheckBox4.Click += new System.EventHandler(this.inputCheckBox4_Click);
            // 
            // inputCheckBox5
            // 
            this.inputCheckBox5.AutoSize = true;
            this.inputCheckBox5.Location = new System.Drawing.Point(420, 4);
            this.inputCheckBox5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox5.Name = "inputCheckBox5";
            this.inputCheckBox5.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox5.TabIndex = 7;
            this.inputCheckBox5.UseVisualStyleBackColor = true;
            // 
            // inputCheckBox6
            // 
            this.inputCheckBox6.AutoSize = true;
            this.inputCheckBox6.Location = new System.Drawing.Point(466, 4);
            this.inputCheckBox6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox6.Name = "inputCheckBox6";
            this.inputCheckBox6.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox6.TabIndex = 8;
            this.inputCheckBox6.UseVisualStyleBackColor = true;
            // 
            // inputCheckBox7
            // 
            this.inputCheckBox7.AutoSize = true;
            this.inputCheckBox7.Location = new System.Drawing.Point(520, 4);
            this.inputCheckBox7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox7.Name = "inputCheckBox7";
            this.inputCheckBox7.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox7.TabIndex = 9;
            this.inputCheckBox7.UseVisualStyleBackColor = true;
            // 
            // inputCheckBox8
            // 
            this.inputCheckBox8.AutoSize = true;
            this.inputCheckBox8.Location = new System.Drawing.Point(628, 4);
            this.inputCheckBox8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox8.Name = "inputCheckBox8";
            this.inputCheckBox8.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox8.TabIndex = 10;
            this.inputCheckBox8.UseVisualStyleBackColor = true;
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.Location = new System.Drawing.Point(660, 1);
            this.maskedTextBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.maskedTextBox1.Mask = "00:00";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(36, 19);
            this.maskedTextBox1.TabIndex = 11;
            this.maskedTextBox1.Text = "0000";
            this.maskedTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBox1.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(257, -1);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 29);
            this.panel1.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(58, -1);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 29);
            this.panel2.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(82, -1);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 29);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(398, -1);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 29);
            this.panel4.TabIndex = 15;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(498, -1);
            this.panel5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 29);
            this.panel5.TabIndex = 16;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Location = new System.Drawing.Point(552, -1);
            this.panel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 29);
            this.panel6.TabIndex = 17;
            // 
            // inputCheckBox9
            // 
            this.inputCheckBox9.AutoSize = true;
            this.inputCheckBox9.Location = new System.Drawing.Point(572, 4);
            this.inputCheckBox9.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.inputCheckBox9.Name = "inputCheckBox9";
            this.inputCheckBox9.Size = new System.Drawing.Size(15, 14);
            this.inputCheckBox9.TabIndex = 18;
            this.inputCheckBox9.UseVisualStyleBackColor = true;
            this.inputCheckBox9.Click += new System.EventHandler(this.inputCheckBox9_Click);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Location = new System.Drawing.Point(605, -4);
            this.panel7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1, 29);
            this.panel7.TabIndex = 19;
            // 
            // customRadioButton1
            // 
            this.customRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.customRadioButton1.Checked = true;
            this.customRadioButton1.Location = new System.Drawing.Point(62, 3);
            this.customRadioButton1.Margin = new System.Windows.Forms.Padding(0);
            this.customRadioButton1.Name = "customRadioButton1";
            this.customRadioButton1.OffColor = System.Drawing.Color.Empty;
            this.customRadioButton1.OnColor = System.Drawing.Color.Lime;
            this.customRadioButton1.Size = new System.Drawing.Size(16, 16);
            this.customRadioButton1.TabIndex = 1;
            this.customRadioButton1.TabStop = true;
            this.customRadioButton1.UseVisualStyleBackColor = false;
            this.customRadioButton1.Click += new System.EventHandler(this.customRadioButton1_Click);
            // 
            // InputLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.inputCheckBox9);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.inputCheckBox8);
            this.Controls.Add(this.inputCheckBox7);
            this.Controls.Add(this.inputCheckBox6);
            this.Controls.Add(this.inputCheckBox5);
            this.Controls.Add(this.inputCheckBox4);
            this.Controls.Add(this.inputCheckBox3);
            this.Controls.Add(this.inputCheckBox2);
            this.Controls.Add(this.inputCheckBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.customRadioButton1);
            this.Controls.Add(this.inputLabel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "InputLineControl";
            this.Size = new System.Drawing.Size(700, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
