#pragma warning disable 1591
namespace DataExchange.save
{
    partial class ODT_Dialog
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox cbImageForMath;
        private System.Windows.Forms.CheckBox cbImageForText;
        private System.Windows.Forms.CheckBox cbEvaluateEquations;
        private System.Windows.Forms.CheckBox cbEnableSaving;
        
        //This method is required for Windows Forms designer support.
        //Do not change the method contents inside the source code editor. The Forms designer might
        //not be able to load this method if it was changed manually.
        private void InitializeComponent()
        {
            this.cbImageForMath = new System.Windows.Forms.CheckBox();
            this.cbImageForText = new System.Windows.Forms.CheckBox();
            this.cbEvaluateEquations = new System.Windows.Forms.CheckBox();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbEnableSaving = new System.Windows.Forms.CheckBox();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbImageForMath
            // 
            this.cbImageForMath.AutoSize = true;
            this.cbImageForMath.Location = new System.Drawing.Point(8, 16);
            this.cbImageForMath.Name = "cbImageForMath";
            this.cbImageForMath.Size = new System.Drawing.Size(32, 17);
            this.cbImageForMath.TabIndex = 1;
            this.cbImageForMath.Text = Translator.GetString("image_math");
            this.cbImageForMath.UseVisualStyleBackColor = true;
            this.cbImageForMath.CheckedChanged += new System.EventHandler(this.cbImageForMathCheckedChanged);
            // 
            // cbImageForText
            // 
            this.cbImageForText.AutoSize = true;
            this.cbImageForText.Location = new System.Drawing.Point(8, 48);
            this.cbImageForText.Name = "cbImageForText";
            this.cbImageForText.Size = new System.Drawing.Size(32, 17);
            this.cbImageForText.TabIndex = 2;
            this.cbImageForText.Text = Translator.GetString("image_text");
            this.cbImageForText.UseVisualStyleBackColor = true;
            // 
            // cbEvaluateEquations
            // 
            this.cbEvaluateEquations.AutoSize = true;
            this.cbEvaluateEquations.Location = new System.Drawing.Point(8, 80);
            this.cbEvaluateEquations.Name = "cbEvaluateEquations";
            this.cbEvaluateEquations.Size = new System.Drawing.Size(32, 17);
            this.cbEvaluateEquations.TabIndex = 3;
            this.cbEvaluateEquations.Text = Translator.GetString("evaluate_equations");
            this.cbEvaluateEquations.UseVisualStyleBackColor = true;
            // 
            // pnlOptions
            // 
            this.pnlOptions.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlOptions.Controls.Add(this.cbImageForMath);
            this.pnlOptions.Controls.Add(this.cbImageForText);
            this.pnlOptions.Controls.Add(this.cbEvaluateEquations);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlOptions.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pnlOptions.Size = new System.Drawing.Size(319, 112);
            this.pnlOptions.TabIndex = 0;
            this.pnlOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlOptionsPaint);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(232, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = Translator.GetString("OK");
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // cbEnableSaving
            // 
            this.cbEnableSaving.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnableSaving.Checked = false;
            this.cbEnableSaving.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.cbEnableSaving.Location = new System.Drawing.Point(8, 120);
            this.cbEnableSaving.Name = "cbEnableSaving";
            this.cbEnableSaving.Size = new System.Drawing.Size(216, 24);
            this.cbEnableSaving.TabIndex = 4;
            this.cbEnableSaving.Text = Translator.GetString("set_default");
            this.cbEnableSaving.UseVisualStyleBackColor = true;
			
            // 
            // ODT_Dialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(319, 150);
            this.ControlBox = false;
            this.Controls.Add(this.cbEnableSaving);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ODT_Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Translator.GetString("options");
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ODT_DialogLoad);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
