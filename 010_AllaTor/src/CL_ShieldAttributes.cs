/*
 * Carries a blade's name with creation and change times; Clone copies only the name, so the copy's
 * Created is its own construction time.
 */
using System;

namespace AllaTor
{
    public class CL_ShieldAttributes
    {
        #region Properties

        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }


        public string Name { get; set; }


        #endregion

        public CL_ShieldAttributes()
        {
            Name = string.Empty;
            Created = DateTime.Now;
        }

        public CL_ShieldAttributes Clone()
        {
            CL_ShieldAttributes clTemp = new CL_ShieldAttributes();
            clTemp.Name = Name;


            return clTemp;
        }

    }

}
