/*
 * Decodes angle readings from raw CAN bus data. Init turns the received bytes into uppercase hex
 * text and runs one combined pattern over it, collecting three kinds of frame: standard sensor,
 * swivel boom and tilt plate. Each call to Exhausted then takes the next match, works out a device
 * address and an angle, and reports whether the match set is used up. The helpers convert hex text
 * back to bytes and read those bytes as ASCII hex digits. Init must be called before Exhausted,
 * because the two share the match enumerator and the remaining-match counter.
 */
using System;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Text;
using System.Globalization;
using obmeno.Util;
using zendeNia.Global;

namespace zendeNia.Sensor {

	public class Canbus : ICanbus {

		#region field
		private const int VEMCONLONGLEN = 27;

		private System.Text.RegularExpressions.MatchCollection matches;
		private eCanbusFormat canbusFormat = eCanbusFormat.None;
		
		private Regex rStdHex = new Regex(@"(65304346464535(?<adr>.{4})..(?<ang>.{8}).{22})", RegexOptions.None);
		private Regex rSchwHex = new Regex(@"(74313831..(?<angSchw>.{8}))", RegexOptions.None);
		private Regex rTiltHex = new Regex(@"(6530303030303930(?<addrTag>.{2}).{2}(?<angTilt>[^\r]{8}))");
		/// <summary>
		/// Combines the three patterns above into one alternation. Each match fills only the named
		/// groups of its own branch: adr (4 hex chars, so 2 bytes) and ang (8 hex chars, so 4
		/// bytes), or angSchw, or addrTag and angTilt.
		/// </summary>
		private Regex rAll = new Regex(@"((65304346464535(?<adr>.{4})..(?<ang>.{8}).{22})|(74313831..(?<angSchw>.{8}))|(6530303030303930(?<addrTag>.{2}).{2}(?<angTilt>[^\r]{8})))", RegexOptions.None);

		private System.Collections.IEnumerator Menumerator;
		private System.Text.RegularExpressions.Match curMatch;

		private ASCIIEncoding enc = new ASCIIEncoding();
		private System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

		private static readonly string CANBUS_ID = "e0CFFE5";
		private static readonly string CANBUS_ID_HEX = "65304346464535";
		private static readonly string CANBUS_MTSID = "e0000090";
		private static readonly string CANBUS_COPILOT_ID = "e18FF";
		private static readonly string CANBUS_ID_SHORT = "t12";
		private static readonly string CANBUS_ID_SCHWENKAUSLEGER = "t181";
		private static readonly byte CANBUS_OBMENO_TrRotator_Id = 0x31;
		private static readonly byte CANBUS_OBMENO_TrSchwenk_Id = 0x32;
		private static readonly string CANBUS_TO_OPERATIONAL_MODE = @"t00020100";
		#endregion

		#region properties

		public int NrOfMatches { get { return nrOfMatches; } }

		public byte[] Leftover { get; set; }

		#endregion

		#region private methods

		#region ctor
		public Canbus() {
		}
		#endregion

		/// <summary>
		/// BitConverter gives dash-separated uppercase pairs, so the patterns run on hex text
		/// rather than raw bytes. Each call replaces the match set and resets both counters.
		/// </summary>
		public void Init(byte[] data, int dataLen) {
			string dataStr = ByteArrayToString(data);
			matches = rAll.Matches(dataStr);
			nrOfMatches = matches.Count;
			nrOfMatchesLeft = nrOfMatches;
			Menumerator = matches.GetEnumerator();
		}

		private int nrOfMatches = 0;
		private int nrOfMatchesLeft = 0;

		/// <summary>
		/// Returns false while more matches may follow and true once the set is used up. When skip
		/// is true, address and angle carry no reading.
		/// </summary>
		public bool Exhausted(out int address, out double angle, out bool skip) {
			string angHexStr = string.Empty;
			string angSchwenkHexStr = string.Empty;
			string angTiltHexStr = string.Empty;
			string addrTagStr = string.Empty;
			string addrHexStr = string.Empty;
			address = 0;
			angle = 0.0;
			skip = false;

		  try {
				// The result of MoveNext is ignored. Past the last match, reading Current throws,
				// and control moves to the catch block below.
				Menumerator.MoveNext();
				nrOfMatchesLeft--;
				curMatch = (Match)Menumerator.Current;

				string val = curMatch.Value;				

				#region gruppen `lesen
				try {
					addrHexStr = curMatch.Result("${adr}");
					angHexStr = curMatch.Result("${ang}");
				} catch {
					//nix zu tun ist einer der beiden rAll.. nicht
				}

				try {
					angSchwenkHexStr = curMatch.Result("${angSchw}");
				} catch {
					//nix zu tun
				}

				try {
					angTiltHexStr = curMatch.Result("${angTilt}");
					addrTagStr = curMatch.Result("${addrTag}");
				} catch {
					//nix zu tun
				}
				#endregion
				
				// The branch follows which groups captured text: neither angSchw nor angTilt means
				// a standard frame, angSchw alone means a swivel frame, and otherwise it is a tilt
				// frame.
				if (angSchwenkHexStr.Equals(string.Empty) && angTiltHexStr.Equals(string.Empty)) {
					address = IntAddress(addrHexStr);
	        angle = DoubleAngle(angHexStr);
				} else if (angTiltHexStr.Equals(string.Empty)) {
					#region schwenkausleger
					address = (int)OBMENO_Message.CL_OBMENO_MessageHandler.DefineObjecttype.Schwenkausleger;
					if (Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ToggleHighLow) == "false") {
						angle = DoubleAngleNoReverse(angSchwenkHexStr);
					} else {
						angle = DoubleAngle(angSchwenkHexStr);
					}
					// Scales a 16-bit raw value to degrees. With ToggleHighLow "false" and raw
					// digits FFFF, 65535/100 = 655.35 becomes 655.35/65535*359.99*100 = 359.99.
					angle = angle / 65535 * 359.99 * 100;
					#endregion
				} else {
					// A tag other than "31" or "32" leaves the address at 0.
					if (addrTagStr.Equals("31")) address = (int)OBMENO_Message.CL_OBMENO_MessageHandler.DefineObjecttype.Tiltplate;
					else if (addrTagStr.Equals("32")) address = (int)OBMENO_Message.CL_OBMENO_MessageHandler.DefineObjecttype.Tiltplate2;
					angle = DoubleAngle(angTiltHexStr);
				}

				// Any address outside 0..20, including the -130 that a failed hex parse gives,
				// resets both outputs to 0.
				if (address < 0 || address > 20) {
					address = 0; angle = 0.0;
				}
				if (Cl_Global.LoggingEnabled) Logger.writeToLogFile("\r\naddr: " + address.ToString() + "\r\nangle: " + angle.ToString());

			} catch(Exception ex) {
				// With 2 matches, calls one and two return false. On call three, Current throws,
				// the counter drops to -1, and the call returns true with skip set. A parse
				// failure on an earlier match returns false with skip set, so the caller can move
				// on.
				if (nrOfMatchesLeft > 0) {
					skip = true;
					return false;
				} else {
					skip = true;
					return true;
				}
				
			}
			return false;
		}

		#region helpers
		/// <summary>
		/// Four hex chars give two ASCII characters, which are read as hex, and then 130 is
		/// subtracted. For example, "3833" gives "83", which is 131, so the address is 1.
		/// </summary>
		private int IntAddress(string hexAddr) {
			byte[] byteArr = StringToByteArray(hexAddr);
			string str = Encoding.ASCII.GetString(byteArr);
			int result = Convert.ToInt32(ParseHexString(str)) - 130;
			return result;
		}

		/// <summary>
		/// höchstniederwertiges Byte mit dem niedrigstwertigen vertauschen, in Zahl umrechnen
		/// </summary>
		private double DoubleAngle(string hexAngle) {
			// Only the first four ASCII characters are used, with their two pairs swapped. For
			// example, "33343132" gives "3412", then "1234", then 0x1234 = 4660, so the angle is
			// 46.60.
			byte[] byteArr = StringToByteArray(hexAngle);
			string str = Encoding.ASCII.GetString(byteArr);
			string strRe = string.Empty;
			strRe += str.Substring(2, 2);
			strRe += str.Substring(0, 2);
			UInt32 result;	
			result = UInt32.Parse(strRe, NumberStyles.AllowHexSpecifier, cultInfo);

			return result / 100.0;
		}

		/// <summary>
		/// ohne Vertauschen der Bytes in Zahl umrechnen
		/// </summary>
		private double DoubleAngleNoReverse(string hexAngle) {
			// Reads every ASCII character as hex in its given order, so "31323334" gives 0x1234
			// and the angle is 46.60.
			byte[] byteArr = StringToByteArray(hexAngle);
			string str = Encoding.ASCII.GetString(byteArr);
			uint result;
			result = uint.Parse(str, NumberStyles.AllowHexSpecifier, cultInfo);
			return result / 100.0;
		}

		private static string ByteArrayToString(byte[] ba) {
			return BitConverter.ToString(ba).Replace("-","");
		}
		/// <summary>
		/// An odd-length input throws at the last Substring call.
		/// </summary>
		private static byte[] StringToByteArray(string hex) {
			int NumberChars = hex.Length;
			byte[] bytes = new byte[NumberChars / 2];
			for (int i = 0; i < NumberChars; i += 2)
				bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
			return bytes;
		}
		/// <summary>
		/// Any "x" is removed first, and a failed parse returns 0.
		/// </summary>
		private static long ParseHexString(String hexNumber) {
			hexNumber = hexNumber.Replace("x", string.Empty);
			long result = 0;
			long.TryParse(hexNumber, NumberStyles.HexNumber, null, out result);
			return result;
		}

		#endregion

		#endregion

	}
}
