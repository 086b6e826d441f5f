/*
 * Holds a shield's name and eAnbauTyp, plus Created and Changed timestamps; the constructor fills
 * the defaults and Clone builds a new instance from the two editable values.
 */
using System;


using System.Xml.Serialization;
using OBMENO_Dat;
using System.Windows.Forms;

namespace AllaTor
{
    public class CL_ShieldAttributes
    {
        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Created { get; set; }

        [XmlAccess(IsReadable = true, IsVisible = true)]
        public DateTime Changed { get; set; }


        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true)]
        public string Name { get; set; }

        [XmlAccess(IsReadable = true, IsWritable = true, IsVisible = true, IsXmlable = true)]
        public eAnbauTyp Typ { get; set; }

        public CL_ShieldAttributes()
        {
            this.Name = string.Empty;
            this.Typ = eAnbauTyp.None;
            this.Created = DateTime.Now;
        }

        /// <summary>
        /// The copy gets its own Created time from the constructor, and Changed stays at its
        /// default; neither timestamp is carried over from the source.
        /// </summary>
        public CL_ShieldAttributes Clone()
        {
            CL_ShieldAttributes Newattributes = new CL_ShieldAttributes();

            Newattributes.Name = this.Name;
            Newattributes.Typ = this.Typ;

            return Newattributes;
        }

    }
}
