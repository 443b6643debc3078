/*
 * A one-row WinForms control with a label, a number text box (exposed as PhoneNumber), a custom
 * radio button and eleven check boxes, whose states it reads and writes as a twelve-character
 * string of '0'/'1' flags. The radio button works as a toggle through isEnabled: when it is on,
 * the text box and the check boxes are disabled, and OnChecked fires whenever that state changes.
 * Each edit of the text box is revalidated through Statics, which tints the box red on failure and
 * raises OnValidationChanged. The third check box also depends on EnableHandling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CyraTro.Interfaces;

namespace CyraTro.Core
{
    public class PhoneLineControl : System.Windows.Forms.UserControl, ILineControl
    {
        private string _text;
        /// <summary>
        /// Mirrors the radio button's state; true means the row is marked and its inputs are
        /// locked.
        /// </summary>
        private bool _enabled = false;
        /// <summary>
        /// Gate for phoneCheckBox3; it starts false, so that box stays disabled until
        /// EnableHandling is set to true.
        /// </summary>
        private bool _enableHandling = false;
        private System.Windows.Forms.Label phoneLabel1;
        private CyraTro.Core.CustomRadioButton customRadioButton1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox phoneCheckBox1;
        private System.Windows.Forms.CheckBox phoneCheckBox2;
        private System.Windows.Forms.CheckBox phoneCheckBox3;
        private System.Windows.Forms.CheckBox phoneCheckBox4;
        private System.Windows.Forms.CheckBox phoneCheckBox5;
        private System.Windows.Forms.CheckBox phoneCheckBox6;
        private System.Windows.Forms.CheckBox phoneCheckBox7;
        private System.Windows.Forms.CheckBox phoneCheckBox8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox phoneCheckBox9;
        private System.Windows.Forms.CheckBox phoneCheckBox10;
        private System.Windows.Forms.CheckBox phoneCheckBox11;
        /// <summary>
        /// Last result of IsControlValid; the constructor sets it to true, so a row nobody has
        /// typed into counts as valid.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised by the isEnabled setter only when the value actually changes, including changes
        /// made through ConfigString.
        /// </summary>
        [Browsable(true)]
        [Category("User Defined")]
        public event System.EventHandler OnChecked;

        /// <summary>
        /// Raised after every text change in the number box, with null event args.
        /// </summary>
        [Browsable(true)]
        [Category("User Defined")]
        public event System.EventHandler OnValidationChanged;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Stores the text and shows it in the label; the getter returns the stored copy, not
            // the label's text.
            set
            {
                _text = value;
                this.phoneLabel1.Text = _text;
            }
            get
            {
                return _text;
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
                // True when the new value differs, so assigning the same value again raises no
                // event.
                bool old = (_enabled != value);
                _enabled = value;
                // Inputs are enabled exactly when the row is not marked; for example, isEnabled =
                // true disables the text box and every check box.
                EnableGui(!_enabled);
                this.customRadioButton1.Checked = _enabled;
                if (old && OnChecked != null)
                {
                    OnChecked.Invoke(this, new EventArgs());
                }
            }
        }

        public bool IsValid
        {
            // Re-runs validation on every read, so reading this property also recolors the text
            // box.
            get
            {
                IsControlValid();
                return isValid;
            }
        }

        private void IsControlValid()
        {
            bool valid = true;

            // The validation rule lives in Statics; this control uses only its boolean result.
            bool phoneValidation = Statics.ValidatePhoneNumberIfIsNumber(this.textBox1.Text);
            if (phoneValidation)
            {
                this.textBox1.BackColor = SystemColors.Window;
            }
            else
            {
                this.textBox1.BackColor = Color.Red;
            }
            valid &= phoneValidation;

            this.isValid = valid;
        }

        public TextBox PhoneNumber
        {
            get
            {
                return this.textBox1;
            }
        }

        public bool EnableHandling
        {
            get
            {
                return this._enableHandling;
            }
            set
            {
                this._enableHandling = value;
                // The third box needs both an unmarked row and handling turned on; when either is
                // missing it is disabled and also unchecked, so turning handling off clears it.
                this.phoneCheckBox3.Enabled = !this.customRadioButton1.Checked && this.EnableHandling;
                if (this.phoneCheckBox3.Enabled == false)
                {
                    this.phoneCheckBox3.Checked = false;
                }
            }
        }


        public string ConfigString
        {
            get
            {
                // Twelve flags, the radio button first and then check boxes 1 to 11; for example,
                // the radio on with boxes 1 and 3 checked gives "110100000000".
                return (customRadioButton1.Checked ? "1" : "0") +
                    (phoneCheckBox1.Checked ? "1" : "0") +
                    (phoneCheckBox2.Checked ? "1" : "0") +
                    (phoneCheckBox3.Checked ? "1" : "0") +
                    (phoneCheckBox4.Checked ? "1" : "0") +
                    (phoneCheckBox5.Checked ? "1" : "0") +
                    (phoneCheckBox6.Checked ? "1" : "0") +
                    (phoneCheckBox7.Checked ? "1" : "0") +
                    (phoneCheckBox8.Checked ? "1" : "0") +
                    (phoneCheckBox9.Checked ? "1" : "0") +
                    (phoneCheckBox10.Checked ? "1" : "0") +
                    (phoneCheckBox11.Checked ? "1" : "0");
            }
            set
            {
                // Any character other than '0' counts as checked; the string needs at least twelve
                // characters, or indexing throws IndexOutOfRangeException.
                customRadioButton1.Checked = ((value[0] == '0') ? false : true);
                // Going through isEnabled updates which inputs are enabled and raises OnChecked if
                // the marked state changed; the check box states below are applied after that.
                isEnabled = customRadioButton1.Checked;
                phoneCheckBox1.Checked = ((value[1] == '0') ? false : true);
                phoneCheckBox2.Checked = ((value[2] == '0') ? false : true);
                phoneCheckBox3.Checked = ((value[3] == '0') ? false : true);
                phoneCheckBox4.Checked = ((value[4] == '0') ? false : true);
                phoneCheckBox5.Checked = ((value[5] == '0') ? false : true);
                phoneCheckBox6.Checked = ((value[6] == '0') ? false : true);
                phoneCheckBox7.Checked = ((value[7] == '0') ? false : true);
                phoneCheckBox8.Checked = ((value[8] == '0') ? false : true);
                phoneCheckBox9.Checked = ((value[9] == '0') ? false : true);
                phoneCheckBox10.Checked = ((value[10] == '0') ? false : true);
                phoneCheckBox11.Checked = ((value[11] == '0') ? false : true);
                return;
            }
        }

        private void EnableGui(bool enabled)
        {
            this.textBox1.Enabled = enabled;
            this.phoneCheckBox1.Enabled = enabled;
            this.phoneCheckBox2.Enabled = enabled;
            // phoneCheckBox3 is enabled only when EnableHandling is also true; unlike the
            // EnableHandling setter, this step does not uncheck it.
            this.phoneCheckBox3.Enabled = enabled && this.EnableHandling;
            this.phoneCheckBox4.Enabled = enabled;
            this.phoneCheckBox5.Enabled = enabled;
            this.phoneCheckBox6.Enabled = enabled;
            this.phoneCheckBox7.Enabled = enabled;
            this.phoneCheckBox8.Enabled = enabled;
            this.phoneCheckBox9.Enabled = enabled;
            this.phoneCheckBox10.Enabled = enabled;
            this.phoneCheckBox11.Enabled = enabled;
        }

        // Implementation of ILineControl as interface
        String ILineControl.Name
        {
            // Forwards to the inherited Control.Name; the Tag member below does the same for
            // Control.Tag.
            set
            {
                this.Name = value;
            }
            get
            {
                return this.Name;
            }
        }

        Object ILineControl.Tag
        {
            set
            {
                this.Tag = value;
            }
            get
            {
                return this.Tag;
            }
        }

        public PhoneLineControl()
        {
            InitializeComponent();
            isValid = true;
        }

        private void customRadioButton1_Click(object sender, EventArgs e)
        {
            // Toggles through isEnabled rather than setting the radio button directly, so the
            // inputs and OnChecked stay in step with the click.
            if (_enabled)
            {
                this.isEnabled = false;
            }
            else
            {
                this.isEnabled = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.phoneLabel1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.phoneCheckBox1 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox2 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox3 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox4 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox5 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox6 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox7 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox8 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.phoneCheckBox9 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox10 = new System.Windows.Forms.CheckBox();
            this.phoneCheckBox11 = new System.Windows.Forms.CheckBox();
            this.customRadioButton1 = new CyraTro.Core.CustomRadioButton();
            this.SuspendLayout();
            // 
            // phoneLabel1
            // 
            this.phoneLabel1.Location = new System.Drawing.Point(2, 3);
            this.phoneLabel1.Name = "phoneLabel1";
            this.phoneLabel1.Size = new System.Drawing.Size(74, 16);
            this.phoneLabel1.TabIndex = 0;
            this.phoneLabel1.Text = "label1";
            this.phoneLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(82, 2);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(114, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // phoneCheckBox1
            // 
            this.phoneCheckBox1.AutoSize = true;
            this.phoneCheckBox1.Location = new System.Drawing.Point(252, 4);
            this.phoneCheckBox1.Name = "phoneCheckBox1";
            this.phoneCheckBox1.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox1.TabIndex = 3;
            this.phoneCheckBox1.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox2
            // 
            this.phoneCheckBox2.AutoSize = true;
            this.phoneCheckBox2.Location = new System.Drawing.Point(289, 4);
            this.phoneCheckBox2.Name = "phoneCheckBox2";
            this.phoneCheckBox2.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox2.TabIndex = 4;
            this.phoneCheckBox2.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox3
            // 
            this.phoneCheckBox3.AutoSize = true;
            this.phoneCheckBox3.Location = new System.Drawing.Point(333, 4);
            this.phoneCheckBox3.Name = "phoneCheckBox3";
            this.phoneCheckBox3.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox3.TabIndex = 5;
            this.phoneCheckBox3.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox4
            // 
            this.phoneCheckBox4.AutoSize = true;
            this.phoneCheckBox4.Location = new System.Drawing.Point(377, 4);
            this.phoneCheckBox4.Name = "phoneCheckBox4";
            this.phoneCheckBox4.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox4.TabIndex = 6;
            this.phoneCheckBox4.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox5
            // 
            this.phoneCheckBox5.AutoSize = true;
            this.phoneCheckBox5.Location = new System.Drawing.Point(414, 4);
            this.phoneCheckBox5.Name = "phoneCheckBox5";
            this.phoneCheckBox5.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox5.TabIndex = 7;
            this.phoneCheckBox5.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox6
            // 
            this.phoneCheckBox6.AutoSize = true;
            this.phoneCheckBox6.Location = new System.Drawing.Point(458, 4);
            this.phoneCheckBox6.Name = "phoneCheckBox6";
            this.phoneCheckBox6.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox6.TabIndex = 8;
            this.phoneCheckBox6.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox7
            // 
            this.phoneCheckBox7.AutoSize = true;
            this.phoneCheckBox7.Location = new System.Drawing.Point(500, 4);
            this.phoneCheckBox7.Name = "phoneCheckBox7";
            this.phoneCheckBox7.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox7.TabIndex = 9;
            this.phoneCheckBox7.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox8
            // 
            this.phoneCheckBox8.AutoSize = true;
            this.phoneCheckBox8.Location = new System.Drawing.Point(542, 4);
            this.phoneCheckBox8.Name = "phoneCheckBox8";
            this.phoneCheckBox8.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox8.TabIndex = 10;
            this.phoneCheckBox8.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(203, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 30);
            this.panel2.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(233, -1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 30);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(361, -1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 30);
            this.panel4.TabIndex = 15;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(442, -1);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 30);
            this.panel5.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(318, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 30);
            this.panel1.TabIndex = 12;
            // 
            // phoneCheckBox9
            // 
            this.phoneCheckBox9.AutoSize = true;
            this.phoneCheckBox9.Location = new System.Drawing.Point(584, 4);
            this.phoneCheckBox9.Name = "phoneCheckBox9";
            this.phoneCheckBox9.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox9.TabIndex = 17;
            this.phoneCheckBox9.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox10
            // 
            this.phoneCheckBox10.AutoSize = true;
            this.phoneCheckBox10.Location = new System.Drawing.Point(626, 4);
            this.phoneCheckBox10.Name = "phoneCheckBox10";
            this.phoneCheckBox10.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox10.TabIndex = 18;
            this.phoneCheckBox10.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox11
            // 
            this.phoneCheckBox11.AutoSize = true;
            this.phoneCheckBox11.Location = new System.Drawing.Point(668, 4);
            this.phoneCheckBox11.Name = "phoneCheckBox11";
            this.phoneCheckBox11.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox11.TabIndex = 19;
            this.phoneCheckBox11.UseVisualStyleBackColor = true;
            // 
            // customRadioButton1
            // 
            this.customRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.customRadioButton1.Checked = false;
            this.customRadioButton1.Location = new System.Drawing.Point(212, 2);
            this.customRadioButton1.Margin = new System.Windows.Forms.Padding(0);
            this.customRadioButton1.Name = "customRadioButton1";
            this.customRadioButton1.OffColor = System.Drawing.Color.Empty;
            this.customRadioButton1.OnColor = System.Drawing.Color.Red;
            this.customRadioButton1.Size = new System.Drawing.Size(16, 16);
            this.customRadioButton1.TabIndex = 1;
            this.customRadioButton1.TabStop = true;
            this.customRadioButton1.UseVisualStyleBackColor = false;
            this.customRadioButton1.Click += new System.EventHandler(this.customRadioButton1_Click);
            // 
            // PhoneLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.phoneCheckBox11);
            this.Controls.Add(this.phoneCheckBox10);
            this.Controls.Add(this.phoneCheckBox9);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.phoneCheckBox8);
            this.Controls.Add(this.phoneCheckBox7);
            this.Controls.Add(this.phoneCheckBox6);
            this.Controls.Add(this.phoneCheckBox5);
            this.Controls.Add(this.phoneCheckBox4);
            this.Controls.Add(this.phoneCheckBox3);
            this.Controls.Add(this.phoneCheckBox2);
            this.Controls.Add(this.phoneCheckBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.customRadioButton1);
            this.Controls.Add(this.phoneLabel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.Name = "PhoneLineControl";
            this.Size = new System.Drawing.Size(700, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Validation runs first, so the text box color is already updated when handlers are
            // notified.
            IsControlValid();
            if (OnValidationChanged != null)
            {
                OnValidationChanged.Invoke(this, null);
            }
        }

    }
}
