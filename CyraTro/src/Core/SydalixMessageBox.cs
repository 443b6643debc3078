/*
 * Shows a translatable message dialog with either one OK button or a pair of choice buttons.
 * TranslatorObject fills in the texts after the tag is set. A middle click on the form or message
 * opens the text editor and re-applies the translations. The dialog has no control box, so it
 * closes only through its buttons, each of which sets DialogResult before closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CyraTro.Core
{
    public class SydalixMessageBox : Form
    {
        private ToolTip m_toolTip;

        #region wnd_items
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button sydalixMessageBoxButton1;
        private System.Windows.Forms.Label sydalixMessageBoxLabel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        #endregion

        public SydalixMessageBox(ToolTip toolTip, string tag, MessageBoxButtons style)
        {
            InitializeComponent();

            // The tag is given to both the form and the label before translation runs, so both are
            // translated under the same tag.
            Tag = tag;
            sydalixMessageBoxLabel1.Tag = tag;

            m_toolTip = toolTip;
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);

            // OKCancel shows the pair, which returns Yes and No rather than OK and Cancel. Every
            // other style shows the single button, which returns OK.
            if (style == MessageBoxButtons.OKCancel)
            {
                sydalixMessageBoxButton1.Visible = false;
            }
            else
            {
                button1.Visible = false;
                button2.Visible = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)            // translate button
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    // Null is passed for the menu argument after re-translating this form.
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }

        private void SydalixMessageBox_Shown(object sender, EventArgs e)
        {
            // Raises the dialog above other windows once it has been shown.
            BringToFront();
        }

        #region Designer generated code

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
            this.sydalixMessageBoxButton1 = new System.Windows.Forms.Button();
            this.sydalixMessageBoxLabel1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // sydalixMessageBoxButton1
            // 
            this.sydalixMessageBoxButton1.BackColor = System.Drawing.Color.LightYellow;
            this.sydalixMessageBoxButton1.Location = new System.Drawing.Point(141, 99);
            this.sydalixMessageBoxButton1.Name = "sydalixMessageBoxButton1";
            this.sydalixMessageBoxButton1.Size = new System.Drawing.Size(75, 23);
            this.sydalixMessageBoxButton1.TabIndex = 0;
            this.sydalixMessageBoxButton1.Text = "OK";
            this.sydalixMessageBoxButton1.UseVisualStyleBackColor = false;
            this.sydalixMessageBoxButton1.Click += new System.EventHandler(this.button1_Click);
            // 
            // sydalixMessageBoxLabel1
            // 
            this.sydalixMessageBoxLabel1.Location = new System.Drawing.Point(12, 9);
            this.sydalixMessageBoxLabel1.Name = "sydalixMessageBoxLabel1";
            this.sydalixMessageBoxLabel1.Size = new System.Drawing.Size(330, 87);
            this.sydalixMessageBoxLabel1.TabIndex = 1;
            this.sydalixMessageBoxLabel1.Text = "label1";
            this.sydalixMessageBoxLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sydalixMessageBoxLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightYellow;
            this.button1.Location = new System.Drawing.Point(42, 99);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.LightYellow;
            this.button2.Location = new System.Drawing.Point(236, 99);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // SydalixMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(354, 134);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.sydalixMessageBoxLabel1);
            this.Controls.Add(this.sydalixMessageBoxButton1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SydalixMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SydalixMessageBox";
            this.Shown += new System.EventHandler(this.SydalixMessageBox_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
