/*
 * Carries a bucket's name, kind, feature and type detail with creation and change times. The
 * constructor sets empty or None defaults. Clone copies the four descriptive values, while Created
 * becomes the clone's own construction time and Changed is not carried over.
 */
using System;

namespace AllaTor
{
    public class CL_LoeffelAttributes
    {
        #region Properties

        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }


        public string Name { get; set; }

        public eAnbauTyp Typ { get; set; }

        public eLöffelMerkmal Merkmal { get; set; }

        public string TypDetail { get; set; }
        #endregion

        public CL_LoeffelAttributes()
        {
            Name = string.Empty;
            Typ = eAnbauTyp.None;
            TypDetail = string.Empty;
            Merkmal = eLöffelMerkmal.keins;
            Created = DateTime.Now;
        }

        public CL_LoeffelAttributes Clone()
        {
            CL_LoeffelAttributes clTemp = new CL_LoeffelAttributes();
            clTemp.Name = Name;
            clTemp.Typ = Typ;
            clTemp.TypDetail = TypDetail;
            clTemp.Merkmal = Merkmal;


            return clTemp;
        }

    }

}
