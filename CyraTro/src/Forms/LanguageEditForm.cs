/*
 * Opens on the middle-clicked control or menu item and shows its key "name:tag", its current text
 * and its stored tooltip. OK always stores the text and saves the text file; it stores and saves
 * the tooltip only when the tooltip box is not empty, and then returns OK. Cancel returns Cancel
 * and stores nothing. The edit form can itself be middle-clicked to edit its own labels.
 */
using System;
using System.Windows.Forms;
using CyraTro.Core;

namespace CyraTro.Forms
{
    /// <summary>
    /// Edits the text and the tooltip of the clicked control in the current language and saves
    /// both language files.
    /// </summary>
    public class LanguageEditForm : Form
    {
        private LanguageObject m_textTranslation;
        private LanguageObject m_tipTranslation;
        private ToolTip m_toolTip;
        private string m_name;
        private string m_tag;

        #region wnd_items
        private System.Windows.Forms.Label languageEditFormLabel1;
        private System.Windows.Forms.Label languageEditFormLabel2;
        private System.Windows.Forms.Label languageEditFormLabel3;
        private System.Windows.Forms.Label languageEditFormLabel4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button languageEditFormButton1;
        private System.Windows.Forms.Button languageEditFormButton2;
        #endregion

        public LanguageEditForm(LanguageObject textTranslation, LanguageObject tipTranslation, ToolTip toolTip, object sender, string language)
        {
            InitializeComponent();
            m_textTranslation = textTranslation;
            m_tipTranslation = tipTranslation;
            m_toolTip = toolTip;

            // A menu item is a ToolStripItem, every other text is a Control.
            Control control = sender as Control;
            ToolStripItem item = sender as ToolStripItem;
            // The sender must be a Control or a ToolStripItem; for any other object, item is null
            // here.
            m_name = (control != null) ? control.Name : item.Name;
            // The tag must be null or a string; a null tag gives the key "name:", the untagged
            // form.
            m_tag = (string)((control != null) ? control.Tag : item.Tag);
            string text = (control != null) ? control.Text : item.Text;

            // Runs before the key and texts are filled in below, so those values are the ones left
            // on screen.
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
            languageEditFormLabel2.Text = language + ": " + m_name + ":" + m_tag;
            textBox1.Text = text;
            string tip = m_tipTranslation.Translate(m_name, m_tag);
            // Translate returns the name when there is no entry, so a result equal to the name
            // means no tooltip and shows as empty.
            textBox2.Text = (tip != m_name) ? tip : "";
        }

        private void languageEditFormButton1_Click(object sender, EventArgs e)
        {
            // The text is stored even when it is empty.
            m_textTranslation.SetText(m_name, m_tag, textBox1.Text);
            m_textTranslation.SaveLanguageFile();
            // An empty box leaves the stored tooltip unchanged, so a tooltip cannot be cleared
            // here.
            if (textBox2.Text != "")
            {
                m_tipTranslation.SetText(m_name, m_tag, textBox2.Text);
                m_tipTranslation.SaveLanguageFile();
            }
            // Set before Close so ShowDialog returns OK; callers retranslate only then.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void languageEditFormButton2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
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
        /// ControlBox is off, so the two buttons close the dialog, and Enter presses OK through
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.languageEditFormLabel1 = new System.Windows.Forms.Label();
            this.languageEditFormLabel2 = new System.Windows.Forms.Label();
            this.languageEditFormLabel3 = new System.Windows.Forms.Label();
            this.languageEditFormLabel4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.languageEditFormButton1 = new System.Windows.Forms.Button();
            this.languageEditFormButton2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // languageEditFormLabel1
            // 
            this.languageEditFormLabel1.Location = new System.Drawing.Point(12, 9);
            this.languageEditFormLabel1.Name = "languageEditFormLabel1";
            this.languageEditFormLabel1.Size = new System.Drawing.Size(80, 20);
            this.languageEditFormLabel1.Text = "Key";
            this.languageEditFormLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // languageEditFormLabel2
            // 
            this.languageEditFormLabel2.Location = new System.Drawing.Point(98, 9);
            this.languageEditFormLabel2.Name = "languageEditFormLabel2";
            this.languageEditFormLabel2.Size = new System.Drawing.Size(350, 20);
            this.languageEditFormLabel2.Text = "-";
            // 
            // languageEditFormLabel3
            // 
            this.languageEditFormLabel3.Location = new System.Drawing.Point(12, 38);
            this.languageEditFormLabel3.Name = "languageEditFormLabel3";
            this.languageEditFormLabel3.Size = new System.Drawing.Size(80, 20);
            this.languageEditFormLabel3.Text = "Text";
            this.languageEditFormLabel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // languageEditFormLabel4
            // 
            this.languageEditFormLabel4.Location = new System.Drawing.Point(12, 67);
            this.languageEditFormLabel4.Name = "languageEditFormLabel4";
            this.languageEditFormLabel4.Size = new System.Drawing.Size(80, 20);
            this.languageEditFormLabel4.Text = "Tooltip";
            this.languageEditFormLabel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(98, 35);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(350, 20);
            this.textBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(98, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(350, 20);
            this.textBox2.TabIndex = 1;
            // 
            // languageEditFormButton1
            // 
            this.languageEditFormButton1.BackColor = System.Drawing.Color.LightYellow;
            this.languageEditFormButton1.Location = new System.Drawing.Point(98, 99);
            this.languageEditFormButton1.Name = "languageEditFormButton1";
            this.languageEditFormButton1.Size = new System.Drawing.Size(75, 23);
            this.languageEditFormButton1.TabIndex = 2;
            this.languageEditFormButton1.Text = "OK";
            this.languageEditFormButton1.UseVisualStyleBackColor = false;
            this.languageEditFormButton1.Click += new System.EventHandler(this.languageEditFormButton1_Click);
            this.languageEditFormButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // languageEditFormButton2
            // 
            this.languageEditFormButton2.BackColor = System.Drawing.Color.LightYellow;
            this.languageEditFormButton2.Location = new System.Drawing.Point(293, 99);
            this.languageEditFormButton2.Name = "languageEditFormButton2";
            this.languageEditFormButton2.Size = new System.Drawing.Size(75, 23);
            this.languageEditFormButton2.TabIndex = 3;
            this.languageEditFormButton2.Text = "Cancel";
            this.languageEditFormButton2.UseVisualStyleBackColor = false;
            this.languageEditFormButton2.Click += new System.EventHandler(this.languageEditFormButton2_Click);
            this.languageEditFormButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // LanguageEditForm
            // 
            this.AcceptButton = this.languageEditFormButton1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(460, 134);
            this.ControlBox = false;
            this.Controls.Add(this.languageEditFormButton2);
            this.Controls.Add(this.languageEditFormButton1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.languageEditFormLabel4);
            this.Controls.Add(this.languageEditFormLabel3);
            this.Controls.Add(this.languageEditFormLabel2);
            this.Controls.Add(this.languageEditFormLabel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LanguageEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LanguageEditForm";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
