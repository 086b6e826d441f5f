/*
 * Holds only creation and change times; Clone returns a new instance that carries neither of them.
 */
using System;
using talreLia;
using aldenor.GEO;

namespace AllaTor
{
    public class CL_ShieldDimensions
    {
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }

        public CL_ShieldDimensions Clone()
        {
            CL_ShieldDimensions clTemp = new CL_ShieldDimensions();

            return clTemp;
        }

    }

}
