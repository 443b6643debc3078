/*
 * Runs a demo window that holds one input, one output and one phone line control, set up in the
 * constructor and then translated. When the form is first shown, it clicks both of its buttons in
 * code. The first click writes each row's ConfigString and IsValid to the console. The second
 * opens a TokenWaitForm as a modal dialog, and a one-second timer hands that dialog a
 * PerypheryObject and closes it. A middle click on the form or a button opens the text editor
 * through TranslatorObject.
 */
using System;
using System.Windows.Forms;
using CyraTro.Core;
using CyraTro.Interfaces;

namespace CyraTro.Example
{
    /// <summary>
    /// Example host of FlCore's line controls: one row of each, and the hand-over of a
    /// PerypheryObject to a TokenWaitForm. What it reads back goes to the console.
    /// </summary>
    public class ExampleForm : Form
    {
        private ToolTip m_toolTip;
        private ILineControl[] m_rows;

        #region wnd_items
        private CyraTro.Core.InputLineControl inputLineControl1;
        private CyraTro.Core.OutputLineControl outputLineControl1;
        private CyraTro.Core.PhoneLineControl phoneLineControl1;
        private System.Windows.Forms.Button exampleFormButton1;
        private System.Windows.Forms.Button exampleFormButton2;
        private System.Windows.Forms.Timer timer1;
        private TokenWaitForm m_waitForm;
        #endregion

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Called before the form is built, because the constructor already translates texts.
            TranslatorObject.InitTranslation("en");
            Application.Run(new ExampleForm());
        }

        public ExampleForm()
        {
            InitializeComponent();
            m_toolTip = new ToolTip();
            inputLineControl1.HwVersion = "A";
            inputLineControl1.FNVisible = true;
            inputLineControl1.ConfigString = "1010000010";
            outputLineControl1.HwVersion = "A";
            outputLineControl1.FNVisible = true;
            outputLineControl1.ConfigString = "11000";
            phoneLineControl1.ConfigString = "001100000001";
            // Without handling, box 3 of the phone line is cleared and locked.
            phoneLineControl1.EnableHandling = false;
            inputLineControl1.Text = "Input";
            outputLineControl1.Text = "Output";
            phoneLineControl1.Text = "Phone";
            // The Print button writes the rows in this order.
            m_rows = new ILineControl[] { inputLineControl1, outputLineControl1, phoneLineControl1 };
            inputLineControl1.OnChecked += row_OnChecked;
            outputLineControl1.OnChecked += row_OnChecked;
            phoneLineControl1.OnChecked += row_OnChecked;
            // Runs after the Text assignments above so it sees the final texts; setting Text later
            // would replace the translated ones.
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
        }

        private void row_OnChecked(object sender, EventArgs e)
        {
            // Prints the designer name, e.g. "inputLineControl1 OnChecked".
            Console.WriteLine(((Control)sender).Name + " OnChecked");
        }

        private void ExampleForm_Shown(object sender, EventArgs e)
        {
            // Shown fires once, on first display; button2's handler blocks in ShowDialog, so the
            // Print output comes first.
            exampleFormButton1.PerformClick();
            exampleFormButton2.PerformClick();
        }

        private void exampleFormButton1_Click(object sender, EventArgs e)
        {
            foreach (ILineControl row in m_rows)
            {
                Console.WriteLine(row.Name + " ConfigString=" + row.ConfigString + " IsValid=" + row.IsValid);
            }
        }

        /// <summary>
        /// Opens the wait dialog for index 3; the timer hands it a device object a second later.
        /// </summary>
        private void exampleFormButton2_Click(object sender, EventArgs e)
        {
            // Kept in a field so timer1_Tick can reach the dialog while ShowDialog is still
            // blocking here.
            m_waitForm = new TokenWaitForm(3, m_toolTip);
            // Started before ShowDialog, which does not return until the dialog closes; the
            // WinForms timer still ticks in the dialog's message loop, so after Interval 1000 the
            // tick closes it.
            timer1.Start();
            DialogResult result = m_waitForm.ShowDialog();
            Console.Write("TokenWaitForm " + result + ": " + m_waitForm.GetPerypheryObject());
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick runs only once per Start.
            timer1.Stop();
            m_waitForm.SetPerypheryObjectAndClose(new PerypheryObject(0, 0x34, 0x12));
        }

        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the middle button opens the editor, so a left click still reaches Click.
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    // Retranslates the whole form so the edited text shows at once.
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.inputLineControl1 = new CyraTro.Core.InputLineControl();
            this.outputLineControl1 = new CyraTro.Core.OutputLineControl();
            this.phoneLineControl1 = new CyraTro.Core.PhoneLineControl();
            this.exampleFormButton1 = new System.Windows.Forms.Button();
            this.exampleFormButton2 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // inputLineControl1
            // 
            this.inputLineControl1.Location = new System.Drawing.Point(10, 10);
            this.inputLineControl1.Name = "inputLineControl1";
            // 
            // outputLineControl1
            // 
            this.outputLineControl1.Location = new System.Drawing.Point(10, 40);
            this.outputLineControl1.Name = "outputLineControl1";
            // 
            // phoneLineControl1
            // 
            this.phoneLineControl1.Location = new System.Drawing.Point(10, 70);
            this.phoneLineControl1.Name = "phoneLineControl1";
            // 
            // exampleFormButton1
            // 
            this.exampleFormButton1.BackColor = System.Drawing.Color.LightYellow;
            this.exampleFormButton1.Location = new System.Drawing.Point(10, 100);
            this.exampleFormButton1.Name = "exampleFormButton1";
            this.exampleFormButton1.Size = new System.Drawing.Size(120, 23);
            this.exampleFormButton1.Text = "Print";
            this.exampleFormButton1.Click += new System.EventHandler(this.exampleFormButton1_Click);
            this.exampleFormButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // exampleFormButton2
            // 
            this.exampleFormButton2.BackColor = System.Drawing.Color.LightYellow;
            this.exampleFormButton2.Location = new System.Drawing.Point(140, 100);
            this.exampleFormButton2.Name = "exampleFormButton2";
            this.exampleFormButton2.Size = new System.Drawing.Size(120, 23);
            this.exampleFormButton2.Text = "Learn";
            this.exampleFormButton2.Click += new System.EventHandler(this.exampleFormButton2_Click);
            this.exampleFormButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ExampleForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(720, 135);
            this.Controls.Add(this.exampleFormButton2);
            this.Controls.Add(this.exampleFormButton1);
            this.Controls.Add(this.phoneLineControl1);
            this.Controls.Add(this.outputLineControl1);
            this.Controls.Add(this.inputLineControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.Name = "ExampleForm";
            this.Text = "ExampleForm";
            this.Shown += new System.EventHandler(this.ExampleForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.languageDef_MouseDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
