namespace Sydalix2Conf
{
    partial class PhoneLineControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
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
            this.textBox1.Size = new System.Drawing.Size(114, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // phoneCheckBox1
            // 
            this.phoneCheckBox1.AutoSize = true;
            this.phoneCheckBox1.Location = new System.Drawing.Point(220, 4);
            this.phoneCheckBox1.Name = "phoneCheckBox1";
            this.phoneCheckBox1.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox1.TabIndex = 3;
            this.phoneCheckBox1.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox2
            // 
            this.phoneCheckBox2.AutoSize = true;
            this.phoneCheckBox2.Location = new System.Drawing.Point(260, 4);
            this.phoneCheckBox2.Name = "phoneCheckBox2";
            this.phoneCheckBox2.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox2.TabIndex = 4;
            this.phoneCheckBox2.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox3
            // 
            this.phoneCheckBox3.AutoSize = true;
            this.phoneCheckBox3.Location = new System.Drawing.Point(292, 4);
            this.phoneCheckBox3.Name = "phoneCheckBox3";
            this.phoneCheckBox3.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox3.TabIndex = 5;
            this.phoneCheckBox3.UseVisualStyleBackColor = true;
            // 
            // phoneCheckBox4
            // 
            this.phoneCheckBox4.AutoSize = true;
            this.phoneCheckBox4.Location = new System.Drawing.Point(335, 4);
            this.phoneCheckBox4.Name = "phoneCheckBox4";
            this.phoneCheckBox4.Size = new System.Drawing.Size(15, 14);
            this.phoneCheckBox4.TabIndex = 6;
            this.phoneCheckBox4.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(245, -1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 30);
            this.panel3.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(321, -1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 30);
            this.panel4.TabIndex = 15;
            // 
            // PhoneLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.phoneCheckBox4);
            this.Controls.Add(this.phoneCheckBox3);
            this.Controls.Add(this.phoneCheckBox2);
            this.Controls.Add(this.phoneCheckBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.phoneLabel1);
            this.Name = "PhoneLineControl";
            this.Size = new System.Drawing.Size(355, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label phoneLabel1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox phoneCheckBox1;
        private System.Windows.Forms.CheckBox phoneCheckBox2;
        private System.Windows.Forms.CheckBox phoneCheckBox3;
        private System.Windows.Forms.CheckBox phoneCheckBox4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
    }
}
