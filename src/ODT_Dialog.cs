/*
 * Shows the ODT export options: on load, three check boxes are filled from saved settings, and on
 * OK they are written back only when the default box is ticked. Callers read the choices through
 * the three properties, and equation evaluation is reported off whenever math is drawn as images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataExchange.save {
	/// <summary>
	/// Options dialog
	/// </summary>
	public partial class ODT_Dialog : Form {
		public ODT_Dialog()
		{
			InitializeComponent();
		}
		
		///<summary>
		///panel option dialog
		///</summary>
		private void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			//divider line
			e.Graphics.DrawLine(Pens.LightGray, 0, pnlOptions.Height-1, pnlOptions.Width, pnlOptions.Height-1);
			base.OnPaint(e);
		}
		
		void ODT_DialogLoad(object sender, EventArgs e)
		{
			cbEvaluateEquations.Checked = Settings.Default.ODT_EvaluateEquations;
			cbImageForMath.Checked = Settings.Default.ODT_ImageForMath;
			cbImageForText.Checked = Settings.Default.ODT_ImageForText;
			cbEvaluateEquations.Enabled = !cbImageForMath.Checked;
		}
		
		void BtnOkClick(object sender, EventArgs e)
		{
			// When unticked, the choices still apply to this export through the properties but are
			// not saved.
			if(cbEnableSaving.Checked) {
				Settings.Default.ODT_EvaluateEquations = cbEvaluateEquations.Checked;
				Settings.Default.ODT_ImageForMath = cbImageForMath.Checked;
				Settings.Default.ODT_ImageForText = cbImageForText.Checked;
				Settings.Default.Save();
			}
		}
		
		void cbImageForMathCheckedChanged(object sender, EventArgs e)
		{
			cbEvaluateEquations.Enabled = !cbImageForMath.Checked;
		}
		
		public bool UseImageForMath
		{
			get {return cbImageForMath.Checked;}
		}
		public bool UseImageForText
		{
			get {return cbImageForText.Checked;}
		}
		public bool EvaluateEquations
		{
			get {
				// Math drawn as images is never evaluated, so the disabled box's leftover value is
				// ignored.
				if(cbImageForMath.Checked)
					return false;
				return cbEvaluateEquations.Checked;
			}
		}
	}
}
