/*
 * Holds the layout settings of one title-block section. These are an outer rectangle with two
 * sub-field rectangles, flags for whether each part is drawn, sizes in millimetres, line and
 * character style names, alignment, text metrics, a colour number and the two field texts. The
 * constructor allocates the three rectangles and then calls Clear, which resets every other field
 * to its default. Clear leaves the rectangles alone, so they keep whatever geometry has been
 * stored in them. The public properties pass values straight through to the internal fields, and
 * none of them checks what it is given.
 */
namespace aldenor.MAP
{
    public class CL_aldenorMAP_Abschnitt
    {
        internal CL_aldenorMAP_RECT m_Rect;

        internal CL_aldenorMAP_RECT m_RectFeld1;
        internal CL_aldenorMAP_RECT m_RectFeld2;
        
        internal bool m_bTtl;
        internal bool m_bTtlFeld1;
        internal bool m_bTtlFeld2;
        
        internal double m_dTtlHoeheMM;
        internal double m_dTtlFeld1BreiteMM;
        internal double m_dTtlFeld2BreiteMM;

        internal string m_csLineTyp;
        /// <summary>
        /// Integer counterpart of m_csLineTyp with no public property; only Clear touches it here,
        /// setting it to 0 together with the name.
        /// </summary>
        internal int    m_nLineTyp;               // intern
        internal string m_csCharTyp;
        internal int    m_nCharTyp;               // intern
        
        internal egtcMAP_TITEL_TEXT m_eAusrichtung;
        internal double m_dCharHoeheMM;
        internal double m_dZeilenAbstandMM;
        internal double m_dStrichstaerkeMM;
        internal int m_nFarbe;

        internal string m_csFeld1;
        internal string m_csFeld2;

        public CL_aldenorMAP_Abschnitt()
        {
            m_Rect      = new CL_aldenorMAP_RECT();
            m_RectFeld1 = new CL_aldenorMAP_RECT();
            m_RectFeld2 = new CL_aldenorMAP_RECT();

            // Clear sets every field except the three rectangles, so the allocations above are
            // what give those fields non-null values.
            Clear();
        }

        /// <summary>
        /// Resets the section to its defaults: all three parts drawn, a 25 mm field whose two
        /// sub-field sizes are 30 mm and 70 mm, continuous lines, standard characters, left
        /// alignment, 4 mm text on 4 mm line spacing and a 1 mm stroke.
        /// </summary>
        internal void Clear()
        {
            m_bTtl          = true;
            m_bTtlFeld1     = true;
            m_bTtlFeld2     = true;

            m_dTtlHoeheMM    = 25.0;
            m_dTtlFeld1BreiteMM = 30.0;
            m_dTtlFeld2BreiteMM = 70.0;

            m_csLineTyp     = "CONTINUOUS";
            m_nLineTyp      = 0;                    // intern
            m_csCharTyp     = "STANDARD";
            m_nCharTyp      = 0;                    // intern

            m_eAusrichtung  = egtcMAP_TITEL_TEXT.LINKS;
            m_dCharHoeheMM  = 4.0;
            m_dZeilenAbstandMM = 4.0;
            m_dStrichstaerkeMM = 1.0;
            // The colour is kept as a plain number; Clear restores it together with the two field
            // texts, which both start as "Text".
            m_nFarbe = 6;

            m_csFeld1       = "Text";
            m_csFeld2       = "Text";
        }
        #region Properties

        public bool DrawField
        {
            get { return m_bTtl; }
            set { m_bTtl = value; }
        }

        public bool DrawSubField1
        {
            get { return m_bTtlFeld1; }
            set { m_bTtlFeld1 = value; }
        }

        public bool DrawSubField2
        {
            get { return m_bTtlFeld2; }
            set { m_bTtlFeld2 = value; }
        }

        public double FieldHeightMM
        {
            get { return m_dTtlHoeheMM; }
            set { m_dTtlHoeheMM = value; }
        }

        /// <summary>
        /// Reads and writes m_dTtlFeld1BreiteMM, the value Clear sets to 30 mm; SubField2_HeightMM
        /// does the same for the value Clear sets to 70 mm.
        /// </summary>
        public double SubField1_HeightMM
        {
            get { return m_dTtlFeld1BreiteMM; }
            set { m_dTtlFeld1BreiteMM = value; }
        }

        public double SubField2_HeightMM
        {
            get { return m_dTtlFeld2BreiteMM; }
            set { m_dTtlFeld2BreiteMM = value; }
        }

        /// <summary>
        /// Only the name is exposed, so setting it leaves m_nLineTyp unchanged; the same holds for
        /// CharaterType and m_nCharTyp.
        /// </summary>
        public string LineType
        {
            get { return m_csLineTyp; }
            set { m_csLineTyp = value; }
        }

        public string CharaterType
        {
            get { return m_csCharTyp; }
            set { m_csCharTyp = value; }
        }

        public egtcMAP_TITEL_TEXT Alignment
        {
            get { return m_eAusrichtung; }
            set { m_eAusrichtung = value; }
        }

        public double TextHeight
        {
            get { return m_dCharHoeheMM; }
            set { m_dCharHoeheMM = value; }
        }

        public double LineDistance
        {
            get { return m_dZeilenAbstandMM; }
            set { m_dZeilenAbstandMM = value; }
        }

        public double LineWidth
        {
            get { return m_dStrichstaerkeMM; }
            set { m_dStrichstaerkeMM = value; }
        }

        public int Color
        {
            get { return m_nFarbe; }
            set { m_nFarbe = value; }
        }

        public string TextField1
        {
            get { return m_csFeld1; }
            set { m_csFeld1 = value; }
        }

        public string TextField2
        {
            get { return m_csFeld2; }
            set { m_csFeld2 = value; }
        }

        #endregion
    }
}
