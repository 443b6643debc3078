namespace Updater
{
    partial class UpdaterForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            updaterFormLabel1 = new System.Windows.Forms.Label();
            updaterFormLabel2 = new System.Windows.Forms.Label();
            updaterFormLabel3 = new System.Windows.Forms.Label();
            updaterFormButton1 = new System.Windows.Forms.Button();
            updaterFormButton2 = new System.Windows.Forms.Button();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            updaterFormLabel4 = new System.Windows.Forms.Label();
            updaterFormLabel5 = new System.Windows.Forms.Label();
            updateFormButton3 = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // updaterFormLabel1
            // 
            updaterFormLabel1.AutoSize = true;
            updaterFormLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            updaterFormLabel1.Location = new System.Drawing.Point(12, 117);
            updaterFormLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            updaterFormLabel1.Name = "updaterFormLabel1";
            updaterFormLabel1.Size = new System.Drawing.Size(35, 13);
            updaterFormLabel1.TabIndex = 0;
            updaterFormLabel1.Text = "label1";
            // 
            // updaterFormLabel2
            // 
            updaterFormLabel2.AutoSize = true;
            updaterFormLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            updaterFormLabel2.Location = new System.Drawing.Point(12, 130);
            updaterFormLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            updaterFormLabel2.Name = "updaterFormLabel2";
            updaterFormLabel2.Size = new System.Drawing.Size(35, 13);
            updaterFormLabel2.TabIndex = 1;
            updaterFormLabel2.Text = "label2";
            // 
            // updaterFormLabel3
            // 
            updaterFormLabel3.Location = new System.Drawing.Point(12, 23);
            updaterFormLabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            updaterFormLabel3.Name = "updaterFormLabel3";
            updaterFormLabel3.Size = new System.Drawing.Size(354, 36);
            updaterFormLabel3.TabIndex = 2;
            updaterFormLabel3.Text = "Bude provedena aktualizace software. Prejete si pokracovat?";
            updaterFormLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            updaterFormLabel3.MouseDown += languageDef_MouseDown;
            // 
            // updaterFormButton1
            // 
            updaterFormButton1.BackColor = System.Drawing.Color.LightYellow;
            updaterFormButton1.Location = new System.Drawing.Point(246, 78);
            updaterFormButton1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            updaterFormButton1.Name = "updaterFormButton1";
            updaterFormButton1.Size = new System.Drawing.Size(74, 23);
            updaterFormButton1.TabIndex = 3;
            updaterFormButton1.Text = "Pokracovat";
            updaterFormButton1.UseVisualStyleBackColor = false;
            updaterFormButton1.Click += updaterFormButton1_Click;
            updaterFormButton1.MouseDown += languageDef_MouseDown;
            // 
            // updaterFormButton2
            // 
            updaterFormButton2.BackColor = System.Drawing.Color.LightYellow;
            updaterFormButton2.Location = new System.Drawing.Point(48, 78);
            updaterFormButton2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            updaterFormButton2.Name = "updaterFormButton2";
            updaterFormButton2.Size = new System.Drawing.Size(74, 23);
            updaterFormButton2.TabIndex = 4;
            updaterFormButton2.Text = "Prerusit";
            updaterFormButton2.UseVisualStyleBackColor = false;
            updaterFormButton2.Click += updaterFormButton2_Click;
            updaterFormButton2.MouseDown += languageDef_MouseDown;
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            // 
            // updaterFormLabel4
            // 
            updaterFormLabel4.AutoSize = true;
            updaterFormLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            updaterFormLabel4.Location = new System.Drawing.Point(12, 143);
            updaterFormLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            updaterFormLabel4.Name = "updaterFormLabel4";
            updaterFormLabel4.Size = new System.Drawing.Size(35, 13);
            updaterFormLabel4.TabIndex = 5;
            updaterFormLabel4.Text = "label4";
            // 
            // updaterFormLabel5
            // 
            updaterFormLabel5.AutoSize = true;
            updaterFormLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            updaterFormLabel5.Location = new System.Drawing.Point(12, 156);
            updaterFormLabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            updaterFormLabel5.Name = "updaterFormLabel5";
            updaterFormLabel5.Size = new System.Drawing.Size(35, 13);
            updaterFormLabel5.TabIndex = 6;
            updaterFormLabel5.Text = "label5";
            // 
            // updateFormButton3
            // 
            updateFormButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            updateFormButton3.Location = new System.Drawing.Point(104, 175);
            updateFormButton3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            updateFormButton3.Name = "updateFormButton3";
            updateFormButton3.Size = new System.Drawing.Size(158, 23);
            updateFormButton3.TabIndex = 7;
            updateFormButton3.Text = "Translate MessageBox";
            updateFormButton3.UseVisualStyleBackColor = true;
            updateFormButton3.Click += updateFormButton3_Click;
            // 
            // UpdaterForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightYellow;
            ClientSize = new System.Drawing.Size(378, 115);
            ControlBox = false;
            Controls.Add(updateFormButton3);
            Controls.Add(updaterFormLabel5);
            Controls.Add(updaterFormLabel4);
            Controls.Add(updaterFormButton2);
            Controls.Add(updaterFormButton1);
            Controls.Add(updaterFormLabel3);
            Controls.Add(updaterFormLabel2);
            Controls.Add(updaterFormLabel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            Name = "UpdaterForm";
            Text = "Update";
            MouseDown += languageDef_MouseDown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label updaterFormLabel1;
        private System.Windows.Forms.Label updaterFormLabel2;
        private System.Windows.Forms.Label updaterFormLabel3;
        private System.Windows.Forms.Button updaterFormButton1;
        private System.Windows.Forms.Button updaterFormButton2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label updaterFormLabel4;
        private System.Windows.Forms.Label updaterFormLabel5;
        private System.Windows.Forms.Button updateFormButton3;
    }
}
