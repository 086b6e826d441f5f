/*
 * Enumerations for diagrams, views, equipment, pilot layers and the aldenorTrans dimension and
 * result codes, used by the view and layer code.
 */
using aldenor.GEO;

namespace talreLia
{
    /// <summary>
    /// CL_ViewStatus iterates every value with Enum.GetValues and skips any value without a layer
    /// name, so a new value needs a name to take part.
    /// </summary>
    public enum eDgm { None = 0, Dgm1 = 1, Dgm2 = 2, OwnDgm = 3, Plane = 4, Baugrube = 5, Schuettlage = 6 }
	public enum eDgmStatus { None = 0, Active = 1, Inactive = 2 }
    public enum eView
    {
        /// <summary>
        /// The viewport lookups in CL_ViewStatus return this when no active viewport matches.
        /// </summary>
        Unkown = -1,
        Start_3D = 0,
        Top = 1, Top_Forward = 2,
        Lengthwise = 3, Crosswise = 4,
        LengthwiseBack = 5, CrosswiseRight = 6
    }

    public enum eEquipmentType { Unkown = 0, Bucket = 1, LoadingShovel = 2, Cube = 3, Cylinder = 4 }
    
    public enum eEquipmentReference { Left = 0, Middle = 1, Right = 2, Auto = 3 }
    
    public enum ePramStatus { Undefinied = 0, Anchored = 1, Moving = 2 }

    enum eSelectedFigure { Unknown = 0, Line = 1, Point = 2 }
	public enum ePilotLayer
	{
		GalvoNix = 1,
		GalvoNix_BaseUnit = 2,
		GalvoNix_Equipment = 3,
		GalvoNix_Bucket2 = 4,
		GalvoNix_Bucket3 = 5,
		GalvoNix_Cut_CW_DGM1 = 6,
		GalvoNix_CutOffset_CW_DGM1 = 7,
		GalvoNix_Cut_CW_DGM2 = 8,
		GalvoNix_CutOffset_CW_DGM2 = 9,
		GalvoNix_Cut_LW_DGM1 = 10,
		GalvoNix_CutOffset_LW_DGM1 = 11,
		GalvoNix_Cut_LW_DGM2 = 12,
		GalvoNix_CutOffset_LW_DGM2 = 13,
		GalvoNix_SelectedFigure = 14,
		GalvoNix_SelectedFigureOffset = 15,
		GalvoNix_RubberBand = 16,
		GalvoNix_OrientationLine_LW = 17,
		GalvoNix_OrientationLine_CW = 18,
		GalvoNix_DGM1 = 19,
		GalvoNix_DGM2 = 20,
		GalvoNix_Line = 21,
		GalvoNix_Grid = 22
	}

	public enum aldenorTransDimension { Trans_2D = 2, Trans_3D = 3 }

	public enum aldenorTransResult
	{
		/// <summary>
		/// Codes fall into ranges: 0 and 1 for none and success, 100 and 101 for the data and
		/// dimension errors, and 1000 and 2000 for the point-count errors of each dimension.
		/// </summary>
		NONE = 0, OK = 1, ERR_NoTransData = 100, ERR_DimensionMismatch = 101,
		ERR_2D_NotEnoughPoints = 1000, ERR_3D_NotEnoughPoints = 2000
	}

}
