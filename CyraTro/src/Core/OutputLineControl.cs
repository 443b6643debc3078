using System;
using System.Windows.Forms;
using System.ComponentModel;
using CyraTro.Interfaces;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;

namespace CyraTro.Core
{
    public class OutputLineControl : UserControl, ILineControl
    {
        
        
        public OutputLineControl()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [Category("User Defined")]
        public event EventHandler OnChecked;


        [Browsable(true)]
        [Category("User Defined")]
        public event EventHandler OnValidationChanged;

        private void customRadioButton1_Click(object sender, EventArgs e)
        {
            if (_enabled)
            {
                isEnabled = false;
            }
            else isEnabled = true;
        }

        private string _text;
        private bool _enabled = true;
        private bool m_fnVisible;

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                outputLabel1.Text = _text;
            }
        }

        private string m_hwVersion;
        public string HwVersion
        {
            get
            {
                return m_hwVersion;
            }
            set
            {
                m_hwVersion = value;
            }
        }

        public bool FNVisible
        {
            get
            {
                return m_fnVisible;
            }
            set
            {
                m_fnVisible = value;
                customRadioButton1.Visible = value;
                panel2.Visible = value;
                panel3.Visible = value;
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
                bool changed = !(_enabled == value);
                _enabled = value;
                if (HwVersion == "A")
                {
                    EnableGui(_enabled);
                    customRadioButton1.Checked = _enabled;

                    if ((changed) && (OnChecked != null))
                    {
                        OnChecked(this, new EventArgs());
                    }
                }
                else
                {
                    EnableGui(true);
                }

            }
        }

        private bool isValid;
        public bool IsValid
        {
            get
            {
                IsControlValid();
                return isValid;
            }
        }

        private void IsControlValid()
        {
            bool valid = true;
            //Check DataTime.
            bool dtValid = Statics.ValidateDateTimeHHMMSS(maskedTextBox1.Text, 0 //hoursMinBound
                                                        , 24 //hoursMaxBound
                                                        , 0 //minutesMinBound
                                                        , 59 //minutesMaxBound
                                                        , 0 //secondsMinBound
                                                        , 59 //secondsMaxBound
                                                        , 86400 //max delay in seconds
                                                        );
            if(dtValid)
            {
                maskedTextBox1.BackColor = SystemColors.Window;
            }
            else
            {
                maskedTextBox1.BackColor = Color.Red;
            }
            valid &= dtValid;

            isValid = valid;
        }
        public System.Windows.Forms.TextBox PortName
        {
            get
            {
                return textBox1;
            }
        }

        public System.Windows.Forms.TextBox PortOnText
        {
            get
            {
                return textBox2;
            }
        }

        public System.Windows.Forms.TextBox PortOffText
        {
            get
            {
                return textBox3;
            }
        }

        public System.Windows.Forms.CheckBox Jammer
        {
            get
            {
                return outputCheckBox1;
            }
        }

        public System.Windows.Forms.CheckBox Led
        {
            get
            {
                return outputCheckBox10;
            }
        }

        public string ConfigString
        {
            get
            {
                string ret = "";
                //generic port configuration
                ret += ((customRadioButton1.Checked)?"1":"0")
                      + ((outputCheckBox6.Checked) ? "1" : "0")
                      + ((outputCheckBox7.Checked) ? "1" : "0")
                      + ((outputCheckBox8.Checked) ? "1" : "0")
                      + ((outputCheckBox9.Checked) ? "1" : "0");
                return ret;
            }
            set
            {
                customRadioButton1.Checked = (value[0] == '0') ? false : true; 
                isEnabled = customRadioButton1.Checked;
                outputCheckBox6.Checked = (value[1] == '0') ? false : true;
                outputCheckBox7.Checked = (value[2] == '0') ? false : true;
                outputCheckBox8.Checked = (value[3] == '0') ? false : true;
                outputCheckBox9.Checked = (value[4] == '0') ? false : true;
            }
        }

        public System.Windows.Forms.MaskedTextBox DataTime
        {
            get
            {
                return maskedTextBox1;
            }
        }

        private void EnableGui(bool enabled)
        {
            textBox1.Enabled = enabled;
            textBox2.Enabled = enabled;
            textBox3.Enabled = enabled;
            outputCheckBox1.Enabled = enabled && !outputCheckBox10.Checked;
            outputCheckBox6.Enabled = enabled;
            outputCheckBox7.Enabled = enabled && !outputCheckBox10.Checked;
            outputCheckBox8.Enabled = enabled;
            outputCheckBox9.Enabled = enabled;
            outputCheckBox10.Enabled = enabled;
            maskedTextBox1.Enabled = enabled;
        }

        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            IsControlValid();
            //Raise OnValidationChanged()
            if (OnValidationChanged != null)
            {
                OnValidationChanged(this, null);
            }
        }

        private void outputCheckBox6_CheckStateChanged(object sender, EventArgs e)
        {
            if (outputCheckBox6.Checked)
            {
                outputCheckBox9.Checked = false;
            }
            else
            {
                outputCheckBox9.Checked = true;
            }
        }

        private void outputCheckBox9_CheckStateChanged(object sender, EventArgs e)
        {
            if (outputCheckBox9.Checked)
            {
                outputCheckBox6.Checked = false;
            }
            else
            {
                outputCheckBox6.Checked = true;
            }
        }

        private void textBox_RemoveDiacritics_Leave(object sender, EventArgs e)
        {
            TextBox s = (TextBox)sender;
            s.Text = Statics.RemoveDiacriticsFromString(s.Text);
        }

        private void outputCheckBox10_CheckStateChanged(object sender, EventArgs e)
        {
            if (outputCheckBox10.Checked)
            {
                outputCheckBox1.Enabled = false;
                outputCheckBox7.Enabled = false;
            }
            else
            {
                outputCheckBox1.Enabled = true;
                outputCheckBox7.Enabled = true;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.outputLabel1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.outputCheckBox6 = new System.Windows.Forms.CheckBox();
            this.outputCheckBox7 = new System.Windows.Forms.CheckBox();
            this.outputCheckBox8 = new System.Windows.Forms.CheckBox();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.outputCheckBox9 = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.outputCheckBox1 = new System.Windows.Forms.CheckBox();
            this.outputCheckBox10 = new System.Windows.Forms.CheckBox();
            this.customRadioButton1 = new CustomRadioButton();
            this.SuspendLayout();
            // 
            // outputLabel1
            // 
            this.outputLabel1.Location = new System.Drawing.Point(2, 3);
            this.outputLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.outputLabel1.Name = "outputLabel1";
            this.outputLabel1.Size = new System.Drawing.Size(54, 16);
            this.outputLabel1.TabIndex = 0;
            this.outputLabel1.Text = "label1";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(86, 1);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(110, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.Leave += new System.EventHandler(this.textBox_RemoveDiacritics_Leave);
            // 
            // outputCheckBox6
            // 
            this.outputCheckBox6.AutoSize = true;
            this.outputCheckBox6.Location = new System.Drawing.Point(439, 4);
            this.outputCheckBox6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox6.Name = "outputCheckBox6";
            this.outputCheckBox6.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox6.TabIndex = 8;
            this.outputCheckBox6.UseVisualStyleBackColor = true;
            this.outputCheckBox6.CheckStateChanged += new System.EventHandler(this.outputCheckBox6_CheckStateChanged);
            // 
            // outputCheckBox7
            // 
            this.outputCheckBox7.AutoSize = true;
            this.outputCheckBox7.Location = new System.Drawing.Point(516, 4);
            this.outputCheckBox7.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox7.Name = "outputCheckBox7";
            this.outputCheckBox7.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox7.TabIndex = 9;
            this.outputCheckBox7.UseVisualStyleBackColor = true;
            // 
            // outputCheckBox8
            // 
            this.outputCheckBox8.AutoSize = true;
            this.outputCheckBox8.Location = new System.Drawing.Point(626, 4);
            this.outputCheckBox8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox8.Name = "outputCheckBox8";
            this.outputCheckBox8.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox8.TabIndex = 10;
            this.outputCheckBox8.UseVisualStyleBackColor = true;
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.Location = new System.Drawing.Point(648, 1);
            this.maskedTextBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.maskedTextBox1.Mask = "00:00:00";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(50, 19);
            this.maskedTextBox1.TabIndex = 11;
            this.maskedTextBox1.Text = "000000";
            this.maskedTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedTextBox1.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(199, -1);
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
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Location = new System.Drawing.Point(613, -1);
            this.panel6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 29);
            this.panel6.TabIndex = 17;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(204, 1);
            this.textBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox2.MaxLength = 16;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(110, 19);
            this.textBox2.TabIndex = 18;
            this.textBox2.Leave += new System.EventHandler(this.textBox_RemoveDiacritics_Leave);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(317, 1);
            this.textBox3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox3.MaxLength = 16;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(110, 19);
            this.textBox3.TabIndex = 19;
            this.textBox3.Leave += new System.EventHandler(this.textBox_RemoveDiacritics_Leave);
            // 
            // outputCheckBox9
            // 
            this.outputCheckBox9.AutoSize = true;
            this.outputCheckBox9.Location = new System.Drawing.Point(473, 4);
            this.outputCheckBox9.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox9.Name = "outputCheckBox9";
            this.outputCheckBox9.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox9.TabIndex = 20;
            this.outputCheckBox9.UseVisualStyleBackColor = true;
            this.outputCheckBox9.CheckStateChanged += new System.EventHandler(this.outputCheckBox9_CheckStateChanged);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(501, -4);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 29);
            this.panel4.TabIndex = 21;
            // 
            // outputCheckBox1
            // 
            this.outputCheckBox1.AutoSize = true;
            this.outputCheckBox1.Location = new System.Drawing.Point(582, 4);
            this.outputCheckBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox1.Name = "outputCheckBox1";
            this.outputCheckBox1.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox1.TabIndex = 22;
            this.outputCheckBox1.UseVisualStyleBackColor = true;
            // 
            // outputCheckBox10
            // 
            this.outputCheckBox10.AutoSize = true;
            this.outputCheckBox10.Location = new System.Drawing.Point(549, 4);
            this.outputCheckBox10.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.outputCheckBox10.Name = "outputCheckBox10";
            this.outputCheckBox10.Size = new System.Drawing.Size(15, 14);
            this.outputCheckBox10.TabIndex = 23;
            this.outputCheckBox10.UseVisualStyleBackColor = true;
            this.outputCheckBox10.CheckStateChanged += new System.EventHandler(this.outputCheckBox10_CheckStateChanged);
            // 
            // customRadioButton1
            // 
            this.customRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.customRadioButton1.Checked = true;
            this.customRadioButton1.Location = new System.Drawing.Point(63, 2);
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
            // OutputLineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.outputCheckBox10);
            this.Controls.Add(this.customRadioButton1);
            this.Controls.Add(this.outputCheckBox1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.outputCheckBox9);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.outputCheckBox8);
            this.Controls.Add(this.outputCheckBox7);
            this.Controls.Add(this.outputCheckBox6);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.outputLabel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "OutputLineControl";
            this.Size = new System.Drawing.Size(700, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label outputLabel1;
        private CustomRadioButton customRadioButton1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox outputCheckBox6;
        private System.Windows.Forms.CheckBox outputCheckBox7;
        private System.Windows.Forms.CheckBox outputCheckBox8;
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.CheckBox outputCheckBox9;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox outputCheckBox1;
        private System.Windows.Forms.CheckBox outputCheckBox10;
    }
}
