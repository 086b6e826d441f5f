/*
 * Exposes the form's configuration object and callback delegates as read/write properties over
 * backing fields, and derives machine-kind flags from the working mode, the machine type and the
 * configured type attribute. The beep settings, player and cancellation source are static, so
 * every instance of the form shares them.
 */
namespace garviLor
{
    using zendeNia;

    using GalvoNix;


    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        #region Privateigenschaften

        /// <summary>
        /// Reads and writes m_LöffelConfig directly with no checks, so whatever is assigned, null
        /// included, is stored unchanged.
        /// </summary>
        public GalvoNix.CL_Löffel Loeffel
        {
            get
            {
                return this.m_LöffelConfig;
            }
            set
            {
                this.m_LöffelConfig = value;
            }
        }

        public BusyAnimationClose_delegate BusyAnimationCloseDelegate
        {
            get
            {
                return m_busyAnimationCloseDelegate;
            }
            set
            {
                // Assignment replaces any earlier delegate rather than combining with it; the same
                // holds for the other delegate setters below.
                m_busyAnimationCloseDelegate = value;
            }
        }

        public UpdateBaustelle_delegate UpdateBaustelleDelegate
        {
            get
            {
                return m_updatebaustelleDelegate;
            }
            set
            {
                m_updatebaustelleDelegate = value;
            }
        }

        private bool IstSimulation
        {
            get
            {
                return (this.m_workingMode == eWorkingMode.simulation);
            }
        }

        private bool IstBagger
        {
            get
            {
                return m_machineType == eMachineType.Excavator;
            }
        }

        private bool IstBaggerWithPrahm
        {
            get
            {
                // Because && short-circuits, m_BaggerConfig.Attributes is only read when the
                // machine type is Excavator; it is true only for the two PRAHM type variants.
                return ((m_machineType == eMachineType.Excavator) && ((m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTYP_EXCAVATOR_PRAHM) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTYP_EXCAVATOR_PRAHM_TILTROTATOR)));
            }
        }

        private bool IstLader
        {
            get
            {
                // The configured type serves as a fallback only when the machine type is None,
                // e.g. Loader gives true at once, while None with MTYP_LOADER_3D also gives true.
                return this.m_machineType == eMachineType.Loader || (this.m_machineType == eMachineType.None && (this.m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTYP_LOADER || this.m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTYP_LOADER_3D));
            }
        }

        private bool IstRover
        {
            get
            {
                return this.m_machineType == eMachineType.Rover;
            }
        }

        private bool IstRaupe
        {
            get
            {
                return this.m_machineType == eMachineType.Caterpillar;
            }
        }

        public SetActualRefZ_delegate SetActualRefZDelegate
        {
            get
            {
                return m_SetActualRefZ_delegate;
            }
            set
            {
                m_SetActualRefZ_delegate = value;
            }
        }

        public setZone_delegate SetZoneDelegate
        {
            get
            {
                return m_setZone_delegate;
            }
            set
            {
                m_setZone_delegate = value;
            }
        }

        /// <summary>
        /// Static, so one distance-beep height and activation state apply across all instances.
        /// </summary>
        private static double DistanceBeepHeight { get; set; }

        /// <summary>
        /// One shared token source, so all instances see the same cancellation.
        /// </summary>
        private static System.Threading.CancellationTokenSource CancelTokenSource { get; set; }

        private static bool DistanceBeepActivated { get; set; }

        private static System.Media.SoundPlayer PlayerBeep { get; set; }

        private static bool DistanceBeepLoop { get; set; }

        public bool PointLineSelectActive { get; set; }

        #endregion Privateigenschaften
    }
}
