/*
 * Holds regular expressions whose named groups pick the fields of $GPGGA, $GPGST and $GPHDT
 * sentences up to the checksum after '*', plus state for walking a match collection; NrOfMatches
 * exposes the match count.
 */
using System.Collections.Generic;

using System.Text;

using System.Text.RegularExpressions;
using System.Globalization;


namespace CyneLia
{
	public class NMEA_New
    {
        /// <summary>
        /// The unnamed [^,]* parts skip the hemisphere, HDOP and unit fields. The checksum group
        /// takes only uppercase hex and may be empty, so "*6c" still matches with an empty chs.
        /// </summary>
        Regex rGGA = new Regex(@"\$GPGGA,(?<utcGga>[^,]*),(?<lat>[^,]*),[^,]*,(?<lon>[^,]*),[^,]*,(?<posType>[^,]*),(?<satCount>[^,]*),[^,]*,(?<alt>[^,]*),[^,]*,(?<geoSep>[^,]*),[^,]*,(?<corrAge>[^,]*),(?<bsid>[^\*]*)\*(?<chs>[0-9A-F]*)",
                                    RegexOptions.None);
        Regex rGST = new Regex(@"\$GPGST,(?<utcGst>[^,]*),(?<rms>[^,]*),(?<majAxis>[^,]*),(?<minAxis>[^,]*),(?<orient>[^,]*),(?<sDevLat>[^,]*),(?<sDevLon>[^,]*),(?<sDevAlt>[^\*]*)\*(?<chs>[0-9A-F]*)");
        Regex rHDT = new Regex(@"\$GPHDT,(?<heading>[^,]*),(?<sth>[^\*]*)\*(?<chs>[0-9A-F]*)");
		// $PSSN,HRP,261237.5,E,181869.1,N,003264.1,1.88,2.76,1.35,0.194,1.411,-1.053,0.144,1.37,31,A*2C
        Regex rHRP = new Regex(@"");

        System.Text.RegularExpressions.MatchCollection matches;
        System.Collections.IEnumerator Menumerator;
        Match curMatch;
        int nrOfMatches = 0;
        int nrOfMatchesLeft = 0;

       System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
       System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

       public int NrOfMatches
       {
			get{ return nrOfMatches;}
		}

 
        
    }//end class
}//end nameSpace
