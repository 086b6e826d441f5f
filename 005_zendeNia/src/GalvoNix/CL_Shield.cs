/*
 * Holds a shield attachment's attributes, dimensions and sensors and writes each part as its own
 * XML file into a Schild folder under the Raupe root, the same folder CL_Löffel uses for Raupe
 * machines.
 */
using System;
using System.Xml.Serialization;
using obmeno.Util;
using System.IO;
using aldenor.GEO;

namespace GalvoNix
{
	public class CL_Shield
	{
	internal string DefaultPath
		{
		get { return @"C:\obmeno-pilot-data\current\Maschine\Raupe"; }
		}

	public CL_ShieldAttributes Attributes { get; set; }
	public CL_ShieldDimensions Dimensions { get; set; }
	public CL_ShieldSensors Sensors { get; set; }
	/// <summary>
	/// Not written to XML, so a shield read back from XML needs Path set before saving.
	/// </summary>
	[XmlIgnore]
	public String Path { get; set; }
	public String Name { get; set; }


	/// <summary>
	/// Leaves all parts null; CL_MachineUserConfig creates its shield this way.
	/// </summary>
	public CL_Shield(){ }


	public CL_Shield(string bagger, string name)
		{
		// The folder <root>\<bagger>\Schild\<name> is created at once.
		Path = System.IO.Path.Combine(DefaultPath, bagger, "Schild", name);
		if (!System.IO.Directory.Exists(Path)) { System.IO.Directory.CreateDirectory(Path); }
		Name = name;

		Attributes = new CL_ShieldAttributes() { };
		Attributes.Name = name;

		Dimensions = new CL_ShieldDimensions() { };

		Sensors = new CL_ShieldSensors() { };


		}

	/// <summary>
	/// Klonmethode
	/// </summary>
	public CL_Shield Clone()
		{
		// Copy: Attributes, Dimensions and Sensors are cloned, and Path and Name are copied.
		CL_Shield Shield_Clone = new CL_Shield();

		Shield_Clone.Path = this.Path;
		Shield_Clone.Name = this.Name;
		Shield_Clone.Attributes = this.Attributes == null ? null : this.Attributes.Clone();
		Shield_Clone.Dimensions = this.Dimensions == null ? null : this.Dimensions.Clone();
		Shield_Clone.Sensors = this.Sensors == null ? null : this.Sensors.Clone();

		return Shield_Clone;
		}

	public bool SerializeAttributes()
		{
		// Path must be set, and no folder is created here.
		CL_ShieldAttributes _Attributes = Attributes.Clone();
		return Cl_XmlSerDeser<CL_ShieldAttributes>.SerializeXmlFile(
			System.IO.Path.Combine(Path, "attributes.xml"),
			_Attributes);
		}

	public bool SerializeDimensions()
		{
		CL_ShieldDimensions _Dimensions = Dimensions.Clone();
		return Cl_XmlSerDeser<CL_ShieldDimensions>.SerializeXmlFile(
			System.IO.Path.Combine(Path, "dimensions.xml"),
			_Dimensions);
		}

	public bool SerializeSensors()
		{
		CL_ShieldSensors _Sensors = Sensors.Clone();
		return Cl_XmlSerDeser<CL_ShieldSensors>.SerializeXmlFile(
			System.IO.Path.Combine(Path, "sensors.xml"),
			_Sensors);
		}

    public bool DefComplete()
        {
        // No check is made, so every shield counts as complete.
        return true;
        }

	} //class
}
