/*
 * Holds the settings and survey data of an excavation pit as plain property bags suited to XML
 * serialization. Each public property wraps a backing field, nullable values stay null until set,
 * and the point list and slope-top polyline start as empty instances. Baugrube_neu and Baugrube
 * carry the same settings; Baugrube_neu adds a running counter, a signature flag and an Export
 * method that writes Maincontroller.Daten.gespeicherteBaugrube to its own Dateiname. In both
 * classes the DGM, Einstich and Geschaetzt flags exclude one another: setting one to true clears
 * the other two, while false or null leaves them alone. The angle fields are stored independently,
 * and nothing here converts between them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using obmeno.PaL;
using obmeno.Util;
using aldenor.GEO;
using aldenor.VDRAW;

namespace ValraTec
{
    /// <summary>
    /// Has only the implicit public parameterless constructor and public get/set properties, which
    /// is what XmlSerializer needs to round-trip it.
    /// </summary>
    public class Baugrube_neu
    {
        #region Store areas settings

        /// Saves document data

        private string m_Dateiname = string.Empty;

        /// <summary>
        /// Empty string by default rather than null; Export uses the Dateiname of the stored pit as
        /// its target path.
        /// </summary>
        public string Dateiname
        {
            get { return m_Dateiname; }
            set { m_Dateiname = value; }
        }

        /// <summary>
        /// Bemassung fortlaufend
        /// </summary>
        private int m_Zaehler = 0;
        /// <summary>
        /// The setter is public, as the XML serializer needs it to write and read the pit file.
        /// </summary>
        public int Zaehler
        {
            get
            {
                return m_Zaehler;
            }
            set
            {
                m_Zaehler = value;
            }
        }

        /// <summary>
        /// Nivellementhöhe
        /// </summary>
        private double? m_Hoehenbezug = null;
        /// <summary>
        /// Null means no value has been given yet; the getter returns it unchanged, so readers must
        /// check HasValue.
        /// </summary>
        public double? Hoehenbezug
        {
            get
            {
                return m_Hoehenbezug;
            }
            set
            {
                m_Hoehenbezug = value;
            }
        }

        /// <summary>
        /// Gemittelte Höhe der Sohle
        /// </summary>
        private double? m_Sohlhoehe = null;
        public double? Sohlhoehe
        {
            get
            {
                return m_Sohlhoehe;
            }
            set
            {
                m_Sohlhoehe = value;
            }
        }

        /// <summary>
        /// gemittelte Arbeitsraumhöhe
        /// </summary>
        private double? m_Arbeitsraum = null;
        public double? Arbeitsraum
        {
            get
            {
                return m_Arbeitsraum;
            }
            set
            {
                m_Arbeitsraum = value;
            }
        }

        /// <summary>
        /// durchschnittliche Tiefe der Baugrube
        /// </summary>
        private double? m_Tiefe = null;
        public double? Tiefe
        {
            get
            {
                return m_Tiefe;
            }
            set
            {
                m_Tiefe = value;
            }
        }

        /// <summary>
        /// durchschnittliche Humusstaerke im Arbeitsraum
        /// </summary>
        private double? m_Humusstaerke = null;
        public double? Humusstaerke
        {
            get
            {
                return m_Humusstaerke;
            }
            set
            {
                m_Humusstaerke = value;
            }
        }
        /// <summary>
        /// Winkel der Böschung in beliebiger Einheit
        /// </summary>
        private double? m_Boeschungswinkel1 = null;
        /// <summary>
        /// Holds the slope angle as entered; this class does not convert it into Boeschungswinkel2
        /// or BoeschungswinkelRad, so each must be set on its own.
        /// </summary>
        public double? Boeschungswinkel1
        {
            get
            {
                return m_Boeschungswinkel1;
            }
            set
            {
                m_Boeschungswinkel1 = value;
            }
        }


        /// <summary>
        /// Winkel der Böschung in gon
        /// </summary>
        private double? m_Boeschungswinkel2 = null;
        public double? Boeschungswinkel2
        {
            get
            {
                return m_Boeschungswinkel2;
            }
            set
            {
                m_Boeschungswinkel2 = value;
            }
        }


        /// <summary>
        /// Winkel der Böschung in Rad
        /// </summary>
        private double? m_BoeschungswinkelRad = null;
        public double? BoeschungswinkelRad
        {
            get
            {
                return m_BoeschungswinkelRad;
            }
            set
            {
                m_BoeschungswinkelRad = value;
            }
        }

        /// <summary>
        /// Stored and returned as given, with no link to the angle fields around it.
        /// </summary>
        private double? m_EingabeWert = null;
        public double? EingabeWert
        {
            get
            {
                return m_EingabeWert;
            }
            set
            {
                m_EingabeWert = value;
            }
        }

        /// <summary>
        /// 0 = Quart, 1 = Gon
        /// </summary>
        private int m_BoeschungswinkelEinheit = 0;
        /// <summary>
        /// Not nullable, so a new object reads as 0 until it is set.
        /// </summary>
        public int BoeschungswinkelEinheit
        {
            get
            {
                return m_BoeschungswinkelEinheit;
            }
            set
            {
                m_BoeschungswinkelEinheit = value;
            }
        }

        /// <summary>
        /// 1 = Polyline, 2= Punktwolke, 3=Baggerarbeiten
        /// </summary>
        private int? m_Aufnahmeart = null;
        /// <summary>
        /// Nullable, and no check keeps the value within 1 to 3.
        /// </summary>
        public int? Aufnahmeart
        {
            get
            {
                return m_Aufnahmeart;
            }
            set
            {
                m_Aufnahmeart = value;
            }
        }

        /// <summary>
        /// 0=rund, 1=eckig
        /// </summary>
        private int? m_Grubenart = null;
        /// <summary>
        /// Nullable, and no check restricts it to 0 or 1.
        /// </summary>
        public int? Grubenart
        {
            get
            {
                return m_Grubenart;
            }
            set
            {
                m_Grubenart = value;
            }
        }

        /// <summary>
        ///  true mit DGM
        /// </summary>
        private bool? m_DGM = null;
        public bool? DGM
        {
            get
            {
                return m_DGM;
            }
            set
            {
                // The new value is stored first. Only a true value then writes false straight into
                // the other two backing fields, which bypasses their setters and triggers no
                // further exclusion. Example: setting DGM to true after Einstich was true leaves
                // Einstich and Geschaetzt false.
                m_DGM = value;
                //Gegenseitiger Ausschluss
                if (m_DGM.HasValue && m_DGM.Value)
                {
                    m_Einstich = false;
                    m_Geschaetzt = false;
                }
            }
        }

        /// <summary>
        ///  true bei Einstich
        /// </summary>
        private bool? m_Einstich = null;
        public bool? Einstich
        {
            get
            {
                return m_Einstich;
            }
            set
            {
                // Setting false or null stores only this flag, so all three flags can be false or
                // null at the same time.
                m_Einstich = value;
                //Gegenseitiger Ausschluss
                if (m_Einstich.HasValue && m_Einstich.Value)
                {
                    m_DGM = false;
                    m_Geschaetzt = false;
                }
            }
        }


        /// <summary>
        /// true bei keinem DGM
        /// </summary>
        private bool? m_Geschaetzt = null;
        public bool? Geschaetzt
        {
            get
            {
                return m_Geschaetzt;
            }
            set
            {
                // Same rule as the other two flags: only true clears DGM and Einstich.
                m_Geschaetzt = value;
                //Gegenseitiger Ausschluss
                if (m_Geschaetzt.HasValue && m_Geschaetzt.Value)
                {
                    m_DGM = false;
                    m_Einstich = false;
                }
            }
        }

        /// <summary>
        /// 0=DGM01, 1=AltDGM, 2=DTM_AV, 3=TerrainOberflache, 4=TerrainOberflaeche_Scanner, 5 = DTM2014
        /// </summary>
        private string m_WelchesDGM = null;
        /// <summary>
        /// Stored as text; this class does not check it against the listed options.
        /// </summary>
        public string WelchesDGM
        {
            get
            {
                return m_WelchesDGM;
            }
            set
            {
                m_WelchesDGM = value;
            }
        }

        /// <summary>
        /// Auto-property defaulting to false, outside the three-way exclusion of DGM, Einstich and
        /// Geschaetzt.
        /// </summary>
        public bool eigenesDGM { get; set; }

        /// <summary>
        /// aufgezeichnete Punkte
        /// </summary>
        private List<CL_obmenoPoint> m_aufgenommenePunkte = new List<CL_obmenoPoint>();
        /// <summary>
        /// Starts as an empty list, so a new object can be added to without a null check; the
        /// setter accepts any list, including null.
        /// </summary>
        public List<CL_obmenoPoint> aufgenommenePunkte
        {
            get
            {
                return m_aufgenommenePunkte;
            }
            set
            {
                m_aufgenommenePunkte = value;
            }
        }

        /// <summary>
        /// XY von Kopflinie
        /// </summary>
        private aldenor.GEO.PolyLine3D m_BoeschungsKopfLinie = new aldenor.GEO.PolyLine3D();
        /// <summary>
        /// Starts as an empty PolyLine3D; the setter replaces the instance rather than copying
        /// points into it.
        /// </summary>
        public aldenor.GEO.PolyLine3D BoeschungsKopfLinie
        {
            get
            {
                return m_BoeschungsKopfLinie;
            }
            set
            {
                m_BoeschungsKopfLinie = value;
            }
        }

        #endregion

        /// <summary>
        /// true= Unterschrift liegt vor
        /// </summary>
        private bool m_UnterschriftAuftraggeber = false;
        /// <summary>
        /// Not nullable and false by default; unlike the flags above, it has no exclusion logic.
        /// </summary>
        public bool UnterschriftAuftraggeber
        {
            get
            {
                return m_UnterschriftAuftraggeber;
            }
            set
            {
                m_UnterschriftAuftraggeber = value;
            }
        }

        /// Serializes the saved excavation as XML file

        private void Export()
        {
            // Does nothing when AusCAD is set. Otherwise it serializes the shared
            // Maincontroller.Daten.gespeicherteBaugrube, which need not be this instance, to that
            // object's own Dateiname.
            if (!Maincontroller.Daten.AusCAD)
            {
                Cl_XmlSerDeser<Baugrube_neu>.SerializeXmlFile(Maincontroller.Daten.gespeicherteBaugrube.Dateiname, Maincontroller.Daten.gespeicherteBaugrube);
            }
        }
    }
    /// <summary>
    /// Carries the same settings as Baugrube_neu, with the same defaults and flag exclusion, but
    /// has no Zaehler, no UnterschriftAuftraggeber and no Export method.
    /// </summary>
    public class Baugrube
    {
        #region Store areas settings

        /// Saves document data

        private string m_Dateiname = string.Empty;

        /// <summary>
        /// Defaults to an empty string, so unlike the nullable fields it reads as null only if null
        /// is assigned.
        /// </summary>
        public string Dateiname
        {
            get { return m_Dateiname; }
            set { m_Dateiname = value; }
        }

        /// <summary>
        /// Nivellementhöhe
        /// </summary>
        private double? m_Hoehenbezug = null;
        /// <summary>
        /// As with every double? here, null marks a value not yet entered.
        /// </summary>
        public double? Hoehenbezug
        {
            get
            {
                return m_Hoehenbezug;
            }
            set
            {
                m_Hoehenbezug = value;
            }
        }

        /// <summary>
        /// Gemittelte Höhe der Sohle
        /// </summary>
        private double? m_Sohlhoehe = null;
        public double? Sohlhoehe
        {
            get
            {
                return m_Sohlhoehe;
            }
            set
            {
                m_Sohlhoehe = value;
            }
        }

        /// <summary>
        /// gemittelte Arbeitsraumhöhe
        /// </summary>
        private double? m_Arbeitsraum = null;
        public double? Arbeitsraum
        {
            get
            {
                return m_Arbeitsraum;
            }
            set
            {
                m_Arbeitsraum = value;
            }
        }

        /// <summary>
        /// durchschnittliche Tiefe der Baugrube
        /// </summary>
        private double? m_Tiefe = null;
        public double? Tiefe
        {
            get
            {
                return m_Tiefe;
            }
            set
            {
                m_Tiefe = value;
            }
        }

        /// <summary>
        /// durchschnittliche Humusstaerke im Arbeitsraum
        /// </summary>
        private double? m_Humusstaerke = null;
        public double? Humusstaerke
        {
            get
            {
                return m_Humusstaerke;
            }
            set
            {
                m_Humusstaerke = value;
            }
        }
        /// <summary>
        /// Winkel der Böschung in beliebiger Einheit
        /// </summary>
        private double? m_Boeschungswinkel1 = null;
        /// <summary>
        /// The three angle properties are independent fields; assigning one leaves the others
        /// unchanged.
        /// </summary>
        public double? Boeschungswinkel1
        {
            get
            {
                return m_Boeschungswinkel1;
            }
            set
            {
                m_Boeschungswinkel1 = value;
            }
        }


        /// <summary>
        /// Winkel der Böschung in gon
        /// </summary>
        private double? m_Boeschungswinkel2 = null;
        public double? Boeschungswinkel2
        {
            get
            {
                return m_Boeschungswinkel2;
            }
            set
            {
                m_Boeschungswinkel2 = value;
            }
        }


        /// <summary>
        /// Winkel der Böschung in Rad
        /// </summary>
        private double? m_BoeschungswinkelRad = null;
        public double? BoeschungswinkelRad
        {
            get
            {
                return m_BoeschungswinkelRad;
            }
            set
            {
                m_BoeschungswinkelRad = value;
            }
        }

        private double? m_EingabeWert = null;
        public double? EingabeWert
        {
            get
            {
                return m_EingabeWert;
            }
            set
            {
                m_EingabeWert = value;
            }
        }

        /// <summary>
        /// 0 = Quart, 1 = Gon
        /// </summary>
        private int m_BoeschungswinkelEinheit = 0;
        /// <summary>
        /// Defaults to 0, so the first listed unit applies until the value is changed.
        /// </summary>
        public int BoeschungswinkelEinheit
        {
            get
            {
                return m_BoeschungswinkelEinheit;
            }
            set
            {
                m_BoeschungswinkelEinheit = value;
            }
        }

        /// <summary>
        /// 1 = Polyline, 2= Punktwolke, 3=Baggerarbeiten
        /// </summary>
        private int? m_Aufnahmeart = null;
        public int? Aufnahmeart
        {
            get
            {
                return m_Aufnahmeart;
            }
            set
            {
                m_Aufnahmeart = value;
            }
        }

        /// <summary>
        /// 0=rund, 1=eckig
        /// </summary>
        private int? m_Grubenart = null;
        public int? Grubenart
        {
            get
            {
                return m_Grubenart;
            }
            set
            {
                m_Grubenart = value;
            }
        }

        /// <summary>
        ///  true mit DGM
        /// </summary>
        private bool? m_DGM = null;
        public bool? DGM
        {
            get
            {
                return m_DGM;
            }
            set
            {
                // The flag is stored before the check, so assigning true clears Einstich and
                // Geschaetzt in their backing fields directly, without running their setters.
                m_DGM = value;
                //Gegenseitiger Ausschluss
                if (m_DGM.HasValue && m_DGM.Value)
                {
                    m_Einstich = false;
                    m_Geschaetzt = false;
                }
            }
        }

        /// <summary>
        ///  true bei Einstich
        /// </summary>
        private bool? m_Einstich = null;
        public bool? Einstich
        {
            get
            {
                return m_Einstich;
            }
            set
            {
                // Assigning false later does not bring back DGM or Geschaetzt; their earlier
                // values are lost once cleared.
                m_Einstich = value;
                //Gegenseitiger Ausschluss
                if (m_Einstich.HasValue && m_Einstich.Value)
                {
                    m_DGM = false;
                    m_Geschaetzt = false;
                }
            }
        }


        /// <summary>
        /// true bei keinem DGM
        /// </summary>
        private bool? m_Geschaetzt = null;
        public bool? Geschaetzt
        {
            get
            {
                return m_Geschaetzt;
            }
            set
            {
                // Same rule as in Baugrube_neu: true clears the other two, while false or null
                // clears nothing.
                m_Geschaetzt = value;
                //Gegenseitiger Ausschluss
                if (m_Geschaetzt.HasValue && m_Geschaetzt.Value)
                {
                    m_DGM = false;
                    m_Einstich = false;
                }
            }
        }

        /// <summary>
        /// 0=DGM01, 1=AltDGM, 2=DTM_AV, 3=TerrainOberflache, 4=TerrainOberflaeche_Scanner, 5 = DTM2014
        /// </summary>
        private string m_WelchesDGM = null;
        /// <summary>
        /// A string, not a number, even though its comment lists numbered options.
        /// </summary>
        public string WelchesDGM
        {
            get
            {
                return m_WelchesDGM;
            }
            set
            {
                m_WelchesDGM = value;
            }
        }

        /// <summary>
        /// Defaults to false and is not tied to the DGM flag.
        /// </summary>
        public bool eigenesDGM { get; set; }

        /// <summary>
        /// aufgezeichnete Punkte
        /// </summary>
        private List<CL_obmenoPoint> m_aufgenommenePunkte = new List<CL_obmenoPoint>();
        /// <summary>
        /// Each instance gets its own empty list, so two objects never share the default list.
        /// </summary>
        public List<CL_obmenoPoint> aufgenommenePunkte
        {
            get
            {
                return m_aufgenommenePunkte;
            }
            set
            {
                m_aufgenommenePunkte = value;
            }
        }

        /// <summary>
        /// XY von Kopflinie
        /// </summary>
        private aldenor.GEO.PolyLine3D m_BoeschungsKopfLinie = new aldenor.GEO.PolyLine3D();
        /// <summary>
        /// Each instance gets its own empty polyline; the setter stores the given reference as it
        /// is.
        /// </summary>
        public aldenor.GEO.PolyLine3D BoeschungsKopfLinie
        {
            get
            {
                return m_BoeschungsKopfLinie;
            }
            set
            {
                m_BoeschungsKopfLinie = value;
            }
        }

        #endregion
    }
}
