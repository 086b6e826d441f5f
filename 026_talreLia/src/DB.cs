using OBMENO;

namespace talreLia
{
    public enum eEquipmentType
    {
        Unkown,
        Bucket,
        LoadingShovel,
        Cube,
        Cylinder
    }

    /// <summary>
    /// Auto follows the three fixed edges; code comparing against Right as the last fixed option
    /// depends on this order.
    /// </summary>
    public enum eEquipmentReference
    {
        Left,
        Middle,
        Right,
        Auto
    }

    /// <summary>
    /// Layer values start at 1 and run without gaps through GalvoNix_Grid at 10, so 0 is no layer.
    /// </summary>
    public enum ePilotLayer
    {
        /// <summary>
        /// Korrekturlinie
        /// </summary>
        GalvoNix_1 = 1,
        /// <summary>
        /// Korrekturfläche
        /// </summary>
        GalvoNix_2 = 2,
        /// <summary>
        /// Korrekturfläche imaginärer Zylinder
        /// </summary>
        GalvoNix_2A = 3,
        /// <summary>
        /// Korrekturfläche imaginärer Zylinder
        /// </summary>
        GalvoNix_2B = 4,
        /// <summary>
        /// Begrenzung
        /// </summary>
        GalvoNix_3 = 5,
        /// <summary>
        /// Sollmassendreieck
        /// </summary>
        GalvoNix_4 = 6,
        /// <summary>
        /// Ausgangsdgm
        /// </summary>
        GalvoNix_DGM1 = 7,
        /// <summary>
        /// Lößdgm Endzustand
        /// </summary>
        GalvoNix_DGM2 = 8,
        /// <summary>
        /// Polylines
        /// </summary>
        GalvoNix_Line = 9,
        /// <summary>
        /// Punkte
        /// </summary>
        GalvoNix_Grid = 10

    }

    public enum eView
    {
        Start_3D,

        Top,

        Top_Forward,

        Lengthwise,

        Crosswise,

        LengthwiseBack,

        CrosswiseRight
    }

    /// <summary>
    /// Values are explicit, so they can be stored or exchanged as numbers; reordering members keeps
    /// each value, but renumbering changes stored meaning.
    /// </summary>
    public enum eDgm
    {
        /// <summary>
        /// kein DGM vorhanden
        /// </summary>
        None = 0,
        /// <summary>
        /// Ausgangsgelände
        /// </summary>
        Dgm1 = 1,
        /// <summary>
        /// Başabfolge/Lößabfolge/Schüttlage
        /// </summary>
        Dgm2 = 2,
        /// <summary>
        /// alternativ den Arbeitsbereichs anhand eines selbstdefinierten DGMs
        /// </summary>
        OwnDgm = 3,
        /// <summary>
        /// 2,5D Fläche
        /// </summary>
        Plane = 4,
        /// <summary>
        /// Baugrube
        /// </summary>
        Baugrube = 5,

        /// <summary>
        /// Schüttlage
        /// </summary>
        Schuettlage = 6

    }

    public enum eDgmStatus
    { 
        None,

        Active,

        Inactive
    }

    public enum ePramStatus 
    {
        Undefinied,
        Anchored,
        Moving
    }

    enum eSelectedFigure 
    {
        Unknown,
        Line,
        Point
    }

    /// <summary>
    /// Enum values equal the dimension count, so casting to int gives 2 or 3 directly.
    /// </summary>
    public enum aldenorTransDimension
    { 
        Trans_2D = 2, 

        Trans_3D = 3
    }

    /// <summary>
    /// Error codes are grouped by range: 100s for general input problems, 1000 for 2D and 2000 for
    /// 3D point shortfalls; OK is 1 and NONE is 0, so zero means no transformation result yet.
    /// </summary>
    public enum aldenorTransResult
    {
        NONE = 0,

        OK = 1,

        ERR_NoTransData = 100,

        ERR_DimensionMismatch = 101,

        ERR_2D_NotEnoughPoints = 1000,

        ERR_3D_NotEnoughPoints = 2000
    }
}
