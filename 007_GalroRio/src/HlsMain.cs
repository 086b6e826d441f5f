/*
 * Turns GPS position, heading, tilt and boom readings from a host app into cabin and boom points,
 * and formats them as text in ResultPoints. The host first sets name and path with MachineNamePath
 * and then calls MitSchwenkauslegerDreh, which builds the HlsInitPoints setup from them. It then
 * calls oneTimeInit, which creates one main HlsCabinPointChanged plus one extra calculator per
 * listListTwoPoints entry. Each DataFromNaviChanged stores the readings and, for an excavator
 * setup, feeds them to every calculator, keeping listCabinPoints at least ten entries long.
 */
using System.Linq;
using System.Collections.Generic;
using aldenor.GEO;
using talreLia;

namespace GalroRio
{
    public class HlsMain : IFLSdata
    {
        // Namen und Pfade
        public string NameExcavator { get; set; }
        public string PathExcavator { get; set; }

        // wird der Bagger per GPS gesteuert...
        public Point3D FLSclNewPosition { get; set; }      // ...liefert der GPS einen neuen Punkt
        public double FLSdNewRichtung { get; set; }      // ...gibt die vom GPS ermittelte, neue Richtung
        public double FLSdNewNeigung_X { get; set; }
        public double FLSdNewNeigung_Y { get; set; }
        public double FLSdNewRotationSchwenkausleger { get; set; }      // Schwenkausleger-Rotation
        public double FLSdNewNeigungAusleger1 { get; set; }      // Neigung des Ausleger

        //--------------------------------------------------------------------
        // wenn Neigungssensoren vorhanden sind...
        public Cl_AngleCalibrationUpperCarriage SensorCalibrationOberwagenNeigung_X { get; set; } = new Cl_AngleCalibrationUpperCarriage();
        public Cl_AngleCalibrationUpperCarriage SensorCalibrationOberwagenNeigung_Y { get; set; } = new Cl_AngleCalibrationUpperCarriage();
        public Cl_AngleCalibration_Schwenkausleger SensorCalibrationSchwenkausleger { get; set; } = new Cl_AngleCalibration_Schwenkausleger();

        /// <summary>
        /// Status points handed to the host: the extra calculators' results padded with (0,0,0)
        /// points up to ten, or ten (0,0,0) points when the setup is not an excavator; more than
        /// ten extra calculators give more than ten entries.
        /// </summary>
        public List<Cl_Boom_Hls> listCabinPoints { get; set; }

        /// <summary>
        /// Result of the main calculator, set on each runningData call and null until the first
        /// one.
        /// </summary>
        public Cl_Boom_Hls OutAusleger { get; set; }

        /// <summary>
        /// The same list object is given to showResult as listAddBoom, so runningData clears and
        /// refills it in place.
        /// </summary>
        public List<Cl_Boom_Hls> listAdd = null;

        public bool MitSchwenkausleger { get; set; }

        /// <summary>
        /// Created only in MitSchwenkauslegerDreh; oneTimeInit and DataFromNaviChanged read it, so
        /// that call must come first.
        /// </summary>
        HlsInitPoints flsInitPoints { get; set; }
        HlsCabinPointChanged flsBribeliaCalc = null;
        List<HlsCabinPointChanged> listExcavator = null;

        public string ResultPoints { get; set; }

        ShowResult showResult = null;

        // Konstruktor

        public HlsMain()
        {
            // ShowResult receives a reference back to this instance before the lists below exist.
            showResult = new ShowResult();
            showResult.DataFromHlsMain(this);

            listCabinPoints = new List<Cl_Boom_Hls>();
            // starts with the 10 status points at (0,0,0); the host calls oneTimeInit and
            // DataFromNaviChanged only while this list is not empty
            for (int c = 0; c < 10; c++) listCabinPoints.Add(new Cl_Boom_Hls());

            listAdd = new List<Cl_Boom_Hls>();
        }

        // Wird der Bagger per GPS gesteuert, so kommen die Ergebnisse hier rein - zugriff durch die HOST-App

        public void MachineNamePath(string name, string path)
        {
            // Name and path reach the setup only when MitSchwenkauslegerDreh runs next, so this
            // call must precede it.
            this.NameExcavator = name;
            this.PathExcavator = path;
        }

        /// <summary>
        /// Stores the latest readings and recomputes only when isExcavator is true; that path needs
        /// oneTimeInit to have run, because runningData uses the calculators it creates.
        /// </summary>
        public void DataFromNaviChanged(Point3D clNewPosition, double dNewRichtung, double dNewNeigung_X, double dNewNeigung_Y, double dNewRotationSchwenkausleger, double dNewNeigungAusleger1)
        {
            this.FLSclNewPosition = clNewPosition;          // Wheel-Position vom GPS
            this.FLSdNewRichtung = dNewRichtung;
            this.FLSdNewNeigung_X = dNewNeigung_X;
            this.FLSdNewNeigung_Y = dNewNeigung_Y;
            this.FLSdNewRotationSchwenkausleger = dNewRotationSchwenkausleger;
            this.FLSdNewNeigungAusleger1 = dNewNeigungAusleger1; //International

            if (flsInitPoints.isExcavator)
            {
                //... dann berechne gleich mit neuen Daten
                runningData();

                // runningData leaves one point per extra calculator; with 3 calculators the loop
                // adds 7 zero points so the host still sees 10 entries.
                int c = listCabinPoints.Count;
                while (c < 10)
                {
                    Cl_Boom_Hls StatusPoint = new Cl_Boom_Hls();

                    StatusPoint.m_clPosition1 = new Point3D(0.00, 0.00, 0.00);

                    listCabinPoints.Add(StatusPoint);
                    c = c + 1;
                }
            }
            else     //kein erster Bagger vorhanden
            {
                // Non-excavator setups compute nothing, and the list is rebuilt on every call so
                // no earlier results remain.
                listCabinPoints.Clear();

                int c = 0;
                while (c < 10)
                {
                    Cl_Boom_Hls StatusPoint = new Cl_Boom_Hls();

                    StatusPoint.m_clPosition1 = new Point3D(0.00, 0.00, 0.00);

                    listCabinPoints.Add(StatusPoint);
                    c = c + 1;
                }
            }
        }

        /// <summary>
        /// Replaces the whole setup from the current name, path and flag, then calls
        /// whichExcavator; isExcavator and the point lists are read afterwards by oneTimeInit and
        /// runningData.
        /// </summary>
        public void MitSchwenkauslegerDreh(bool withSwAusl)
        {
            this.MitSchwenkausleger = withSwAusl;

            flsInitPoints = new HlsInitPoints();

            this.flsInitPoints.NameExcavator = this.NameExcavator;
            this.flsInitPoints.PathExcavator = this.PathExcavator;
            this.flsInitPoints.MitSchwenkausleger = withSwAusl;

            this.flsInitPoints.whichExcavator();
        }

        /// <summary>
        /// Acts only for an excavator setup: the main calculator gets the stored sensor
        /// calibrations and the Schwenkausleger flag, and one extra calculator is made per
        /// listListTwoPoints entry, in the order runningData later indexes them.
        /// </summary>
        public void oneTimeInit()
        {
            //Bagger oder Fremdmaschine
            if (flsInitPoints.isExcavator)
            {
                flsBribeliaCalc = new HlsCabinPointChanged();

                //Sensoren
                flsBribeliaCalc.LaengsCalibrationOberwagenNeigung_X = this.SensorCalibrationOberwagenNeigung_X;
                flsBribeliaCalc.QuerCalibrationOberwagenNeigung_Y = this.SensorCalibrationOberwagenNeigung_Y;
                flsBribeliaCalc.SwAuslCalibrationSchwenkausleger = this.SensorCalibrationSchwenkausleger;

                flsBribeliaCalc.MitSchwenkausleger = this.MitSchwenkausleger;

                //Initialisierung der Sensorkalibrierung
                flsBribeliaCalc.SensorInit();


                //Objekte zu den Listen anlegen: je nach Anzahl der Exkavator, den Sensoren und Datenstreams
                listExcavator = new List<HlsCabinPointChanged>();

                for (int i = 0; i <= flsInitPoints.listListTwoPoints.Count - 1; i++)
                {
                    // SingleExcavator only wraps the calculator; just its Excavator is kept.
                    SingleExcavator excav = new SingleExcavator();

                    HlsCabinPointChanged cab = new HlsCabinPointChanged();
                    excav.Excavator = cab;

                    listExcavator.Add(excav.Excavator);
                }

                //Sensoren
                foreach (HlsCabinPointChanged cabP in listExcavator)
                {
                    cabP.LaengsCalibrationOberwagenNeigung_X = this.SensorCalibrationOberwagenNeigung_X;
                    cabP.QuerCalibrationOberwagenNeigung_Y = this.SensorCalibrationOberwagenNeigung_Y;
                    cabP.SwAuslCalibrationSchwenkausleger = this.SensorCalibrationSchwenkausleger;

                    // Extra calculators always run without Schwenkausleger, whatever
                    // MitSchwenkausleger holds.
                    cabP.MitSchwenkausleger = false;

                    //Initialisierung der Sensorkalibrierung
                    cabP.SensorInit();
                }
            }
        }

        /// <summary>
        /// The main calculator uses the three distances in listThreePoints[0] to [2]; extra
        /// calculator i uses listListTwoPoints[i][0] and [i][1] with a zero offset, so that list
        /// needs at least as many entries as listExcavator. Every calculator gets the same
        /// readings.
        /// </summary>
        private void runningData()
        {
            flsBribeliaCalc.DistBasePnt2GPS.Set(flsInitPoints.listThreePoints[0]);
            flsBribeliaCalc.DistBasePnt2Ausleger.Set(flsInitPoints.listThreePoints[1]);
            flsBribeliaCalc.DistOffset2Ausleger.Set(flsInitPoints.listThreePoints[2]);

            // Reapplied on each run because MitSchwenkauslegerDreh may have changed the flag after
            // oneTimeInit.
            flsBribeliaCalc.MitSchwenkausleger = this.MitSchwenkausleger;

            flsBribeliaCalc.clNewPosition = this.FLSclNewPosition;          // Wheel-Position vom GPS
            flsBribeliaCalc.dNewRichtung = this.FLSdNewRichtung;
            flsBribeliaCalc.dNewNeigung_X = this.FLSdNewNeigung_X;
            flsBribeliaCalc.dNewNeigung_Y = this.FLSdNewNeigung_Y;
            flsBribeliaCalc.dNewRotationSchwenkausleger = this.FLSdNewRotationSchwenkausleger;  // Drehung des Schwenkausleger
            flsBribeliaCalc.dNewNeigungAusleger1 = this.FLSdNewNeigungAusleger1; //International

            this.OutAusleger = flsBribeliaCalc.CabinPoint();

            // Both lists are emptied before refilling; listCabinPoints then holds the same
            // Cl_Boom_Hls objects as listAdd.
            listAdd.Clear();
            listCabinPoints.Clear();
            int i = 0;

            foreach (HlsCabinPointChanged cabP in listExcavator)
            {
                SingleBoom cab = new SingleBoom();

                cabP.MitSchwenkausleger = false;

                cabP.DistBasePnt2GPS.Set(flsInitPoints.listListTwoPoints.ElementAt(i).ElementAt(0));
                cabP.DistBasePnt2Ausleger.Set(flsInitPoints.listListTwoPoints.ElementAt(i).ElementAt(1));
                cabP.DistOffset2Ausleger.Set(new Point3D(0.0, 0.0, 0.0));

                cabP.clNewPosition = this.FLSclNewPosition;          // Wheel-Position vom GPS
                cabP.dNewRichtung = this.FLSdNewRichtung;
                cabP.dNewNeigung_X = this.FLSdNewNeigung_X;
                cabP.dNewNeigung_Y = this.FLSdNewNeigung_Y;
                cabP.dNewRotationSchwenkausleger = this.FLSdNewRotationSchwenkausleger;  // Drehung des Schwenkausleger
                cabP.dNewNeigungAusleger1 = this.FLSdNewNeigungAusleger1; //International

                Cl_Boom_Hls b = cabP.CabinPoint();

                listAdd.Add(b);
                cab.cabin = b;

                listCabinPoints.Add(cab.cabin);

                i = i + 1;
            }

            showResult.listAddBoom = listAdd;

            // showLines runs only after listAddBoom refers to the refilled list.
            this.ResultPoints = showResult.showLines();
        }
    }// Ende Klasse HlsMain
}
