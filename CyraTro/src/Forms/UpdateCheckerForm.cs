/*
 * Dialog that shows the installed and the new version and closes with OK or Cancel. Each button's
 * DialogResult property ends the modal dialog, with no click handler. The caller acts on the
 * returned value.
 */
using System;
using System.Windows.Forms;
using CyraTro.Core;

namespace CyraTro.Forms
{
    /// <summary>
    /// Shows the installed and the new version; OK starts the update, Cancel does not.
    /// </summary>
    public class UpdateCheckerForm : Form
    {
        private ToolTip m_toolTip;

        #region wnd_items
        private System.Windows.Forms.Label updateCheckerFormLabel1;
        private System.Windows.Forms.Label updateCheckerFormLabel2;
        private System.Windows.Forms.Label updateCheckerFormLabel3;
        private System.Windows.Forms.Label updateCheckerFormLabel4;
        private System.Windows.Forms.Label updateCheckerFormLabel5;
        private System.Windows.Forms.Button updateCheckerFormButton1;
        private System.Windows.Forms.Button updateCheckerFormButton2;
        #endregion

        public UpdateCheckerForm(Version softwareVersion, Version updateVersion, ToolTip toolTip)
        {
            InitializeComponent();
            m_toolTip = toolTip;
            // Translation runs before the version labels are filled, so it cannot replace the
            // version numbers.
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
            updateCheckerFormLabel3.Text = softwareVersion.ToString();
            updateCheckerFormLabel5.Text = updateVersion.ToString();
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a middle click opens the text editor; other clicks go on as normal.
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }

        #region Designer generated code

        /// <summary>
        /// The buttons' DialogResult values close the modal form, and ControlBox is off, so there
        /// is no close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.updateCheckerFormLabel1 = new System.Windows.Forms.Label();
            this.updateCheckerFormLabel2 = new System.Windows.Forms.Label();
            this.updateCheckerFormLabel3 = new System.Windows.Forms.Label();
            this.updateCheckerFormLabel4 = new System.Windows.Forms.Label();
            this.updateCheckerFormLabel5 = new System.Windows.Forms.Label();
            this.updateCheckerFormButton1 = new System.Windows.Forms.Button();
            this.updateCheckerFormButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // updateCheckerFormLabel1
            // 
            this.updateCheckerFormLabel1.Location = new System.Drawing.Point(12, 9);
            this.updateCheckerFormLabel1.Name = "updateCheckerFormLabel1";
            this.updateCheckerFormLabel1.Size = new System.Drawing.Size(330, 36);
            this.updateCheckerFormLabel1.Text = "A new version is available.";
            this.updateCheckerFormLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.updateCheckerFormLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // updateCheckerFormLabel2
            // 
            this.updateCheckerFormLabel2.Location = new System.Drawing.Point(12, 50);
            this.updateCheckerFormLabel2.Name = "updateCheckerFormLabel2";
            this.updateCheckerFormLabel2.Size = new System.Drawing.Size(200, 18);
            this.updateCheckerFormLabel2.Text = "Installed version";
            this.updateCheckerFormLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // updateCheckerFormLabel3
            // 
            this.updateCheckerFormLabel3.Location = new System.Drawing.Point(220, 50);
            this.updateCheckerFormLabel3.Name = "updateCheckerFormLabel3";
            this.updateCheckerFormLabel3.Size = new System.Drawing.Size(122, 18);
            this.updateCheckerFormLabel3.Text = "-";
            // 
            // updateCheckerFormLabel4
            // 
            this.updateCheckerFormLabel4.Location = new System.Drawing.Point(12, 70);
            this.updateCheckerFormLabel4.Name = "updateCheckerFormLabel4";
            this.updateCheckerFormLabel4.Size = new System.Drawing.Size(200, 18);
            this.updateCheckerFormLabel4.Text = "New version";
            this.updateCheckerFormLabel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // updateCheckerFormLabel5
            // 
            this.updateCheckerFormLabel5.Location = new System.Drawing.Point(220, 70);
            this.updateCheckerFormLabel5.Name = "updateCheckerFormLabel5";
            this.updateCheckerFormLabel5.Size = new System.Drawing.Size(122, 18);
            this.updateCheckerFormLabel5.Text = "-";
            // 
            // updateCheckerFormButton1
            // 
            this.updateCheckerFormButton1.BackColor = System.Drawing.Color.LightYellow;
            this.updateCheckerFormButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.updateCheckerFormButton1.Location = new System.Drawing.Point(42, 99);
            this.updateCheckerFormButton1.Name = "updateCheckerFormButton1";
            this.updateCheckerFormButton1.Size = new System.Drawing.Size(75, 23);
            this.updateCheckerFormButton1.TabIndex = 0;
            this.updateCheckerFormButton1.Text = "OK";
            this.updateCheckerFormButton1.UseVisualStyleBackColor = false;
            this.updateCheckerFormButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // updateCheckerFormButton2
            // 
            this.updateCheckerFormButton2.BackColor = System.Drawing.Color.LightYellow;
            this.updateCheckerFormButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.updateCheckerFormButton2.Location = new System.Drawing.Point(236, 99);
            this.updateCheckerFormButton2.Name = "updateCheckerFormButton2";
            this.updateCheckerFormButton2.Size = new System.Drawing.Size(75, 23);
            this.updateCheckerFormButton2.TabIndex = 1;
            this.updateCheckerFormButton2.Text = "Cancel";
            this.updateCheckerFormButton2.UseVisualStyleBackColor = false;
            this.updateCheckerFormButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // UpdateCheckerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(354, 134);
            this.ControlBox = false;
            this.Controls.Add(this.updateCheckerFormButton2);
            this.Controls.Add(this.updateCheckerFormButton1);
            this.Controls.Add(this.updateCheckerFormLabel5);
            this.Controls.Add(this.updateCheckerFormLabel4);
            this.Controls.Add(this.updateCheckerFormLabel3);
            this.Controls.Add(this.updateCheckerFormLabel2);
            this.Controls.Add(this.updateCheckerFormLabel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UpdateCheckerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UpdateCheckerForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
