using System;
using System.Globalization;
using System.Windows.Forms;
using GalvoNix;

namespace garviLor.Sources.Forms_Configuration
{
    /// <summary>
    /// Shows and edits the connections of the selected machine (receiver and sensors) or rover:
    /// one grid row each; OK writes the rows back into the connection objects (a machine's into its connections.xml, a rover's into its Rover.xml) before the chain goes on.
    /// </summary>
    public class Cl_Panel_Connections : garviLor.Forms_Configuration.Cl_Panel_Config_Base
    {
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private CL_Machine m_machine;
        private CL_Rover m_rover;

        public Cl_Panel_Connections()
        {
            // PerformOk reads the cells by index 1 to 5, so this column order is part of its
            // contract.
            foreach (string c in new[] { "Connection", "Mode", "IP", "Port", "COM", "Baud" }) m_grid.Columns.Add(c, c);
            // The first column only labels the row; PerformOk never reads it back.
            m_grid.Columns[0].ReadOnly = true;
            Controls.Add(m_grid);
        }

        public GalvoNix_Data_Navi.eEntity Entity { get; set; }
        public GalvoNix_Data_Navi.eEntity MachineType { get; set; }
        public GalvoNix_Data_Navi.eModus SelectionModus { get; set; }
        /// <summary>
        /// Fill reads MachineType to choose between rover and machine connections, so MachineType
        /// has to be set before Machine or Rover.
        /// </summary>
        public CL_Machine Machine { get { return m_machine; } set { m_machine = value; Fill(); } }
        public CL_Rover Rover { get { return m_rover; } set { m_rover = value; Fill(); } }

        private Cl_Connection[] Connections()
        {
            if (GalvoNix_Data_Navi.GeneralizedEntity[MachineType] == GalvoNix_Data_Navi.eGeneralizedEntity.Rover)
                return m_rover == null ? new Cl_Connection[0] : new[] { m_rover.Connection };
            if (m_machine == null || m_machine.Connections == null) return new Cl_Connection[0];
            return new[] { m_machine.Connections.ReceiverConnection, m_machine.Connections.SensorConnection };
        }

        private void Fill()
        {
            m_grid.Rows.Clear();
            string[] names = { "Receiver", "Sensors" };
            Cl_Connection[] conns = Connections();
            for (int i = 0; i < conns.Length; i++)
            {
                // A missing connection gets no row, but names keeps its place by index. With a
                // null receiver, the sensor row is still labelled "Sensors".
                if (conns[i] == null) continue;
                Cl_Connection.Connection_Data d = conns[i].ConnectionData;
                m_grid.Rows.Add(conns.Length == 1 ? "Rover" : names[i], d.connMode.ToString(), d.ipAddress, d.ipPort.ToString(), d.comPort, d.baudrate.ToString());
                // The Tag ties the row to its connection. Users can neither add nor delete rows,
                // so every row PerformOk sees has one.
                m_grid.Rows[m_grid.Rows.Count - 1].Tag = conns[i];
            }
        }

        public override void PerformOk()
        {
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                Cl_Connection conn = (Cl_Connection)row.Tag;
                Cl_Connection.Connection_Data d = conn.ConnectionData;
                // TryParse writes the default when the text does not parse. An unreadable port or
                // baud rate is stored as 0, and an unknown mode as the enum's default.
                Enum.TryParse(Convert.ToString(row.Cells[1].Value), out d.connMode);
                d.ipAddress = Convert.ToString(row.Cells[2].Value);
                int.TryParse(Convert.ToString(row.Cells[3].Value), NumberStyles.Integer, CultureInfo.InvariantCulture, out d.ipPort);
                d.comPort = Convert.ToString(row.Cells[4].Value);
                int.TryParse(Convert.ToString(row.Cells[5].Value), NumberStyles.Integer, CultureInfo.InvariantCulture, out d.baudrate);
                conn.ConnectionData = d;
            }
            if (GalvoNix_Data_Navi.GeneralizedEntity[MachineType] == GalvoNix_Data_Navi.eGeneralizedEntity.Rover)
            {
                if (m_rover != null) obmeno.Util.Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(System.IO.Path.Combine(m_rover.Path, "Rover.xml"), m_rover.Clone());
            }
            else if (m_machine != null) m_machine.SerializeConnections();
            base.PerformOk();
        }
    }
}
