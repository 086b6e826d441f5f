/*
 * Plain holder for per-session settings: a side flag, a layer, an offset flag, horizontal and
 * vertical distances, a color index and a height offset. Cl_Workspace passes its instance to
 * Cl_Workspace_Info by reference, and it is written out from there.
 */
namespace zendeNia
{
	public class Cl_SessionSettings
	{
		#region Member Variables

		/// <summary>
		/// Without explicit values the flags are false, the numbers are 0 and Layer is null.
		/// </summary>
		private bool m_leftSide;
		private string m_Layer;
		private bool m_offsetActive;
		private double m_Hdist;
		private double m_PenWidth;
		private double m_Vdist;
		private int m_ColorIndex;
		private double m_hoehenOffset;

		#endregion Member Variables

		#region Properties

		public bool LeftSide
		{
			get { return this.m_leftSide; }
			set { this.m_leftSide = value; }
		}
		public string Layer
		{
			get { return this.m_Layer; }
			set { this.m_Layer = value; }
		}
		public bool OffsetActive
		{
			get { return this.m_offsetActive; }
			set { this.m_offsetActive = value; }
		}
		public double Hdist
		{
			get { return this.m_Hdist; }
			set { this.m_Hdist = value; }
		}
		public double Vdist
		{
			get { return this.m_Vdist; }
			set { this.m_Vdist = value; }
		}
		public int ColorIndex
		{
			get { return this.m_ColorIndex; }
			set { this.m_ColorIndex = value; }
		}
		public double HoehenOffset
		{
			get { return this.m_hoehenOffset; }
			set { this.m_hoehenOffset = value; }
		}

		#endregion Properties
	}
}
