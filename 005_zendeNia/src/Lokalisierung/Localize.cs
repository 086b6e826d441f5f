/*
 * Converts measured geographic positions into site-local, UTM or Gauß-Krüger coordinates with
 * heights, and turns local coordinates back into latitude and longitude. All transformation state
 * lives in static fields that every caller shares. Parameter tables are either built with defaults
 * by the Create methods or loaded from XML by EinlesenLocFile, which also pushes zone and
 * parameters into UTM_Projection, Helmert2d_Transformation or Trans7P. TransformGL and TransformGU
 * project to UTM, optionally apply a 2D Helmert step, and subtract a tilted-plane height offset.
 * TransformH7GL runs a 7-parameter transformation and subtracts a geoid undulation interpolated
 * from a cached grid cell. ReverseTransformation undoes the Helmert step and the projection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using aldenor.GEO;
using aldenorUtil.Schreibfilter;
using System.IO;
using System.Text.RegularExpressions;
using zendeNia;

namespace zendeNia.Lokalisierung
{
    /// <remarks> *********************************************************
    /// Die Klasse Localize definiert das statische Verhalten des 
    /// garviLorC-Endmessprozesses.</remarks>
    public static class Localize
    {
        /// <summary>
        /// UTM zone kept as a double; L0 is derived from it and is recomputed whenever it changes,
        /// as SetZone and EinlesenLocFile do.
        /// </summary>
        private static double m_Zone = 32.0;
        /// <summary>
        /// Degrees per radian; dividing a degree value by RHO gives radians.
        /// </summary>
        private static readonly double RHO = 180.0 / Math.PI;
        private static CultureInfo EnglishCulture = new CultureInfo("en-US");
        /// <summary>
        /// Invariant culture, so grid values written with a '.' decimal separator parse the same
        /// under any system locale.
        /// </summary>
        private static CultureInfo cultInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// Table for the UTM and 2D Helmert path; stays null until CreateNirwanaStructure or
        /// EinlesenLocFile fills it, and TransformGL, TransformGU, SetZone and GetVtranslation read
        /// from it.
        /// </summary>
        private static OBMENO_xml m_table = null;
        private static OBMENO_7H_xml m_tableH7 = null;
        private static OBMENO_TD_xml m_tableTD = null;
        /// <summary>
        /// True means the projection scale and meridian convergence stored in m_table are used as
        /// they are; CreateNirwanaStructure clears it so the next suitable TransformGU computes and
        /// stores them.
        /// </summary>
        private static bool nirwanaMassstabCalculated = true;
        private static bool merconvCalculated = true;
        /// <summary>
        /// Invoked by TransformGU only at the moment the projection scale and convergence are first
        /// stored.
        /// </summary>
        private static ProceedWithUTM_delegate m_ProceedWithUtmDelegate = null;
        /// <summary>
        /// Central meridian in radians; for zone 32, ((32 - 30) * 6 - 3) = 9 degrees, and 9 / RHO ≈
        /// 0.1571.
        /// </summary>
        private static double L0 = ((m_Zone - 30.0) * 6.0 - 3.0) / RHO;
        /// <summary>
        /// Scale factor on the central meridian, passed to the projection setup.
        /// </summary>
        private static double m0 = 0.9996;
        /// <summary>
        /// Grid cell found by the last cell search in TransformH7GL; kept so that following points
        /// inside the same cell skip the search, and set back to null when a grid is loaded or a
        /// lookup fails.
        /// </summary>
        private static Cell m_currentCell = null;
        private static Grid m_currentGrid9 = null;
        /// <summary>
        /// Filled through ref by GridAll.FindCell; selects bilinear interpolation for edge cells
        /// and bicubic interpolation otherwise, also for later points reusing the cached cell.
        /// </summary>
        private static bool isEdgeCell = false;

        public static OBMENO_xml TransformationTable
        {
            get { return m_table; }
        }

        public static OBMENO_7H_xml TransformationTable7H
        {
            get { return m_tableH7; }
        }

        public static OBMENO_TD_xml TransformationTableTD
        {
            get { return m_tableTD; }
        }
        /// <summary>
        /// Gibt den Delegate für die Verarbeitung bei Wechsel auf UTM-Koordinaten an.
        /// </summary>
        public static ProceedWithUTM_delegate ProceedWithUTM_Delegate
        {
            get { return m_ProceedWithUtmDelegate; }
            set { m_ProceedWithUtmDelegate = value; }
        }

        /// <summary>
        /// Write-only; setting it to false makes the next TransformGU with a nonzero point
        /// recompute and store the scale and convergence.
        /// </summary>
        public static bool NirwanaMassstabCalculated
        {
            set { nirwanaMassstabCalculated = value; }
        }

        /// <summary>
        /// Zone: Gets the m_Zone variable as an integer.
        /// </summary>
        public static int Zone
        {
            // Ceiling rounds a fractional zone upward, e.g. 32.0 gives 32 and 32.2 gives 33.
            get { return (int)Math.Ceiling(m_Zone); }
        }

        /// <summary>
        /// || Init: Erzeugung der Transformationsparameter anhand der 
        /// || Transformationsdatei. 
        /// ||</summary>
        public static void Init()
        {
            // Semi-major axis and squared first eccentricity used to set up the default zone-32
            // projection.
            double GrosseHalbachse = 6378137.0;
            double flachUTM = 32.0;
            double squFirstNumericExcentrity = 0.0066943800229;
            UTM_Projection.InitProjection(L0, squFirstNumericExcentrity, GrosseHalbachse, m0);

            // Clears the UTM table, so a Create call or EinlesenLocFile is needed before any
            // method that reads m_table.
            m_table = null;
        }

        /// <summary>
        /// || CreateTDStructure: Erzeugung der Transformationsparameter von GlobalXYZ zu Total Station. 
        /// ||</summary>
        public static void CreateTDStructure()
        {
            OBMENO_TD_xml tableTD = new OBMENO_TD_xml();

            // The month abbreviation in this format follows the current culture.
            tableTD.DateTime = DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");

            // Neutral values: no height offset and no deviation recorded.
            tableTD.Vtranslation = 0.0;
            tableTD.StdAbweichung = 0.0;
            m_tableTD = tableTD;
        }

        /// <summary>
        /// || CreateNirwanaStructure: Erzeugung der Transformationsparameter von GlobalGL zu GlobalUTM. 
        /// ||</summary>
        public static void CreateNirwanaStructure()
        {
            OBMENO_xml table = new OBMENO_xml();

            table.DateTime = DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");

            // Identity Helmert parameters (A = 1, O = 0, no shift), so local equals UTM until real
            // parameters are loaded.
            table.Helmert_X0 = 0.0;
            table.Helmert_Y0 = 0.0;
            table.Helmert_A = 1.0;
            table.Helmert_O = 0.0;
            table.Helmert_Massstab = 1.0;
            table.Vtranslation = 0.0;
            table.StdAbweichung = 0.0;
            table.Rotation = 0.0;
            table.MassstabProjektion = 1.0;
            table.ScaleMiddleMeridian = 0.9996;
            table.SemiMajorAxis = 6378137.0;
            table.SquFirstNumericExcentrity = 0.0066943800229;
            table.Zone = 32;
            table.MeridianKonvergenz = 0.0;
            table.COG_X = 0;
            table.COG_Y = 0;
            // With E1, E2 and the centre of gravity at zero, GetVtranslation returns just
            // Vtranslation, here 0.
            table.E1 = 0;
            table.E2 = 0;

            m_table = table;
            // Clearing the flags makes TransformGU compute the scale and convergence from the
            // first point that has nonzero X and Y.
            nirwanaMassstabCalculated = false;
            merconvCalculated = false;
        }

        /// <summary>
        /// Builds the 7-parameter table from the current Trans7P parameters and reads an undulation
        /// grid from a text file. Each accepted line yields one grid point; the distinct X and Y
        /// values are sorted to get the mean grid spacing per axis.
        /// </summary>
        public static void CreateOBMENO7HStructure(String pathToGrid)
        {

            OBMENO_7H_xml table = new OBMENO_7H_xml();

            table.DateTime = DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");

            table.SquFirstNumericExcentrity = 0.0066943800229;
            table.ScaleMiddleMeridian = 0.9996;
            table.SemiMajorAxis80 = 6378137.0;
            table.SemiMinorAxis80 = 6356752.314;
            table.SemiMajorAxisGK = 6377397.155;//Gauß-Krüger	
            table.SemiMinorAxisGK = 6356078.963;//Gauß-Krüger
            // Copies whatever parameters Trans7P currently holds, so the table reflects the last
            // InitHelmert7P call.
            p7 currentParams = Trans7P.Params7H();
            table.Helmert_dX = currentParams.dX;
            table.Helmert_dY = currentParams.dY;
            table.Helmert_dZ = currentParams.dZ;
            table.Helmert_RotX = currentParams.Rot_X;
            table.Helmert_RotY = currentParams.Rot_Y;
            table.Helmert_RotZ = currentParams.Rot_Z;
            table.Helmert_ScaleFactor = currentParams.m;
            table.StdAbweichung = 0.0;
            table.Rotation = 0.0;
            table.MassstabProjektion = 1.0;
            table.Zone = 32;
            table.MeridianKonvergenz = 0.0;

            List<double> stationsReverseX = new List<double>();//Listen für die Punktkoordinaten aus dem Grid
            List<double> stationsReverseY = new List<double>();

            List<Double> gridDistsX = new List<double>();//Listen für die Abstände der Grid-Punkte (zweite und erste Koordinate)
            List<Double> gridDistsY = new List<double>();

            StreamReader inStream = new StreamReader(pathToGrid);
            string line;
            // Each value needs digits, a '.', and digits, with no sign or exponent; e.g. "  9.50
            // 48.25  47.123" gives x = 9.50, y = 48.25, u = 47.123, while lines with integers or
            // negative values do not match and are skipped.
            Regex r = new Regex(@"^[\s]*(?<x>[\d]+\.[\d]+)[\s]+(?<y>[\d]+\.[\d]+)[\s]+(?<u>[\d]+\.[\d]+)[\s]*",
                            RegexOptions.None);

            while ((line = inStream.ReadLine()) != null)//Übernahme des Grid
            {
                // Any line that contains 999999 anywhere is dropped before matching; the same
                // number serves as the invalid-undulation marker in TransformH7GL.
                if (line.Contains("999999"))
                    continue;
                Match m = r.Match(line);

                if (!m.Success) continue;
                double rX = Double.Parse(m.Result("${x}"), cultInfo);
                double rY = Double.Parse(m.Result("${y}"), cultInfo);
                double u = Double.Parse(m.Result("${u}"), cultInfo);
                table.GridPoints.Add(new Point3DUndul() { x = rX, y = rY, u = u });
                // Only distinct coordinate values are collected, compared by exact double
                // equality, so each grid row or column counts once in the spacing.
                if (!stationsReverseX.Contains(rX)) stationsReverseX.Add(rX);//Übernahme der X-Koordinaten des Grid
                if (!stationsReverseY.Contains(rY)) stationsReverseY.Add(rY);//Übernahme der Y-Koordinaten des Grid								
            }

            stationsReverseX.Sort();//Grid-Punkte nach X-Koordinaten sortieren
            stationsReverseY.Sort();//Grid-Punkte nach Y-Koordinaten sortieren

            double meanDistances = 0.0;
            // Mean spacing is the span divided by the gap count; for X values 9.0, 9.5 and 10.0
            // the gaps are 0.5 and 0.5, giving 1.0 / 2 = 0.5.
            for (int i = 1; i < stationsReverseX.Count; i++)//Berechnung der Abstände der Grid-Punkte
            {
                gridDistsX.Add(stationsReverseX[i] - stationsReverseX[i - 1]);
                meanDistances += stationsReverseX[i] - stationsReverseX[i - 1];
            }
            meanDistances /= stationsReverseX.Count - 1;

            double meanDistancesY = 0.0;
            for (int i = 1; i < stationsReverseY.Count; i++)//Berechnung der Abstände der Grid-Punkte
            {
                gridDistsY.Add(stationsReverseY[i] - stationsReverseY[i - 1]);
                meanDistancesY += stationsReverseY[i] - stationsReverseY[i - 1];
            }
            meanDistancesY /= stationsReverseY.Count - 1;

            table.DistXmean = meanDistances;
            table.DistYmean = meanDistancesY;
            inStream.Close();

            m_tableH7 = table;
            // GridAll.Init runs after m_tableH7 is replaced, and the cached cell is dropped so the
            // next TransformH7GL searches the new grid.
            GridAll.Init();
            m_currentCell = null;
        }

        /// <summary>
        /// || SetZone: Zonenänderung (nur zum testen implementiert!)
        /// ||</summary>
        public static void SetZone(int zone)
        {
            // Zone and L0 are updated together; e.g. zone 33 gives ((33 - 30) * 6 - 3) = 15
            // degrees. m_table must already exist, since its ellipsoid values are used for the
            // projection.
            m_Zone = zone;
            L0 = ((m_Zone - 30.0) * 6.0 - 3.0) / RHO;

            m_table.Zone = zone;

            UTM_Projection.InitProjection(L0, m_table.SquFirstNumericExcentrity, m_table.SemiMajorAxis, m_table.ScaleMiddleMeridian);
        }
        /// <summary>
        /// || TransformGL: Transformation von GlobalGL zu Local. 
        /// ||</summary>
        public static aldenor.GEO.Point3D TransformGL(aldenor.GEO.Point3D pGlobal)
        {
            // Projects to UTM, applies the 2D Helmert transformation and subtracts the plane
            // height offset. The arrays hold UTM Y first and X second, and localPoint comes back
            // in the same order, so local X is read from index 1.
            Point3D pLocal = new Point3D();
            PointDouble pUTM;
            double[] globalPoint = new double[2];
            double[] localPoint = new double[2];

            // The table's stored projection scale is passed in by ref, and meridian convergence
            // starts at zero.
            double massstabProj = m_table.MassstabProjektion;
            double meridKonv = 0.0;

            pUTM = UTM_Projection.lbh2utm2(m_Zone, pGlobal.Y, pGlobal.X, ref massstabProj, false, ref meridKonv);
            globalPoint[0] = pUTM.Y;
            globalPoint[1] = pUTM.X;
            Helmert2d_Transformation.Global_Local_Helmert2d_Transform(globalPoint, ref localPoint);
            pLocal.X = localPoint[1];
            pLocal.Y = localPoint[0];
            // The height offset is evaluated at the local position, with local Y passed as the
            // first argument.
            pLocal.Z = pGlobal.Z - GetVtranslation(pLocal.Y, pLocal.X);

            return pLocal;
        }
        /// <summary>
        /// || TransformGU: Transformation von GlobalGL zu Global UTM. 
        /// ||</summary>
        public static aldenor.GEO.Point3D TransformGU(aldenor.GEO.Point3D pGlobal, bool saveNirwana, eLocMode locMode)
        {
            // Returns UTM coordinates with a corrected height. On its first suitable call after
            // the flag is cleared, it also stores the projection scale and meridian convergence in
            // m_table. Before that, scale 1.0 and convergence 0.0 go into the projection;
            // afterwards the stored values are used.
            Point3D pNirvana = new Point3D();
            PointDouble pUTM;
            double massstabProj = 1.0;
            double meridKonv = 0.0;
            if (nirwanaMassstabCalculated)
            {
                massstabProj = m_table.MassstabProjektion;
                meridKonv = m_table.MeridianKonvergenz;
            }

            pNirvana.Z = pGlobal.Z;
            double[] globalPoint = new double[2];
            double[] localPoint = new double[2];

            // The last-but-one argument is true only while the scale has not yet been stored;
            // massstabProj and meridKonv come back through ref.
            pUTM = UTM_Projection.lbh2utm2(m_Zone, pGlobal.Y, pGlobal.X, ref massstabProj, !nirwanaMassstabCalculated, ref meridKonv);



            // A point with X or Y exactly 0.0 never stores values, so the flag stays cleared until
            // a point with both coordinates nonzero arrives.
            if (!nirwanaMassstabCalculated && pGlobal.Y != 0.0 && pGlobal.X != 0.0)
            {
                // In either UTM mode the stored scale is 1.0 whatever was computed; other modes
                // store the computed scale.
                if (locMode == eLocMode.utmWithoutZone || locMode == eLocMode.utmWithZone)
                    m_table.MassstabProjektion = 1.0;
                else
                    m_table.MassstabProjektion = massstabProj;
                m_table.MeridianKonvergenz = meridKonv;

                // Saving happens before the flag is set and the delegate runs, so the file already
                // holds the new scale and convergence when the delegate is called.
                if (saveNirwana)
                    SaveNirwanaLoc();

                nirwanaMassstabCalculated = true;

                // Reached only on the transition from not calculated to calculated, so the
                // delegate fires once per reset of the flag.
                if (m_ProceedWithUtmDelegate != null)
                {
                    m_ProceedWithUtmDelegate();
                }
            }
            else if (saveNirwana)
            {
                // Once the values are stored, a save request still forces scale 1.0 in UTM modes
                // before writing the file.
                if (locMode == eLocMode.utmWithoutZone || locMode == eLocMode.utmWithZone)
                    m_table.MassstabProjektion = 1.0;

                SaveNirwanaLoc();
            }

            pNirvana.Y = pUTM.Y;
            pNirvana.X = pUTM.X;
            // The height offset here is evaluated at the UTM coordinates, in X, Y order.
            pNirvana.Z = pNirvana.Z - GetVtranslation(pNirvana.X, pNirvana.Y);
            return pNirvana;
        }

        /// <summary>
        /// Goes from geographic coordinates to Cartesian XYZ, applies the 7-parameter
        /// transformation, returns to latitude, longitude and height, then projects to Gauß-Krüger
        /// with a fixed zone argument. The height is reduced by a grid undulation; 999999 marks
        /// that no valid undulation was found.
        /// </summary>
        public static Point3D TransformH7GL(Point3D pGlobal)
        {
            Point3D ellipsXYZ = GeoidUndulation.BLH2XYZ(pGlobal.X, pGlobal.Y, pGlobal.Z);
            if (zendeNia.Global.Cl_Global.LoggingEnabled)
                obmeno.Util.Logger.writeToLogFile("Global: X= " + pGlobal.X + "Global: Y= " + pGlobal.Y + "Global: Z= " + pGlobal.Z);

            MathNet.Numerics.LinearAlgebra.Vector<double> vVector = MathNet.Numerics.LinearAlgebra.Vector<double>.Build.Dense(3);
            vVector[0] = ellipsXYZ.X;
            vVector[1] = ellipsXYZ.Y;
            vVector[2] = ellipsXYZ.Z;
            ellipsXYZ = Trans7P.Transform7P(vVector);//7H Transformation durchführen
            Point3D ellipsBLH = GeoidUndulation.XYZ2BLH(ellipsXYZ.X, ellipsXYZ.Y, ellipsXYZ.Z);//Zurückrechnung in BLh			
            double YZoneHand = 9.0;
            double meridZone = 0.0;
            PointDouble pGK = GeoidUndulation.Konforme_Koordinaten_LB2GK_oe(ellipsBLH.Y, ellipsBLH.X, YZoneHand, ref meridZone);//GK-Koordinaten der abhängigen TS
            // Set by FindCell to report whether a usable grid cell was found.
            bool enough = false;//initial: wir haben noch kein Gridpoint/cell
            double undul = 0.0;

            // The cell search runs only when nothing is cached or the point has left the cached
            // cell; otherwise the interpolators are reused in the state set up by the earlier
            // search.
            if (m_currentCell == null || !m_currentCell.Contains(pGlobal.X, pGlobal.Y))//Keine Cell oder Punkt aus aktueller Cell gefallen
            {
                m_currentCell = GridAll.FindCell(pGlobal.X, pGlobal.Y, ref isEdgeCell, ref enough);//Für die übergebenen Ost- und Nordkoordinaten der TPS, wird die aktuelle Grid-Cell ermittelt
                if (enough)//gültiges Grid/CUR-Wert gefunden
                {
                    if (isEdgeCell)//Randzelle
                    {

                        // For a newly found edge cell, Bilin.Init must run before bLinInt; the
                        // cached-cell branch below reuses that initialisation.
                        Bilin.Init(m_currentCell);
                        undul = Bilin.bLinInt(pGlobal.X, pGlobal.Y);
                    }
                    else//Nicht-Randzelle
                    {
                        // Bicubic interpolation needs the full 3x3 neighbourhood; if any of the
                        // nine cells is missing, the undulation is marked invalid and the cache is
                        // cleared.
                        if (!Grid.Complete3x3Grid(m_currentCell))//alle 9 Punkte vorhanden?
                        {
                            undul = 999999.0;//invalidate flag; Randzelle wurde nicht vom Algorithmus gefunden => "Innenzone", aber eine oder mehrere Zellen des 3x3-Quadrates nicht vorhanden
                            m_currentCell = null;
                            //Dann Außenzone => keine TS-Höhenberechnung
                        }

                        else
                        {
                            // A Grid is built for the new cell just before Bicu.bcuint, which
                            // receives only the point's coordinates; the cached branch builds no
                            // new Grid.
                            m_currentGrid9 = new Grid(m_currentCell);
                            undul = Bicu.bcuint(pGlobal.X, pGlobal.Y);
                            // If bicubic gives NaN or the marker, the same cell is interpolated
                            // bilinearly instead.
                            if (double.IsNaN(undul) || undul == 999999.0)
                            {
                                Bilin.Init(m_currentCell);
                                undul = Bilin.bLinInt(pGlobal.X, pGlobal.Y);
                            }
                        }
                    }
                }

                else { undul = 999999.0; m_currentCell = null; }//invalidate flag, kein geeignetes Grid gefunden
            }
            else//Punkt liegt noch in Cell
            {
                if (isEdgeCell)//Randzelle
                {

                    undul = Bilin.bLinInt(pGlobal.X, pGlobal.Y);
                }
                else//Nicht-Randzelle
                {
                    undul = Bicu.bcuint(pGlobal.X, pGlobal.Y);
                    // Bilin is initialised here because, for a non-edge cell, it may not yet be
                    // set up for this cell.
                    if (double.IsNaN(undul) || undul == 999999.0)
                    {
                        Bilin.Init(m_currentCell);
                        undul = Bilin.bLinInt(pGlobal.X, pGlobal.Y);
                    }
                }
            }
            // NaN is folded into the single 999999 marker.
            if (double.IsNaN(undul)) undul = 999999.0;
            // With the marker the height is shifted by the whole marker value, e.g. Z = 500 gives
            // -999499.
            Point3D pLocal = new Point3D(pGK.X, pGK.Y, pGlobal.Z - undul);//Überhöhung: Grid = -; Boden = +

            if (zendeNia.Global.Cl_Global.LoggingEnabled)
                obmeno.Util.Logger.writeToLogFile("Local: X= " + pGK.X + "Local: Y= " + pGK.Y + "Local: Z= " + (pGlobal.Z - undul) + "   (Undul: " + undul + " )");
            return pLocal;
        }

        /// <summary>
        /// || SaveNirwanaLoc: Speichern der Transformationsparameter (Nirwanalok). 
        /// ||</summary>
        public static void SaveNirwanaLoc()
        {
            // The file goes into the site folder, named after the site with the extension ".utm";
            // what is saved is the current m_table, serialized as XML.
            String savePath = System.IO.Path.Combine(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name + ".utm");
            LocSerialize.SerializeToXML(Lokalisierung.Localize.TransformationTable, savePath);
        }

        /// <summary>
        /// || GetVtranslation: Ermittlung der Überhöhung.
        /// ||</summary>
        public static double GetVtranslation(double x, double y)
        {
            // Linear height plane: Vtranslation + E1·(x − COG_X) + E2·(y − COG_Y). With V = 0.5,
            // E1 = 0.001, E2 = −0.002, COG (1000, 2000) and point (1200, 2050): 0.5 + 0.2 − 0.1 =
            // 0.6. Requires m_table to be set.
            double vtrans;

            vtrans = TransformationTable.Vtranslation +
            TransformationTable.E1 * (x - TransformationTable.COG_X) +
            TransformationTable.E2 * (y - TransformationTable.COG_Y);

            return vtrans;
        }

        /// <summary>
        /// Loads a parameter file into the table type that matches its detected kind and sets up
        /// the matching transformation. A parse failure shows a message and returns none, leaving
        /// the previous table in place. An unrecognised kind shows a message and returns the
        /// detected value.
        /// </summary>
        public static eLocType EinlesenLocFile(String path)
        {
            eLocType locType = XmlIo.DetermineLocType(path);

            if (locType == eLocType.transGK)
            {
                OBMENO_TD_xml t = null;
                try
                {
                    t = LocSerializeTD.DeSerializeFromXML(path);

                }
                catch (Exception ex)
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox mesBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.ZEILENUMBRUCH,
                        OBMENOMessageBoxen.ButLayout.OK,
                        "\r\nXML-Parse fehlgeschlagen; bitte Datei auf korrekte XML-Syntax überprüfen!" + "\nException: " + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        mesBox.ShowDialog();
                    }
                    return eLocType.none;
                }
                // For transGK the table is only stored; no projection or transformation is
                // initialised.
                m_tableTD = t;
            }
            else if (locType == eLocType.helmert4 || locType == eLocType.nirwana)
            {
                OBMENO_xml t = null;
                try
                {
                    t = LocSerialize.DeSerializeFromXML(path);

                }
                catch (Exception ex)
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox mesBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.ZEILENUMBRUCH,
                        OBMENOMessageBoxen.ButLayout.OK,
                        "\r\nXML-Parse fehlgeschlagen; bitte Datei auf korrekte XML-Syntax überprüfen!" + "\nException: " + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        mesBox.ShowDialog();
                    }
                    return eLocType.none;
                }
                m_table = t;
                // The order matters: zone, then L0, then the projection, which uses the new L0,
                // then the 2D Helmert parameters.
                m_Zone = m_table.Zone;
                L0 = ((m_Zone - 30.0) * 6.0 - 3.0) / RHO;
                UTM_Projection.InitProjection(L0, m_table.SquFirstNumericExcentrity, m_table.SemiMajorAxis, m_table.ScaleMiddleMeridian);
                Helmert2d_Transformation.Init(
                    m_table.Helmert_X0,
                    m_table.Helmert_Y0,
                    m_table.Helmert_A,
                    m_table.Helmert_O);

            }
            else if (locType == eLocType.helmert7)
            {
                OBMENO_7H_xml t = null;
                try
                {
                    t = LocSerialize7H.DeSerializeFromXML(path);

                }
                catch (Exception ex)
                {
                    using (OBMENOMessageBoxen.ObmenoMessageBox mesBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.ZEILENUMBRUCH,
                        OBMENOMessageBoxen.ButLayout.OK,
                        "\r\nXML-Parse fehlgeschlagen; bitte Datei auf korrekte XML-Syntax überprüfen!" + "\nException: " + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        mesBox.ShowDialog();
                    }
                    return eLocType.none;
                }
                m_tableH7 = t;
                // The 7-parameter transformation is set from the file, then GridAll.Init runs and
                // the cached cell is dropped so no stale cell is reused.
                Trans7P.InitHelmert7P(m_tableH7.Helmert_dX,
                    m_tableH7.Helmert_dY,
                    m_tableH7.Helmert_dZ,
                    m_tableH7.Helmert_RotX,
                    m_tableH7.Helmert_RotY,
                    m_tableH7.Helmert_RotZ,
                    m_tableH7.Helmert_ScaleFactor);
                GridAll.Init();
                m_currentCell = null;
            }
            else
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox mesBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.ZEILENUMBRUCH,
                    OBMENOMessageBoxen.ButLayout.OK,
                    "\r\nStartTyp nicht bekannt; bitte Datei auf korrekten Inhalt überprüfen!",
                    new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    mesBox.ShowDialog();
                }
            }
            return locType;
        }

        /// <summary>
        /// || GetZone: Ermittlung der UTM-Zone und des Länge-Start-Wertes.
        /// ||</summary>
        public static int GetZone(double latitude, double longitude)
        {
            // Delegates entirely to KarneyVeness.GetZoneKV; latitude and longitude are passed in
            // that order.
            return zendeNia.Transformations.KarneyVeness.GetZoneKV(latitude, longitude);
        }
    }

    /// <summary>
    /// TransformGU tests only for utmWithZone and utmWithoutZone; every other value keeps the
    /// computed projection scale.
    /// </summary>
    public enum eLocMode
    { utmWithZone, utmWithoutZone, local, transGK, none };

    public enum eLocType
    { nirwana, helmert4, helmert7, transGK, none };

    /// <summary>
    /// Inverts the UTM-plus-Helmert path: Init copies the parameters from an OBMENO_xml table into
    /// static fields, and LocalToUtm, ENUTM2BL and GetWgs84 then compute from those copies.
    /// </summary>
    public class ReverseTransformation
    {
        /// <summary>
        /// Replaced by a set built from the table each time Init runs.
        /// </summary>
        private static p4 params4h = new p4() { X0 = 0.0, Y0 = 0.0, A = 0.0, O = 0.0 };//Gendefinierte 4P-Trans-Parameter

        internal static p4 Params4H
        {
            get { return ReverseTransformation.params4h; }
            set { ReverseTransformation.params4h = value; }
        }
        /// <summary>
        /// Value copies of the table made by Init; later changes to the table are not seen until
        /// Init runs again.
        /// </summary>
        private static double m_A = 0.0;
        private static double m_O = 0.0;
        private static double m_X0 = 0.0;
        private static double m_Y0 = 0.0;
        private static double m_Massstab = 0.0;
        private static double m_vTrans = 0.0;
        private static int m_Zone;
        private static double m_GrosseHalbachse;
        private static double m_e2;
        public static bool MassstabAnpassen { get; set; }

        public static void Init(OBMENO_xml table)
        {
            m_X0 = table.Helmert_X0;
            m_Y0 = table.Helmert_Y0;
            m_A = table.Helmert_A;
            m_O = table.Helmert_O;
            m_Massstab = table.MassstabProjektion;
            m_vTrans = table.Vtranslation;
            m_Zone = table.Zone;
            m_GrosseHalbachse = table.SemiMajorAxis;
            m_e2 = table.SquFirstNumericExcentrity;


            params4h = new p4()
            {
                X0 = m_X0,
                Y0 = m_Y0,
                A = m_A,
                O = m_O
            };
        }

        /// <summary>
        /// Inverts the similarity transform by dividing the rotation-scale terms by A² + O². With A
        /// = 1, O = 0, X0 = 100, Y0 = 200: dx_local = −100 and dy_local = −200, so E = xn − 100 and
        /// N = yn − 200.
        /// </summary>
        public static PointDoubleEN LocalToUtm(double xn, double yn)
        {
            double dx_local = -m_Y0 * (m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)))
            - m_X0 * (m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)));
            double dy_local = -m_Y0 * (m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)))
                + m_X0 * (m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)));

            double e_utm = dx_local + m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * xn + m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * yn;
            double n_utm = dy_local
                - m_O / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * xn + m_A / (Math.Pow(m_A, 2) + Math.Pow(m_O, 2)) * yn;

            return new PointDoubleEN() { E = e_utm, N = n_utm };
        }

        /// <summary>
        /// Inverse transverse Mercator by series: removes the false easting, finds the footpoint
        /// latitude from the northing, then corrects it with even powers of yn and finds the
        /// longitude with odd powers. Returns degrees. L0 here is in degrees, e.g. 9 for zone 32,
        /// unlike the radian L0 in Localize.
        /// </summary>
        public static PointDoubleBL ENUTM2BL(double E, double N, int Zone, double a, double E_2)
        {
            //E= east;
            //N= north;//Hochwert, Northing
            //Zone= Zone;
            //a= Semi_major_axis;
            //E_2= square(First_Num_Excentricity);

            double L0 = (Zone - 30) * 6 - 3;

            // E = 512000 gives yn = 12000 m from the central meridian.
            double yn = E - 500000.0;//extract Zone, False Easting and False Northing
            double xn = N;
            double scaleFacMid = 0.9996;


            double rho = 180.0 / Math.PI;

            //Breitengrad der Abbildungsebene des Systems berechnen:
            //More data see page 43 in
            //http://vald.kartverket.no/kvengine/article/15/GetFile/24087
            double FHalb = a / Math.Sqrt(1.0 - E_2);
            // FHalb is the polar radius of curvature a / √(1 − e²); KHalb is the second
            // eccentricity e'.
            double KHalb = Math.Sqrt(E_2 / (1.0 - E_2));
            double B0 = GeographischeBreite(xn, Math.Sqrt(E_2), a, scaleFacMid);
            double B0tan = Math.Tan(B0);
            // Taking the root of a square gives |e' · cos B0|, the usual η term.
            double bc = Math.Sqrt(Math.Pow(KHalb, 2) * Math.Pow(Math.Cos(B0), 2));
            double bc2 = Math.Pow(bc, 2);
            // Prime-vertical radius of curvature at the footpoint latitude, c / √(1 + η²).
            double ABTheta = FHalb / Math.Sqrt(1 + Math.Pow(bc, 2));//"Radius" des Grundkreises:


            // Each coefficient divides by a power of the central scale factor, because yn is a
            // scaled grid distance.
            double H21 = -1 / (2 * Math.Pow(scaleFacMid, 2) * Math.Pow(ABTheta, 2)) * B0tan * (1 + Math.Pow(bc, 2));
            double H23 = 1 / (24 * Math.Pow(scaleFacMid, 4) * Math.Pow(ABTheta, 4)) * B0tan * (5 + 3 * Math.Pow(B0tan, 2) + 6 * Math.Pow(bc, 2) * (1 - Math.Pow(B0tan, 2)));
            double H25 = -1 / (720 * Math.Pow(scaleFacMid, 6) * Math.Pow(ABTheta, 6)) * B0tan * (61 + 90 * Math.Pow(B0tan, 2) + 45 * Math.Pow(B0tan, 4));

            double H31 = 1 / (scaleFacMid * ABTheta * Math.Cos(B0));
            double H33 = -1 / (6 * Math.Pow(scaleFacMid, 3) * Math.Pow(ABTheta, 3) * Math.Cos(B0))
                * (1 + 2 * Math.Pow(B0tan, 2) + Math.Pow(bc, 2));
            double H35 = 1 / (120 * Math.Pow(scaleFacMid, 5) * Math.Pow(ABTheta, 5) * Math.Cos(B0))
                * (5 + 28 * Math.Pow(B0tan, 2) + 24 * Math.Pow(B0tan, 4));

            // The series gives radians; multiplying by rho converts the result to degrees.
            double bExact =
                (B0
              + H21 * Math.Pow(yn, 2)
              + H23 * Math.Pow(yn, 4)
              + H25 * Math.Pow(yn, 6)) * rho;
            double lExact =
                (L0 / rho
              + H31 * yn
              + H33 * Math.Pow(yn, 3)
              + H35 * Math.Pow(yn, 5)) * rho;



            return new PointDoubleBL() { B = bExact, L = lExact };
        }


        /// <summary>
        /// Footpoint latitude in radians from a meridian distance H. e0 is the series for the mean
        /// meridian radius, H / (mh · e0) is the rectifying latitude, and the sine terms convert it
        /// to geodetic latitude. e is the first eccentricity, not its square.
        /// </summary>
        private static double GeographischeBreite(double H, double e, double a, double mh)
        {
            double FHalb = a / Math.Sqrt(1.0 - Math.Pow(e, 2));
            double KHalb = Math.Sqrt(Math.Pow(e, 2) / (1.0 - Math.Pow(e, 2)));
            double e0 = FHalb * (1.0 - (3.0 / 4.0) * Math.Pow(KHalb, 2)
                                               + (45.0 / 64.0) * Math.Pow(KHalb, 4)
                                               - (175.0 / 256.0) * Math.Pow(KHalb, 6)
                                               + (11025.0 / 16384.0) * Math.Pow(KHalb, 8));
            double E2 = H / (mh * e0);
            double beta2 = (3.0 / 8.0) * Math.Pow(KHalb, 2)
                            - (3.0 / 16.0) * Math.Pow(KHalb, 4)
                            + (213.0 / 2048.0) * Math.Pow(KHalb, 6);
            double beta4 = (21.0 / 256.0) * Math.Pow(KHalb, 4) - (21.0 / 256.0) * Math.Pow(KHalb, 6);
            double beta6 = (151.0 / 6144.0) * Math.Pow(KHalb, 6);

            double B0 = E2 + beta2 * Math.Sin(2.0 * E2) + beta4 * Math.Sin(4.0 * E2) + beta6 * Math.Sin(6.0 * E2);

            return B0;
        }



        /// <summary>
        /// Local coordinates go to UTM through LocalToUtm, are multiplied by the stored projection
        /// scale, and then go to latitude and longitude with the zone and ellipsoid from the last
        /// Init.
        /// </summary>
        public static PointDoubleBL GetWgs84(double x, double y)
        {
            PointDoubleEN utmEN = LocalToUtm(x, y);

            double scaleEast = utmEN.E * m_Massstab;
            double scaleNorth = utmEN.N * m_Massstab;

            PointDoubleBL blH = ENUTM2BL(scaleEast, scaleNorth, m_Zone,
                m_GrosseHalbachse, m_e2);

            return blH;
        }
    }


    /// <summary>
    /// Latitude B and longitude L, in degrees as ENUTM2BL fills them.
    /// </summary>
    public struct PointDoubleBL
    {
        public double B;
        public double L;
    }

    /// <summary>
    /// UTM easting E and northing N in meters.
    /// </summary>
    public struct PointDoubleEN
    {
        public double E;
        public double N;
    }
}
