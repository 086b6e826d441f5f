/*
 * Enumerations shared by the program: machine types, attachment types, bucket features and file
 * content kinds. No member has an explicit value, so each number is the member's position counting
 * from 0. Inserting or reordering members shifts the numbers of all later ones.
 */
namespace GalvoNix
{
    public enum MaschinenTyp
    {
        /// <summary>
        /// None stands in the middle of the list, not first, so default(MaschinenTyp) is Radbagger,
        /// not None.
        /// </summary>
        Radbagger, Kettenbagger, Rover, BaggerSimulator, RoverSimulator, HybridBagger, Schiffsbagger, Mäher,
        MäherSimulator, SchiffsbaggerSimulator, RadbaggerSimulator, Lader, LaderSimulator, RaupeSimulator, Raupe, RaupeAutomatisiert, None,
        // further types the pilot (019) names
        A_Zange, A_Zange_Neigung, Ameisenbär, Bohrgeraet, Digger, ExcavatorBase, GK, GKKLA, GPS, GPSMobile, Greifer, Grundgeraet, KL,
        Kettenfahrwerk, Kettenmaste, Kompaktbagger, Kran, Laderaupe, LaderaupeSimulator, Liebherr984, MOL, MTL_ControlPS1_MTL_Pilot,
        MTYP_EXCAVATOR_PRAHM, MTYP_EXCAVATOR_PRAHM_TILTROTATOR, MTYP_LOADER, MTYP_LOADER_3D, Minibagger, Planierer, Planiermaschine,
        Schürfkübeleinsatz_RTS, Siebbeutel, Silvermax, Simulator_Bagger, Simulator_Bagger_CK46, Simulator_Bagger_CK60, Simulator_Bagger_EC140,
        Simulator_Lader, System, TSM, TeleskopLader, Tieflöffeleinsatz_RTS, Trommelschere, UnitLift, VHH_TerexMastenmaschine, VMT, Vollbagger,
        _634_ESD_Prototyp
    }

    /// <summary>
    /// Here None is last, so default(eAnbauTyp) is Hochlöffel.
    /// </summary>
    public enum eAnbauTyp { Hochlöffel, Tieflöffel, Anbauverdichter, Ladeschaufel, Felsfräse, Greifer, Schild, Palettengabel, None }

    public enum eLöffelMerkmal { keins, schwenken, rotieren, LE, NVVL_Prahm, NVVL_SelTilt, LiDAR, Sortiergreifer }

    /// <summary>
    /// Members have implicit values; the same shifting rule applies if one is inserted.
    /// </summary>
    public enum eFileContentType
    {
        Attributes, Dimensions, Sensors, Connections, Default, FestpunkteKoo,
        AbsteckpunkteKoo, FestpunkteXml, AbsteckpunkteXml, PointsAndLines, DGM1, DGM2, dxf, Lokalisierung, LocTabu, LocTrans, Ebene,
        Medium, None, ConfigChanges, Drawings_VectorDraw_DXF, ExcavatedTerrain_EXD, TargetTerrain_EPD, sourceAboff, sourceBaugrube, sourcePLAN
    }
}
