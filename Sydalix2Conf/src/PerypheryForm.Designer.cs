namespace Sydalix2Conf
{
    partial class PerypheryForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.perypheryFormLabel1 = new System.Windows.Forms.Label();
            this.perypheryFormLabel2 = new System.Windows.Forms.Label();
            this.perypheryFormLabel3 = new System.Windows.Forms.Label();
            this.perypheryFormLabel4 = new System.Windows.Forms.Label();
            this.perypheryFormLabel5 = new System.Windows.Forms.Label();
            this.perypheryFormLabel6 = new System.Windows.Forms.Label();
            this.perypheryFormLabel7 = new System.Windows.Forms.Label();
            this.perypheryFormLabel8 = new System.Windows.Forms.Label();
            this.perypheryFormLabel9 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.perypheryFormButton1 = new System.Windows.Forms.Button();
            this.perypheryFormButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // perypheryFormLabel1
            // 
            this.perypheryFormLabel1.Location = new System.Drawing.Point(12, 12);
            this.perypheryFormLabel1.Name = "perypheryFormLabel1";
            this.perypheryFormLabel1.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel1.Text = "Name";
            this.perypheryFormLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel2
            // 
            this.perypheryFormLabel2.Location = new System.Drawing.Point(12, 40);
            this.perypheryFormLabel2.Name = "perypheryFormLabel2";
            this.perypheryFormLabel2.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel2.Text = "Text 1";
            this.perypheryFormLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel3
            // 
            this.perypheryFormLabel3.Location = new System.Drawing.Point(12, 68);
            this.perypheryFormLabel3.Name = "perypheryFormLabel3";
            this.perypheryFormLabel3.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel3.Text = "Text 2";
            this.perypheryFormLabel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel4
            // 
            this.perypheryFormLabel4.Location = new System.Drawing.Point(12, 96);
            this.perypheryFormLabel4.Name = "perypheryFormLabel4";
            this.perypheryFormLabel4.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel4.Text = "Setting 1";
            this.perypheryFormLabel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel5
            // 
            this.perypheryFormLabel5.Location = new System.Drawing.Point(12, 124);
            this.perypheryFormLabel5.Name = "perypheryFormLabel5";
            this.perypheryFormLabel5.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel5.Text = "Setting 2";
            this.perypheryFormLabel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel6
            // 
            this.perypheryFormLabel6.Location = new System.Drawing.Point(12, 152);
            this.perypheryFormLabel6.Name = "perypheryFormLabel6";
            this.perypheryFormLabel6.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel6.Text = "Type";
            this.perypheryFormLabel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel7
            // 
            this.perypheryFormLabel7.Location = new System.Drawing.Point(140, 152);
            this.perypheryFormLabel7.Name = "perypheryFormLabel7";
            this.perypheryFormLabel7.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel7.Text = "0";
            // 
            // perypheryFormLabel8
            // 
            this.perypheryFormLabel8.Location = new System.Drawing.Point(12, 180);
            this.perypheryFormLabel8.Name = "perypheryFormLabel8";
            this.perypheryFormLabel8.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel8.Text = "Serial number";
            this.perypheryFormLabel8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormLabel9
            // 
            this.perypheryFormLabel9.Location = new System.Drawing.Point(140, 180);
            this.perypheryFormLabel9.Name = "perypheryFormLabel9";
            this.perypheryFormLabel9.Size = new System.Drawing.Size(120, 18);
            this.perypheryFormLabel9.Text = "0";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(140, 9);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(160, 20);
            this.textBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(140, 37);
            this.textBox2.MaxLength = 16;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(160, 20);
            this.textBox2.TabIndex = 1;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(140, 65);
            this.textBox3.MaxLength = 16;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(160, 20);
            this.textBox3.TabIndex = 2;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(140, 93);
            this.textBox4.MaxLength = 3;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(160, 20);
            this.textBox4.TabIndex = 3;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(140, 121);
            this.textBox5.MaxLength = 3;
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(160, 20);
            this.textBox5.TabIndex = 4;
            // 
            // perypheryFormButton1
            // 
            this.perypheryFormButton1.BackColor = System.Drawing.Color.LightYellow;
            this.perypheryFormButton1.Location = new System.Drawing.Point(60, 212);
            this.perypheryFormButton1.Name = "perypheryFormButton1";
            this.perypheryFormButton1.Size = new System.Drawing.Size(75, 23);
            this.perypheryFormButton1.TabIndex = 5;
            this.perypheryFormButton1.Text = "OK";
            this.perypheryFormButton1.UseVisualStyleBackColor = false;
            this.perypheryFormButton1.Click += new System.EventHandler(this.perypheryFormButton1_Click);
            this.perypheryFormButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perypheryFormButton2
            // 
            this.perypheryFormButton2.BackColor = System.Drawing.Color.LightYellow;
            this.perypheryFormButton2.Location = new System.Drawing.Point(200, 212);
            this.perypheryFormButton2.Name = "perypheryFormButton2";
            this.perypheryFormButton2.Size = new System.Drawing.Size(75, 23);
            this.perypheryFormButton2.TabIndex = 6;
            this.perypheryFormButton2.Text = "Cancel";
            this.perypheryFormButton2.UseVisualStyleBackColor = false;
            this.perypheryFormButton2.Click += new System.EventHandler(this.perypheryFormButton2_Click);
            this.perypheryFormButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // PerypheryForm
            // 
            this.AcceptButton = this.perypheryFormButton1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(320, 246);
            this.ControlBox = false;
            this.Controls.Add(this.perypheryFormLabel9);
            this.Controls.Add(this.perypheryFormLabel8);
            this.Controls.Add(this.perypheryFormLabel7);
            this.Controls.Add(this.perypheryFormLabel6);
            this.Controls.Add(this.perypheryFormLabel5);
            this.Controls.Add(this.perypheryFormLabel4);
            this.Controls.Add(this.perypheryFormLabel3);
            this.Controls.Add(this.perypheryFormLabel2);
            this.Controls.Add(this.perypheryFormLabel1);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.perypheryFormButton2);
            this.Controls.Add(this.perypheryFormButton1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PerypheryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PerypheryForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label perypheryFormLabel1;
        private System.Windows.Forms.Label perypheryFormLabel2;
        private System.Windows.Forms.Label perypheryFormLabel3;
        private System.Windows.Forms.Label perypheryFormLabel4;
        private System.Windows.Forms.Label perypheryFormLabel5;
        private System.Windows.Forms.Label perypheryFormLabel6;
        private System.Windows.Forms.Label perypheryFormLabel7;
        private System.Windows.Forms.Label perypheryFormLabel8;
        private System.Windows.Forms.Label perypheryFormLabel9;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Button perypheryFormButton1;
        private System.Windows.Forms.Button perypheryFormButton2;
    }
}
