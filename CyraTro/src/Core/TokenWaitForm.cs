/*
 * A modal dialog with a Cancel button that waits until SetPerypheryObjectAndClose is called. The
 * constructor stores an index and translates the form's texts. SetPerypheryObjectAndClose stamps
 * the given object with that index and closes with OK. The Cancel button closes with Cancel, in
 * which case GetPerypheryObject returns null. A middle click on the form or its controls can open
 * the translation editor and retranslate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyraTro.Core
{
    public class TokenWaitForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button tokenWaitFormButton1;
        private System.Windows.Forms.Label tokenWaitFormLabel1;
        private System.Windows.Forms.Label tokenWaitFormLabel2;
        private int m_index;
        private PerypheryObject m_obj;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.ToolTip tokenWaitFormToolTip1;

        public TokenWaitForm(int index, ToolTip toolTip)
        {
            InitializeComponent();
            m_toolTip = toolTip;
            m_index = index;
            // Needs TranslatorObject.InitTranslation to have run first; translated tips go to the
            // tool tip passed in here, not to the form's own.
            TranslatorObject.TranslateTextsAntToolTips(this, toolTip);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void SetPerypheryObjectAndClose(PerypheryObject obj)
        {
            m_obj = obj;
            m_obj.SetIndex(m_index);
            DialogResult = DialogResult.OK;
            Close();
        }
        public PerypheryObject GetPerypheryObject()
        {
            return m_obj;
        }


        #region Windows Form Designer generated code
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

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tokenWaitFormButton1 = new System.Windows.Forms.Button();
            this.tokenWaitFormLabel1 = new System.Windows.Forms.Label();
            this.tokenWaitFormLabel2 = new System.Windows.Forms.Label();
            this.tokenWaitFormToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tokenWaitFormButton1
            // 
            this.tokenWaitFormButton1.BackColor = System.Drawing.Color.LightYellow;
            this.tokenWaitFormButton1.Location = new System.Drawing.Point(138, 100);
            this.tokenWaitFormButton1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tokenWaitFormButton1.Name = "tokenWaitFormButton1";
            this.tokenWaitFormButton1.Size = new System.Drawing.Size(74, 23);
            this.tokenWaitFormButton1.TabIndex = 0;
            this.tokenWaitFormButton1.Text = "Cancel";
            this.tokenWaitFormButton1.UseVisualStyleBackColor = false;
            this.tokenWaitFormButton1.Click += new System.EventHandler(this.button1_Click);
            this.tokenWaitFormButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // tokenWaitFormLabel1
            // 
            this.tokenWaitFormLabel1.Location = new System.Drawing.Point(12, 9);
            this.tokenWaitFormLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.tokenWaitFormLabel1.Name = "tokenWaitFormLabel1";
            this.tokenWaitFormLabel1.Size = new System.Drawing.Size(330, 56);
            this.tokenWaitFormLabel1.TabIndex = 1;
            this.tokenWaitFormLabel1.Text = "Cekam na signal a signal stale neprichaziiiiii.....";
            this.tokenWaitFormLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tokenWaitFormLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // tokenWaitFormLabel2
            // 
            this.tokenWaitFormLabel2.Location = new System.Drawing.Point(14, 66);
            this.tokenWaitFormLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.tokenWaitFormLabel2.Name = "tokenWaitFormLabel2";
            this.tokenWaitFormLabel2.Size = new System.Drawing.Size(326, 23);
            this.tokenWaitFormLabel2.TabIndex = 2;
            this.tokenWaitFormLabel2.Text = "-";
            this.tokenWaitFormLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tokenWaitFormLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // TokenWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(354, 131);
            this.ControlBox = false;
            this.Controls.Add(this.tokenWaitFormLabel2);
            this.Controls.Add(this.tokenWaitFormLabel1);
            this.Controls.Add(this.tokenWaitFormButton1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "TokenWaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TokenWaitForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);

        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Middle) && (TranslatorObject.EditText(sender, e) == DialogResult.OK))
            {
                // Retranslates using the form's own tool tip; TranslateMenu returns at once on
                // null, so no menu is changed here.
                TranslatorObject.TranslateTextsAntToolTips(this, tokenWaitFormToolTip1);
                TranslatorObject.TranslateMenu(null);
            }

        }
    }
}
