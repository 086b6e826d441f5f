/*
 * Keeps one shared satellites-in-view list for all constellations, built from parsed GSV messages.
 * Message number 1 of a constellation removes that constellation's earlier entries, and every
 * message then appends its satellites and raises NrSatInView by their number. ClearAll replaces
 * the whole list.
 */
using System.Collections.Generic;
using obmeno;

namespace zendeNia.GNSS
{
    public static class GSVall
    {
        public static GSV_DataFull fullGsv = new GSV_DataFull
        {
            NrSatInView = 0,
            SatList = new List<SatInfo>()
        };

        public static void ClearAll()
        {
            fullGsv = new GSV_DataFull
            {
                NrSatInView = 0,
                SatList = new List<SatInfo>()
            };
        }


        public static void Clear(eSatelliteTyp typ)
        {
            int count = fullGsv.SatList.RemoveAll(o => o.SatelliteType == typ);
            // Subtracting exactly the removed entries keeps NrSatInView in step with the list
            // length.
            fullGsv.NrSatInView -= count;
        }
        /// <summary>
        ///  Adds a list to the existing list
        /// </summary>
        /// <param name="newData">List to add</param>
        public static void AddList(eSatelliteTyp typ, GPGSV_Data newData)
        {
            if (newData.MessageNumber == 1) //first packet
            {
                Clear(typ);                
            }
            fullGsv.SatList.AddRange(newData.SatList);
            fullGsv.NrSatInView += (newData.SatList).Count;
        }
    }
}
