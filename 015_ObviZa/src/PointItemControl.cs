using System;
using System.Windows.Forms;

namespace ObviZa
	{
	/// <summary>
	/// One measured point in the calibration list: its id (click highlights it in the plot) and a
	/// check box that takes it into or out of the fit.
	/// </summary>
	public class PointItemControl : UserControl
		{
		private readonly Label lblId = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
		private readonly CheckBox chkUse = new CheckBox { Dock = DockStyle.Right, Width = 60, Text = "Use", Checked = true };

		public Click_delegate ClickDelegate { get; set; }
		public Click_Use_delegate ClickUseDelegate { get; set; }
		public eFromTo FromTo { get; set; }

		public PointItemControl()
			{
			Height = 28;
			Width = 200;
			Controls.Add(lblId);
			Controls.Add(chkUse);
			lblId.Click += (s, e) => ClickDelegate?.Invoke(this, e);
			chkUse.CheckedChanged += (s, e) => ClickUseDelegate?.Invoke(chkUse.Checked, this, e);
			}

		public string Id { get { return lblId.Text; } set { lblId.Text = value; } }
		}
	}
