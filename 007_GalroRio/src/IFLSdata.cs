/*
 * Declares the contract for a component that holds cabin-point booms, the outer boom, the
 * swing-boom and upper-carriage tilt calibrations and a result text. It takes in new navigation
 * data through DataFromNaviChanged: position, direction, X and Y tilt, swing-boom rotation and
 * boom tilt.
 */
using aldenor.GEO;
using talreLia;
using System.Collections.Generic;

namespace GalroRio
{
    public interface IFLSdata
    {
        string ResultPoints { get; set; }
        
        bool MitSchwenkausleger { get; set; }

        List<Cl_Boom_Hls> listCabinPoints { get; set; }

        Cl_Boom_Hls OutAusleger { get; set; }

        Cl_AngleCalibration_Schwenkausleger SensorCalibrationSchwenkausleger { get; set; }

        Cl_AngleCalibrationUpperCarriage SensorCalibrationOberwagenNeigung_X { get; set; }
        
        Cl_AngleCalibrationUpperCarriage SensorCalibrationOberwagenNeigung_Y { get; set; }

        void DataFromNaviChanged(Point3D clNewPosition,
	     double dNewRichtung, double dNewNeigung_X, double dNewNeigung_Y,
		  double dNewRotationSchwenkausleger, double dNewNeigungAusleger);

        void MachineNamePath(string name, string path);

        void MitSchwenkauslegerDreh(bool withSwAusl);

        void oneTimeInit();
    }
}
