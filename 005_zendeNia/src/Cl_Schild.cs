/*
 * Holds a named shield's width, height, two bottom-corner positions, a left GPS antenna position
 * and two tilt-axis offsets. All of them are plain properties with no logic or validation.
 */
using aldenor.GEO;

namespace zendeNia
{
	public class Cl_Schild : Cl_Object_Base
	{
		#region Member

		private double m_width;
		private double m_height;
		/// <summary>
		/// Each instance starts with its own points at the origin. The setters replace the
		/// reference, so a point assigned from outside is shared with the caller.
		/// </summary>
		private Point3D m_position_ShieldBottomLeft = new Point3D(0.0, 0.0, 0.0);
		private Point3D m_position_ShieldBottomRight = new Point3D(0.0, 0.0, 0.0);
		private Point3D m_gpsAntennaLeft = new Point3D(0.0, 0.0, 0.0);		//zur eindeutigen Festlegung der Schildposition im Raum
		/// <summary>
		/// The offsets start at 0.0, and the width and height fields default to 0.
		/// </summary>
		private double m_offsetTiltAxis = 0.0;
		private double m_offsetTiltAxis_v = 0.0;

		#endregion

		public Cl_Schild()
		{

		}

		/// <summary>
		/// The name is passed to the base constructor and then also assigned to Name here.
		/// </summary>
		public Cl_Schild(string name)
			: base(name)
		{
			this.Name = name;
		}

		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public double Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public aldenor.GEO.Point3D Position_ShieldBottomLeft
		{
			get { return m_position_ShieldBottomLeft; }
			set { m_position_ShieldBottomLeft = value; }
		}

		public aldenor.GEO.Point3D GPS_AntennaLeft
		{
			get { return m_gpsAntennaLeft; }
			set { m_gpsAntennaLeft = value; }
		}

		public aldenor.GEO.Point3D Position_ShieldBottomRight
		{
			get { return m_position_ShieldBottomRight; }
			set { m_position_ShieldBottomRight = value; }
		}

		public double OffsetTiltAxis
		{
			get { return this.m_offsetTiltAxis; }
			set { this.m_offsetTiltAxis = value; }
		}

		public double OffsetTiltAxis_V
		{
			get { return this.m_offsetTiltAxis_v; }
			set { this.m_offsetTiltAxis_v = value; }
		}
	}
}
