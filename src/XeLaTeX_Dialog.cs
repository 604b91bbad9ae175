/*
 * Shows a fixed-size options dialog with three drop-down lists: definition symbol, formula
 * enumeration and text language. On Load, each list's selected index is read from
 * Settings.Default. The public properties expose the current indexes to the caller. OK writes them
 * back to the settings only when the checkbox is ticked. The definition-symbol list also picks a
 * preview image from the form's resources by its index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataExchange.save
{
	public class XeLaTeX_Dialog : Form
	{
		private IContainer components;
		
		private Panel pnlOptions;
		
		private Button btnOk;
		
		private ComboBox cbDefinitionSymbol;
		
		private ComboBox cbFormulaEnumeration;
		
		private ComboBox cbTextLanguage;
		
		private Label lblDefinitionSymbol;
		
		private Label lblFormulaEnumeration;
		
		private Label lblTextLanguage;
		
		CheckBox cbEnableSaving;
		
		PictureBox DefinitionSymbolPreview;
		
		public XeLaTeX_Dialog()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Draws a light gray line along the panel's bottom pixel row, separating the options from
		/// the checkbox and OK button below it.
		/// </summary>
		private void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.LightGray,
			                                 0,pnlOptions.Height-1,pnlOptions.Width,pnlOptions.Height-1);
			
			base.OnPaint(e);
		}
		
		void XeLaTeX_DialogLoad(object sender, EventArgs e)
		{
			// Each stored index must lie within its list: 0–5 for languages, 0–1 for enumeration,
			// 0–2 for symbols. Otherwise the SelectedIndex setter throws.
			cbTextLanguage.SelectedIndex     = Settings.Default.TeX_TextLanguage;
			cbFormulaEnumeration.SelectedIndex   = Settings.Default.TeX_FormulaEnumeration;
			cbDefinitionSymbol.SelectedIndex  = Settings.Default.TeX_DefinitionSymbol;
			
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(XeLaTeX_Dialog));
			// The resource key is built from the index, so index 2 looks up
			// "DefinitionSymbolPreview.Image_2".
			DefinitionSymbolPreview.Image = (System.Drawing.Image)(resources.GetObject(
			                                     "DefinitionSymbolPreview.Image_" + cbDefinitionSymbol.SelectedIndex.ToString()));
		}
		
		private void BtnOkClick(object sender, EventArgs e)
		{
			// When the box is unticked, the choices still reach the caller through the properties
			// but are not persisted.
			if(cbEnableSaving.Checked){
				Settings.Default.TeX_DefinitionSymbol 	= cbDefinitionSymbol.SelectedIndex;
				Settings.Default.TeX_FormulaEnumeration = cbFormulaEnumeration.SelectedIndex;
				Settings.Default.TeX_TextLanguage 		= cbTextLanguage.SelectedIndex;
				Settings.Default.Save();
			}			
		}
		

		void CbDefinitionSymbolSelectedIndexChanged(object sender, EventArgs e)
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(XeLaTeX_Dialog));
			DefinitionSymbolPreview.Image = (System.Drawing.Image)(resources.GetObject(
			                                     "DefinitionSymbolPreview.Image_" + cbDefinitionSymbol.SelectedIndex.ToString()));
		}
				
		public int DefinitionSymbol
		{
			get { return cbDefinitionSymbol.SelectedIndex; }
		}
		
		public int FormulaEnumeration
		{
			get { return cbFormulaEnumeration.SelectedIndex; }
		}
		
		public int TextLanguage
		{
			get { return cbTextLanguage.SelectedIndex; }
		}
		
		#region Vom Windows Forms-Designer generierter Code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XeLaTeX_Dialog));
			this.pnlOptions = new System.Windows.Forms.Panel();
			this.DefinitionSymbolPreview = new System.Windows.Forms.PictureBox();
			this.cbFormulaEnumeration = new System.Windows.Forms.ComboBox();
			this.cbDefinitionSymbol = new System.Windows.Forms.ComboBox();
			this.cbTextLanguage = new System.Windows.Forms.ComboBox();
			this.lblDefinitionSymbol = new System.Windows.Forms.Label();
			this.lblFormulaEnumeration = new System.Windows.Forms.Label();
			this.lblTextLanguage = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.cbEnableSaving = new System.Windows.Forms.CheckBox();
			this.pnlOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DefinitionSymbolPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlOptions
			// 
			this.pnlOptions.BackColor = System.Drawing.SystemColors.Window;
			this.pnlOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pnlOptions.Controls.Add(this.DefinitionSymbolPreview);
			this.pnlOptions.Controls.Add(this.cbFormulaEnumeration);
			this.pnlOptions.Controls.Add(this.cbDefinitionSymbol);
			this.pnlOptions.Controls.Add(this.cbTextLanguage);
			this.pnlOptions.Controls.Add(this.lblDefinitionSymbol);
			this.pnlOptions.Controls.Add(this.lblFormulaEnumeration);
			this.pnlOptions.Controls.Add(this.lblTextLanguage);
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOptions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlOptions.Location = new System.Drawing.Point(0, 0);
			this.pnlOptions.Margin = new System.Windows.Forms.Padding(1);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Padding = new System.Windows.Forms.Padding(1);
			this.pnlOptions.Size = new System.Drawing.Size(373, 104);
			this.pnlOptions.TabIndex = 0;
			this.pnlOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlOptionsPaint);
			// 
			// lblDefinitionSymbol
			// 
			this.lblDefinitionSymbol.Location = new System.Drawing.Point(8, 8);
			this.lblDefinitionSymbol.Name = "lblDefinitionSymbol";
			this.lblDefinitionSymbol.Size = new System.Drawing.Size(136, 23);
			this.lblDefinitionSymbol.TabIndex = 0;
			this.lblDefinitionSymbol.Text = Translator.GetString("definition_symbol");
			this.lblDefinitionSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFormulaEnumeration
			// 
			this.lblFormulaEnumeration.Location = new System.Drawing.Point(8, 40);
			this.lblFormulaEnumeration.Name = "lblFormulaEnumeration";
			this.lblFormulaEnumeration.Size = new System.Drawing.Size(176, 23);
			this.lblFormulaEnumeration.TabIndex = 0;
			this.lblFormulaEnumeration.Text = Translator.GetString("enumerate_formulas");
			this.lblFormulaEnumeration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTextLanguage
			// 
			this.lblTextLanguage.Location = new System.Drawing.Point(8, 72);
			this.lblTextLanguage.Name = "lblTextLanguage";
			this.lblTextLanguage.Size = new System.Drawing.Size(176, 23);
			this.lblTextLanguage.TabIndex = 0;
			this.lblTextLanguage.Text = Translator.GetString("text_language");
			this.lblTextLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DefinitionSymbolPreview
			// 
			this.DefinitionSymbolPreview.Image = ((System.Drawing.Image)(resources.GetObject("DefinitionSymbolPreview.Image_0")));
			this.DefinitionSymbolPreview.Location = new System.Drawing.Point(144, 8);
			this.DefinitionSymbolPreview.Name = "DefinitionSymbolPreview";
			this.DefinitionSymbolPreview.Size = new System.Drawing.Size(40, 21);
			this.DefinitionSymbolPreview.TabIndex = 0;
			this.DefinitionSymbolPreview.TabStop = false;
			// 
			// cbFormulaEnumeration
			// 
			this.cbFormulaEnumeration.AllowDrop = true;
			this.cbFormulaEnumeration.BackColor = System.Drawing.SystemColors.Window;
			this.cbFormulaEnumeration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFormulaEnumeration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cbFormulaEnumeration.ImeMode = System.Windows.Forms.ImeMode.On;
			this.cbFormulaEnumeration.Items.AddRange(new object[] { Translator.GetString("Yes"), Translator.GetString("No")});
			this.cbFormulaEnumeration.Location = new System.Drawing.Point(192, 40);
			this.cbFormulaEnumeration.Name = "cbFormulaEnumeration";
			this.cbFormulaEnumeration.Size = new System.Drawing.Size(176, 21);
			this.cbFormulaEnumeration.TabIndex = 2;
			// 
			// cbDefinitionSymbol
			// 
			this.cbDefinitionSymbol.AllowDrop = true;
			this.cbDefinitionSymbol.BackColor = System.Drawing.SystemColors.Window;
			this.cbDefinitionSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDefinitionSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cbDefinitionSymbol.ImeMode = System.Windows.Forms.ImeMode.On;
			this.cbDefinitionSymbol.Items.AddRange(new object[] { Translator.GetString("equal_colon"), Translator.GetString("equal_def"), Translator.GetString("equal_simple")});
			this.cbDefinitionSymbol.Location = new System.Drawing.Point(192, 8);
			this.cbDefinitionSymbol.Name = "cbDefinitionSymbol";
			this.cbDefinitionSymbol.Size = new System.Drawing.Size(176, 21);
			this.cbDefinitionSymbol.TabIndex = 1;
			this.cbDefinitionSymbol.SelectedIndexChanged += new System.EventHandler(this.CbDefinitionSymbolSelectedIndexChanged);
			// 
			// cbTextLanguage
			// 
			this.cbTextLanguage.AllowDrop = true;
			this.cbTextLanguage.BackColor = System.Drawing.SystemColors.Window;
			this.cbTextLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTextLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cbTextLanguage.ImeMode = System.Windows.Forms.ImeMode.On;
			this.cbTextLanguage.Items.AddRange(new object[] { "Deutsch", "English", "Español", "Italiano", "Русский", "Cрпски" });
			this.cbTextLanguage.Location = new System.Drawing.Point(192, 72);
			this.cbTextLanguage.Name = "cbTextLanguage";
			this.cbTextLanguage.Size = new System.Drawing.Size(176, 21);
			this.cbTextLanguage.TabIndex = 3;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(288, 112);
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
			this.cbEnableSaving.Location = new System.Drawing.Point(8, 112);
			this.cbEnableSaving.Name = "cbEnableSaving";
			this.cbEnableSaving.Size = new System.Drawing.Size(272, 24);
			this.cbEnableSaving.TabIndex = 4;
			this.cbEnableSaving.Text = Translator.GetString("set_default");
			this.cbEnableSaving.UseVisualStyleBackColor = true;
			// 
			// XeLaTeX_Dialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(373, 142);
			this.ControlBox = false;
			this.Controls.Add(this.cbEnableSaving);
			this.Controls.Add(this.pnlOptions);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XeLaTeX_Dialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Translator.GetString("options");
			this.TopMost = true;
			this.Load += new System.EventHandler(this.XeLaTeX_DialogLoad);
			this.pnlOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DefinitionSymbolPreview)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
