/*
 * Holds a machine's name, type and five equipment flags for XML storage, and ties whether those
 * flags are written to the type. Setting or reading Typ rewrites five matching Specified flags,
 * which XmlSerializer uses to decide whether each flag property is written; the Specified flags
 * carry XmlIgnore themselves. Raupe types write none of the five, Lader types write only
 * Schnellwechsler, and every other type writes all five.
 */
using System;
using System.Xml.Serialization;
using obmeno.Util;
using System.ComponentModel;


namespace AllaTor
{
    public class CL_MachineAttributes
    {
        #region Properties

        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Starts at None, but the constructor assigns Typ through the property again so that the
        /// Specified flags are set by the setter.
        /// </summary>
        private MaschinenTyp m_typ = MaschinenTyp.None;
        public MaschinenTyp Typ 
        {
            // The getter repeats the setter's flag logic, so the flags match m_typ after every
            // read, even if a caller changed a flag directly in between.
            get
            {
                if(m_typ == MaschinenTyp.Raupe
                    || m_typ == MaschinenTyp.RaupeSimulator)
                {
                    VerstellauslegerSpecified = false;
                    SchwenkauslegerSpecified = false;
                    StielverlaengerungSpecified = false;
                    SchnellwechslerSpecified = false;
                    LoeffelBaggerunabhaengigSpecified = false;
                }
                else if (m_typ == MaschinenTyp.Lader
                    || m_typ == MaschinenTyp.LaderSimulator)
                {
                    VerstellauslegerSpecified = false;
                    SchwenkauslegerSpecified = false;
                    StielverlaengerungSpecified = false;
                    SchnellwechslerSpecified = true;
                    LoeffelBaggerunabhaengigSpecified = false;
                }
                else
                {
                    VerstellauslegerSpecified = true;
                    SchwenkauslegerSpecified = true;
                    StielverlaengerungSpecified = true;
                    SchnellwechslerSpecified = true;
                    LoeffelBaggerunabhaengigSpecified = true;
                }
                return m_typ;
            }
            set
            {
                m_typ = value;
                // Example: Lader leaves only SchnellwechslerSpecified true, so the XML of a loader
                // holds Schnellwechsler but not the other four flags.
                if(value == MaschinenTyp.Raupe
                    || value == MaschinenTyp.RaupeSimulator)
                {
                        VerstellauslegerSpecified = false;
                        SchwenkauslegerSpecified = false;
                        StielverlaengerungSpecified = false;
                        SchnellwechslerSpecified = false;
                        LoeffelBaggerunabhaengigSpecified = false;
                }
                else if (m_typ == MaschinenTyp.Lader
                    || m_typ == MaschinenTyp.LaderSimulator)
                {
                    VerstellauslegerSpecified = false;
                    SchwenkauslegerSpecified = false;
                    StielverlaengerungSpecified = false;
                    SchnellwechslerSpecified = true;
                    LoeffelBaggerunabhaengigSpecified = false;
                }
                else
                {
                    VerstellauslegerSpecified = true;
                    SchwenkauslegerSpecified = true;
                    StielverlaengerungSpecified = true;
                    SchnellwechslerSpecified = true;
                    LoeffelBaggerunabhaengigSpecified = true;
                }
            }
        }


        /// <summary>
        /// Whether each of these five flags appears in XML depends on its Specified property, which
        /// follows Typ.
        /// </summary>
        public bool Verstellausleger { get; set; }

        public bool Schwenkausleger { get; set; }

        public bool Stielverlaengerung { get; set; }

        /// <summary>
        /// This is the only one of the five flags still written for Lader and LaderSimulator.
        /// </summary>
        public bool Schnellwechsler { get; set; }

        public bool LoeffelBaggerunabhaengig { get; set; }

        #endregion

        #region SpecifiedProperties

        /// <summary>
        /// determines, if the property 'Verstellausleger' shall be serialized and deserialized to xml
        /// </summary>
        [XmlIgnore] // do not serialize this property
        [DefaultValue(true)]
        public bool  VerstellauslegerSpecified { get; set; }
        /// <summary>
        /// determines, if the property 'Schwenkausleger' shall be serialized and deserialized to xml
        /// </summary>
        [XmlIgnore] // do not serialize this property
        [DefaultValue(true)]
        public bool SchwenkauslegerSpecified { get; set; }

        /// <summary>
        /// determines, if the property 'Stielverlaengerung' shall be serialized and deserialized to xml
        /// </summary>
        [XmlIgnore] // do not serialize this property
        [DefaultValue(true)]
        public bool StielverlaengerungSpecified { get; set; }

        /// <summary>
        /// determines, if the property 'Schnellwechsler' shall be serialized and deserialized to xml
        /// </summary>
        [XmlIgnore] // do not serialize this property
        [DefaultValue(true)]
        public bool SchnellwechslerSpecified { get; set; }


        /// <summary>
        /// determines, if the property 'LoeffelBaggerunabhaengig' shall be serialized and deserialized to xml
        /// </summary>
        [XmlIgnore] // do not serialize this property
        [DefaultValue(true)]
        public bool LoeffelBaggerunabhaengigSpecified { get; set; }


        #endregion //SpecifiedProperties


        public CL_MachineAttributes()
        {
            Name = string.Empty;
            // This goes through the setter, so with None all five Specified flags become true.
            Typ = MaschinenTyp.None;
            Verstellausleger = false;
            Schwenkausleger = false;
            Stielverlaengerung = false;
            Schnellwechsler = false;
            LoeffelBaggerunabhaengig = false;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Typ is assigned before the flags, so the copy's Specified flags come from the type. The
        /// copy's Created is its own construction time, and Changed is not copied.
        /// </summary>
        public CL_MachineAttributes Clone()
        {
            CL_MachineAttributes clTemp = new CL_MachineAttributes();
            clTemp.Name = Name;
            clTemp.Typ = Typ;
            clTemp.Verstellausleger = Verstellausleger;
            clTemp.Schwenkausleger = Schwenkausleger;
            clTemp.Stielverlaengerung = Stielverlaengerung;
            clTemp.Schnellwechsler = Schnellwechsler;
            clTemp.LoeffelBaggerunabhaengig = LoeffelBaggerunabhaengig;

            return clTemp;
        }
    }

}
