namespace Sydalix2Conf
{
    partial class PerComponent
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.perCompButton3 = new System.Windows.Forms.Button();
            this.perCompButton2 = new System.Windows.Forms.Button();
            this.perCompButton1 = new System.Windows.Forms.Button();
            this.perCompLabel3 = new System.Windows.Forms.Label();
            this.perCompLabel2 = new System.Windows.Forms.Label();
            this.perCompLabel1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.perCompButton3);
            this.groupBox1.Controls.Add(this.perCompButton2);
            this.groupBox1.Controls.Add(this.perCompButton1);
            this.groupBox1.Controls.Add(this.perCompLabel3);
            this.groupBox1.Controls.Add(this.perCompLabel2);
            this.groupBox1.Controls.Add(this.perCompLabel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 32);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // perCompButton3
            // 
            this.perCompButton3.BackColor = System.Drawing.Color.LightYellow;
            this.perCompButton3.Location = new System.Drawing.Point(402, 6);
            this.perCompButton3.Name = "perCompButton3";
            this.perCompButton3.Size = new System.Drawing.Size(75, 23);
            this.perCompButton3.TabIndex = 5;
            this.perCompButton3.Text = "Přidat";
            this.perCompButton3.UseVisualStyleBackColor = false;
            this.perCompButton3.Click += new System.EventHandler(this.perCompButton3_Click);
            this.perCompButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perCompButton2
            // 
            this.perCompButton2.BackColor = System.Drawing.Color.LightYellow;
            this.perCompButton2.Location = new System.Drawing.Point(324, 6);
            this.perCompButton2.Name = "perCompButton2";
            this.perCompButton2.Size = new System.Drawing.Size(75, 23);
            this.perCompButton2.TabIndex = 4;
            this.perCompButton2.Text = "Blokovat";
            this.perCompButton2.UseVisualStyleBackColor = false;
            this.perCompButton2.Click += new System.EventHandler(this.perCompButton2_Click);
            this.perCompButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perCompButton1
            // 
            this.perCompButton1.BackColor = System.Drawing.Color.LightYellow;
            this.perCompButton1.Location = new System.Drawing.Point(246, 6);
            this.perCompButton1.Name = "perCompButton1";
            this.perCompButton1.Size = new System.Drawing.Size(75, 23);
            this.perCompButton1.TabIndex = 3;
            this.perCompButton1.Text = "Vlastnosti";
            this.perCompButton1.UseVisualStyleBackColor = false;
            this.perCompButton1.Click += new System.EventHandler(this.perCompButton1_Click);
            this.perCompButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perCompLabel3
            // 
            this.perCompLabel3.Location = new System.Drawing.Point(162, 11);
            this.perCompLabel3.Name = "perCompLabel3";
            this.perCompLabel3.Size = new System.Drawing.Size(76, 13);
            this.perCompLabel3.TabIndex = 2;
            this.perCompLabel3.Text = "_no signal";
            this.perCompLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.perCompLabel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // perCompLabel2
            // 
            this.perCompLabel2.Location = new System.Drawing.Point(36, 11);
            this.perCompLabel2.Name = "perCompLabel2";
            this.perCompLabel2.Size = new System.Drawing.Size(120, 13);
            this.perCompLabel2.TabIndex = 1;
            this.perCompLabel2.Text = "XXXXXXXXXXXXXXXX";
            // 
            // perCompLabel1
            // 
            this.perCompLabel1.Location = new System.Drawing.Point(6, 11);
            this.perCompLabel1.Name = "perCompLabel1";
            this.perCompLabel1.Size = new System.Drawing.Size(20, 13);
            this.perCompLabel1.TabIndex = 0;
            this.perCompLabel1.Text = "00";
            // 
            // PerComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.Controls.Add(this.groupBox1);
            this.Name = "PerComponent";
            this.Size = new System.Drawing.Size(480, 32);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button perCompButton3;
        private System.Windows.Forms.Button perCompButton2;
        private System.Windows.Forms.Button perCompButton1;
        private System.Windows.Forms.Label perCompLabel3;
        private System.Windows.Forms.Label perCompLabel2;
        private System.Windows.Forms.Label perCompLabel1;
    }
}
