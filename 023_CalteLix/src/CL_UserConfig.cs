namespace CalteLix
{
	using obmeno.Util;
	using System;

	public class CL_UserConfig
	{
		#region -------- Properties ---------------------
		public string Title { get; set; }

		public DateTime Created { get; set; }
		public bool LizenzServer { get; set; }

		#endregion

		#region -------- Construktor/Destruktor ---------
		public CL_UserConfig()
		{
			Title = "LastWorkConfig";
			Created = System.DateTime.Now;
			LizenzServer = true;
		}

		public string XML_Path
		{
			get { return "C:\\obmeno-pilot-data\\OBMENO-Volumen\\UserConfig.xml"; }
		}
		#endregion

		/// <summary>
		/// A property added to this class must also be copied here.
		/// </summary>
		public CL_UserConfig Clone()
		{
			CL_UserConfig uc = new CL_UserConfig();

			uc.Title = this.Title;
			uc.Created = this.Created;
			uc.LizenzServer = this.LizenzServer;
			
			return uc;
		}

		public bool SerializeXML(string csFileName)
		{
			return Cl_XmlSerDeser<CL_UserConfig>.SerializeXmlFile(csFileName, this);
		}

		public static CL_UserConfig DeserializeXML(string csFileName)
		{
			// A null or empty name falls back to the fixed XML_Path.
			if (String.IsNullOrEmpty(csFileName)) csFileName = new CL_UserConfig().XML_Path;

			if (System.IO.File.Exists(csFileName))
				return Cl_XmlSerDeser<CL_UserConfig>.DeserializeXMLFile(csFileName);
			else
			{
				// With no file, the defaults are saved to XML_Path and returned; Created is then
				// the time of this call.
				CL_UserConfig uc = new CL_UserConfig();
				uc.SerializeXML(uc.XML_Path);
				return uc;
			}
		}
	}
}
