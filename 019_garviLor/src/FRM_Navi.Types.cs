/*
 * Declares the nested enums, lookup tables and static state that the rest of the partial FRM_Navi
 * class works with. Every field here is static, so its value is shared by all FRM_Navi instances
 * and lasts for the whole process rather than for one form. The dictionaries are filled by
 * collection initializers when the type is first used. The flags and references start at fixed
 * values such as false, zero, none or null until other members of the class change them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using log4net;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;

using talreLia;


namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        #region Typen deklarieren
        /// <summary>
        /// One logger for the whole class, named after the FRM_Navi type, so its entries can be
        /// filtered by that type name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FRM_Navi));

        private enum unit_inclination
        {
            degree,
            percent,
            unitFraction
        }
        private enum rhDirection
        {
            rechts,
            hoch,
            none
        }
        private enum lrDirection
        {
            left,
            right,
            none
        }

        private enum buttonChange
        {
            Unknown,
            Weak,
            Strong
        }

        /// <summary>
        /// Maps exactly four lower-case colour names to integers; the default string comparer is
        /// case-sensitive, so a key such as "Green" is not found.
        /// </summary>
        private static Dictionary<string, int> m_VdColor = new Dictionary<string, int>() 
        {
         {"green", 81},
         {"red",239},
         {"blue",159},
         {"magenta",209}
        };

        /// <summary>
        /// Public, so code outside FRM_Navi can name it as FRM_Navi.eAssistantActive; none is not
        /// the last member, so its underlying value is 5 while homogenbereich is 6.
        /// </summary>
        public enum eAssistantActive
        {
            baugrube,
            schuettlage,
            volumen,
            kalibassi,
            copilot,
            none,
            homogenbereich
        }

        private enum eDgmCrossMedium
        {
            water,
            grass,
            snow,
            none
        }

        private enum nirwanaWindowSize
        {
            normal,
            reduced,
            expanded
        }

        private enum eStateCheckPoint
        {
            fixpointSelected,
            selectionFromMapActive,
            selectionFromMapFinished,
            measurementActive,
            measurementFinished,
            none
        }

        private enum buttonModeColors
        {
            NormalEnabled,
            NormalDisabled,
            GoldenEnabled,
            GoldenDisabled,
            RedEnabled,
            RedDisabled,
            GreenEnabled
        }

        private enum eLayerButtonMode
        {
            layer,
            tempLine
        }

        private enum eTempLineState
        {
            on,
            off
        }

        /// <summary>
        /// Holds one colour for each of the seven buttonModeColors members, so an indexer lookup
        /// with any member succeeds. In the golden, red and normal pairs the disabled colour is
        /// darker than the enabled one; GreenEnabled has no disabled partner.
        /// </summary>
        private static Dictionary<buttonModeColors, Color> m_StateDepColor = new Dictionary<buttonModeColors, Color>()
        {
            {buttonModeColors.GoldenDisabled, Color.FromArgb(240,180, 000)},
            {buttonModeColors.GoldenEnabled, Color.FromArgb(255,204, 000)},
            {buttonModeColors.NormalDisabled, Color.LightGray},
            {buttonModeColors.NormalEnabled, Color.White},
            {buttonModeColors.RedDisabled, Color.FromArgb(180, 4, 28)},
            {buttonModeColors.RedEnabled, Color.FromArgb(226, 0, 26)},
            {buttonModeColors.GreenEnabled, Color.FromArgb(61,227, 83)}
        };

        private static bool m_locTabuGenerated = false;

        private static bool markPointsTouched = false;
        private static talreLia.ePramStatus lastPramStatus = ePramStatus.Undefinied;
        /// <summary>
        /// Starts true, unlike the other flags here, so a check made before any pick has run finds
        /// the loop already finished.
        /// </summary>
        private static bool pickLoopFinished = true;

        private enum dgmButtonMode
        {
            dgm,
            redo,
            undo
        }

        private enum eSpecialDgm
        {
            plane,
            ownDgm,
            excavatorPit, //V190102p
            fillLayer,   //V190103p
            none
        }

        /// <summary>
        /// Has an entry for every eSpecialDgm member, each starting as an empty string, so the
        /// indexer can read or overwrite any member without adding it first.
        /// </summary>
        private static Dictionary <eSpecialDgm, string> selectedSpecialDgm = new Dictionary<eSpecialDgm, string>()
        {
            {eSpecialDgm.ownDgm, string.Empty },
            {eSpecialDgm.plane, string.Empty },
            {eSpecialDgm.excavatorPit, string.Empty },   //V190102p
            {eSpecialDgm.fillLayer, string.Empty },      //V190103p
            {eSpecialDgm.none, string.Empty}
        };

        /// <summary>
        /// Created once when the type initialises, so the saved parameter object exists even before
        /// anything has been stored in it.
        /// </summary>
        private static aldenor.VDRAW.CL_aldenorPolyOffsetParameter m_savedClOffsetParameter = new aldenor.VDRAW.CL_aldenorPolyOffsetParameter();
        private static int m_reduced_PnlDrawing_Height = 0;


        private static bool m_selectedObjectIsBaugrubeComponent = false;
        private static double m_bgHeightOffset = 0.0;
        private enum eTfPosition
        {
            fix,
            free
        }
        /// <summary>
        /// Only Dgm1 and Dgm2 have entries, both starting in dgm mode; reading any other eDgm key
        /// with the indexer throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<eDgm,dgmButtonMode> m_dgmButtonMode = new Dictionary<eDgm,dgmButtonMode>() 
        {
            {eDgm.Dgm1, dgmButtonMode.dgm},
            {eDgm.Dgm2, dgmButtonMode.dgm }
        };
        private static eLayerButtonMode m_layerButtonMode = eLayerButtonMode.layer;
        private static eTempLineState m_tempLineState = eTempLineState.off;
        private static bool tempLinePresent = false;
        /// <summary>
        /// Holds one flag for each of the 25 pairs formed from five eDgm values and five eView
        /// values. Tuple equality compares its items, so a newly built Tuple with the same eDgm and
        /// eView finds the stored entry. Only Dgm1 and Dgm2 in the Lengthwise view start false;
        /// every other pair starts true.
        /// </summary>
        private static Dictionary<Tuple<talreLia.eDgm, talreLia.eView>, bool> dLayerStates = new Dictionary<Tuple<talreLia.eDgm, talreLia.eView>, bool>()
            {
              {new Tuple<eDgm, eView>(eDgm.Dgm1   , eView.Lengthwise), false},
              {new Tuple<eDgm, eView>(eDgm.Dgm2         , eView.Lengthwise), false},
              {new Tuple<eDgm, eView>(eDgm.OwnDgm        , eView.Lengthwise), true},
              {new Tuple<eDgm, eView>(eDgm.Baugrube         , eView.Lengthwise), true},
              {new Tuple<eDgm, eView>(eDgm.Plane, eView.Lengthwise), true},

              {new Tuple<eDgm, eView>(eDgm.Dgm1   , eView.Crosswise), true},
              {new Tuple<eDgm, eView>(eDgm.Dgm2         , eView.Crosswise), true},
              {new Tuple<eDgm, eView>(eDgm.OwnDgm        , eView.Crosswise), true},
              {new Tuple<eDgm, eView>(eDgm.Baugrube         , eView.Crosswise), true},
              {new Tuple<eDgm, eView>(eDgm.Plane, eView.Crosswise), true},

              {new Tuple<eDgm, eView>(eDgm.Dgm1   , eView.Top),  true},
              {new Tuple<eDgm, eView>(eDgm.Dgm2         , eView.Top),  true},
              {new Tuple<eDgm, eView>(eDgm.OwnDgm        , eView.Top),  true},
              {new Tuple<eDgm, eView>(eDgm.Baugrube         , eView.Top),  true},
              {new Tuple<eDgm, eView>(eDgm.Plane, eView.Top),  true},

              {new Tuple<eDgm, eView>(eDgm.Dgm1   , eView.Top_Forward),  true},
              {new Tuple<eDgm, eView>(eDgm.Dgm2         , eView.Top_Forward),  true},
              {new Tuple<eDgm, eView>(eDgm.OwnDgm        , eView.Top_Forward),  true},
              {new Tuple<eDgm, eView>(eDgm.Baugrube         , eView.Top_Forward),  true},
              {new Tuple<eDgm, eView>(eDgm.Plane, eView.Top_Forward),  true},

              {new Tuple<eDgm, eView>(eDgm.Dgm1   , eView.Start_3D),  true},
              {new Tuple<eDgm, eView>(eDgm.Dgm2         , eView.Start_3D),  true},
              {new Tuple<eDgm, eView>(eDgm.OwnDgm        , eView.Start_3D),  true},
              {new Tuple<eDgm, eView>(eDgm.Baugrube         , eView.Start_3D),  true},
              {new Tuple<eDgm, eView>(eDgm.Plane, eView.Start_3D),  true}

            };

        /// <summary>
        /// Both start null and stay null until another member assigns them, so any reader has to
        /// allow for null.
        /// </summary>
        private static GalvoNix.CL_Gewerk m_currGewerk = null;
        private static GalvoNix.CL_Baustelle m_currBaustelle = null;

        #endregion

        private static bool Schraffur = false;
        private static bool dgmCrosspointInProgress = false;
        private static bool setBucketTipPoints = false;
        private static bool formClosing = false;
        /// <summary>
        /// Starts at the none member of eDgmCrossMedium.
        /// </summary>
        private static eDgmCrossMedium dgmCrossMedium = eDgmCrossMedium.none;
        private static bool schwenkauslegerMitPolynom = false;
        private static double bg_Hoehenbezug = 0.0;

        private enum e_DriveDirection
        {
            forward,
            backward,
            stop
        }

        /// <summary>
        /// Declared internal, unlike the private enums here, so other types in the same assembly
        /// can use it as well.
        /// </summary>
        internal enum eMachineType
        {
            Excavator,
            Caterpillar,
            Loader,
            Rover,
            None
        }

        /// <summary>
        /// Three separate static values, so the general setting and those for Dgm1 and Dgm2 can be
        /// changed independently of each other.
        /// </summary>
        private static int alphaBlending = 120;
        private static int alphaBlendingDgm1 = 10;
        private static int alphaBlendingDgm2 = 240;

        /// <summary>
        /// Starts null; invoking it while it is still null throws NullReferenceException, so a
        /// handler has to be assigned before any call through it.
        /// </summary>
        private static setZone_delegate m_setZone_delegate = null;
    }
}
