namespace Sydalix2Conf
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mainFormMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainFormMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.mainFormGroupBox1 = new System.Windows.Forms.GroupBox();
            this.mainFormGroupBox2 = new System.Windows.Forms.GroupBox();
            this.mainFormLabel1 = new System.Windows.Forms.Label();
            this.mainFormLabel2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.mainFormGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFormMenuItem1,
            this.mainFormMenuItem4,
            this.mainFormMenuItem6,
            this.mainFormMenuItem7});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(904, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mainFormMenuItem1
            // 
            this.mainFormMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFormMenuItem2,
            this.mainFormMenuItem3});
            this.mainFormMenuItem1.Name = "mainFormMenuItem1";
            this.mainFormMenuItem1.Text = "Device";
            this.mainFormMenuItem1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem2
            // 
            this.mainFormMenuItem2.Name = "mainFormMenuItem2";
            this.mainFormMenuItem2.Text = "Save";
            this.mainFormMenuItem2.Click += new System.EventHandler(this.mainFormMenuItem2_Click);
            this.mainFormMenuItem2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem3
            // 
            this.mainFormMenuItem3.Name = "mainFormMenuItem3";
            this.mainFormMenuItem3.Text = "Firmware update";
            this.mainFormMenuItem3.Click += new System.EventHandler(this.mainFormMenuItem3_Click);
            this.mainFormMenuItem3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem4
            // 
            this.mainFormMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFormMenuItem5});
            this.mainFormMenuItem4.Name = "mainFormMenuItem4";
            this.mainFormMenuItem4.Text = "Software";
            this.mainFormMenuItem4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem5
            // 
            this.mainFormMenuItem5.Name = "mainFormMenuItem5";
            this.mainFormMenuItem5.Text = "Check for update";
            this.mainFormMenuItem5.Click += new System.EventHandler(this.mainFormMenuItem5_Click);
            this.mainFormMenuItem5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem6
            // 
            this.mainFormMenuItem6.Name = "mainFormMenuItem6";
            this.mainFormMenuItem6.Text = "Language";
            this.mainFormMenuItem6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem7
            // 
            this.mainFormMenuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainFormMenuItem8,
            this.mainFormMenuItem9});
            this.mainFormMenuItem7.Name = "mainFormMenuItem7";
            this.mainFormMenuItem7.Text = "Translation";
            this.mainFormMenuItem7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem8
            // 
            this.mainFormMenuItem8.CheckOnClick = true;
            this.mainFormMenuItem8.Name = "mainFormMenuItem8";
            this.mainFormMenuItem8.Text = "Translate mode";
            this.mainFormMenuItem8.Click += new System.EventHandler(this.mainFormMenuItem8_Click);
            this.mainFormMenuItem8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormMenuItem9
            // 
            this.mainFormMenuItem9.Name = "mainFormMenuItem9";
            this.mainFormMenuItem9.Text = "Unused translations";
            this.mainFormMenuItem9.Click += new System.EventHandler(this.mainFormMenuItem9_Click);
            this.mainFormMenuItem9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormGroupBox1
            // 
            this.mainFormGroupBox1.Location = new System.Drawing.Point(12, 30);
            this.mainFormGroupBox1.Name = "mainFormGroupBox1";
            this.mainFormGroupBox1.Size = new System.Drawing.Size(496, 364);
            this.mainFormGroupBox1.TabIndex = 1;
            this.mainFormGroupBox1.TabStop = false;
            this.mainFormGroupBox1.Text = "Peripherals";
            this.mainFormGroupBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormGroupBox2
            // 
            this.mainFormGroupBox2.Controls.Add(this.mainFormLabel2);
            this.mainFormGroupBox2.Location = new System.Drawing.Point(520, 30);
            this.mainFormGroupBox2.Name = "mainFormGroupBox2";
            this.mainFormGroupBox2.Size = new System.Drawing.Size(372, 140);
            this.mainFormGroupBox2.TabIndex = 2;
            this.mainFormGroupBox2.TabStop = false;
            this.mainFormGroupBox2.Text = "Phone lines";
            this.mainFormGroupBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormLabel2
            // 
            this.mainFormLabel2.Location = new System.Drawing.Point(90, 16);
            this.mainFormLabel2.Name = "mainFormLabel2";
            this.mainFormLabel2.Size = new System.Drawing.Size(114, 16);
            this.mainFormLabel2.Text = "Number";
            this.mainFormLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // mainFormLabel1
            // 
            this.mainFormLabel1.Location = new System.Drawing.Point(520, 180);
            this.mainFormLabel1.Name = "mainFormLabel1";
            this.mainFormLabel1.Size = new System.Drawing.Size(372, 20);
            this.mainFormLabel1.Tag = "TAG_NOT_CONNECTED";
            this.mainFormLabel1.Text = "-";
            this.mainFormLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(520, 206);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(372, 20);
            this.progressBar1.TabIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(904, 406);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.mainFormLabel1);
            this.Controls.Add(this.mainFormGroupBox2);
            this.Controls.Add(this.mainFormGroupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Sydalix2Conf";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mainFormGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mainFormMenuItem9;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.GroupBox mainFormGroupBox1;
        private System.Windows.Forms.GroupBox mainFormGroupBox2;
        private System.Windows.Forms.Label mainFormLabel1;
        private System.Windows.Forms.Label mainFormLabel2;
        private System.Windows.Forms.Timer timer1;
    }
}
