/*
 * Reads a text file of whitespace-separated records into a list of sTiltAbmessungen, and keeps
 * every raw line in the field all, each line followed by '&'. Cryptify maps each character of all
 * through the tables ens and des, which are paired by index. It adds 96 and writes one byte per
 * character to the input path plus ".bin". Decryptify reverses the byte mapping, turns '&' back
 * into line breaks and writes the text to a fixed path. ProcessData must run before Cryptify on
 * the same instance, because it sets both dataPath and all.
 */
using System.IO;
using System.Windows.Forms;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Crypt
{
	public class TiltRotator
	{
		/// <summary>
		/// Holds the bytes from the last Cryptify call; Decryptify uses a local array of the same
		/// name instead.
		/// </summary>
		private byte[] allBin;

		private static System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// Grows on every ProcessData call, so a second call on one instance returns the records of
		/// both files.
		/// </summary>
		private List<sTiltAbmessungen> tList = new List<sTiltAbmessungen>();
		/// <summary>
		/// A character is encoded by finding its index in ens and taking the character at that
		/// index in des; Decryptify does the lookup the other way round.
		/// </summary>
		public string ens = "abcdefghijklmnopqrstuvwxyzABCDEFG HIJKLMNOPQRSTUVWXYZ0123456789.-/_&";
		public string des = "795quyaejor0tv3AbRV1chMfXKkp8BgW-LzQ4C/G2w.lY6PZdimnsx DEFHIJNOSTU_&";
		/// <summary>
		/// Raw text built up by ProcessData and Decryptify; it is never cleared, so later calls
		/// append to earlier content.
		/// </summary>
		private string all = string.Empty;
		private string dataPath = string.Empty;
		private string binPath = string.Empty;
			
		public TiltRotator ()
		{
		}
		
		public List<sTiltAbmessungen> ProcessData(string path)
		{
			dataPath = path;
			StreamReader reader = new StreamReader(path);
			string zeile;
			string noID = string.Empty;
			// The patterns are unanchored, so each can match inside a longer line. A seven-field
			// line also satisfies the six-field pattern, so the tilt pattern is tested first. The
			// five-field pattern is taken only when the six-field one fails. Numeric groups allow
			// only digits, '.' and '-', and are parsed with the invariant culture, so "1.5" gives
			// 1.5 and "1,5" does not match.
			Regex regexRot = new Regex(@"(?<i>[\S]+)\s(?<o>[\S]+)\s(?<k1>[-\.0-9]+)\s(?<k2>[-\.0-9]+)\s(?<k3>[-\.0-9]+)\s(?<k4>[-\.0-9]+)");
			Regex noID_Rot = new Regex(@"(?<o>[\S]+)\s(?<k1>[-\.0-9]+)\s(?<k2>[-\.0-9]+)\s(?<k3>[-\.0-9]+)\s(?<k4>[-\.0-9]+)");
			Regex regexTilt = new Regex(@"(?<i>[\S]+)\s(?<o>[\S]+)\s(?<k1>[-\.0-9]+)\s(?<k2>[-\.0-9]+)\s(?<k3>[-\.0-9]+)\s(?<k4>[-\.0-9]+)\s(?<alpha>[-\.0-9]+)");
			
			while ((zeile=reader.ReadLine()) != null)
			{
				// Every line, matched or not, is kept for Cryptify; the '&' marks the line end.
				all += zeile;
				all += "&";
				Match mtchRot = regexRot.Match(zeile);
				Match noIDMtchRot = noID_Rot.Match(zeile);           
				Match mtchTilt = regexTilt.Match(zeile);
				if (mtchTilt.Success)
				{
					sTiltAbmessungen stTilt = new sTiltAbmessungen();

					stTilt.Id = mtchTilt.Result("${i}");
					stTilt.ChangeUnit = mtchTilt.Result("${o}");

					stTilt.K1 = Double.Parse(mtchTilt.Result("${k1}"), @cultInfo);
					stTilt.K2 = Double.Parse(mtchTilt.Result("${k2}"), @cultInfo);
					stTilt.K3 = Double.Parse(mtchTilt.Result("${k3}"), @cultInfo);
					stTilt.K4 = Double.Parse(mtchTilt.Result("${k4}"), @cultInfo);
					stTilt.alpha = Double.Parse(mtchTilt.Result("${alpha}"), @cultInfo);
					stTilt.d = 0.00;
					stTilt.a = 0.00;
					stTilt.b = 0.00;
					stTilt.c = 0.00;
					tList.Add(stTilt);
				}
				else if (noIDMtchRot.Success && !mtchRot.Success)
				{
					sTiltAbmessungen stTilt = new sTiltAbmessungen();        
					// noID is always empty here, so five-field records get an empty Id.
					stTilt.Id = noID;
					stTilt.ChangeUnit = noIDMtchRot.Result("${o}");
					
					stTilt.K1 = Double.Parse(noIDMtchRot.Result("${k1}"), @cultInfo);
					stTilt.K2 = Double.Parse(noIDMtchRot.Result("${k2}"), @cultInfo);
					stTilt.K3 = Double.Parse(noIDMtchRot.Result("${k3}"), @cultInfo);
					stTilt.K4 = Double.Parse(noIDMtchRot.Result("${k4}"), @cultInfo);
					stTilt.d = 0.00;
					stTilt.a = 0.00;
					stTilt.b = 0.00;
					stTilt.c = 0.00;
					tList.Add(stTilt);
				}
				else if (mtchRot.Success)
				{
					sTiltAbmessungen stTilt = new sTiltAbmessungen();

					stTilt.Id = mtchRot.Result("${i}");
					stTilt.ChangeUnit = mtchRot.Result("${o}");
					
					stTilt.K1 = Double.Parse(mtchRot.Result("${k1}"), @cultInfo);
					stTilt.K2 = Double.Parse(mtchRot.Result("${k2}"), @cultInfo);
					stTilt.K3 = Double.Parse(mtchRot.Result("${k3}"), @cultInfo);
					stTilt.K4 = Double.Parse(mtchRot.Result("${k4}"), @cultInfo);
					stTilt.d = 0.00;
					stTilt.a = 0.00;
					stTilt.b = 0.00;
					stTilt.c = 0.00;
					

					tList.Add(stTilt);
				}
			}
			reader.Close();

			return tList;
		}
		
        public void Cryptify()
        {
            binPath=dataPath+".bin";
			
			BinaryWriter Writer;
			try
			{
				Writer = new BinaryWriter(new FileStream(binPath, FileMode.Create));
			}
			catch(Exception E)
			{
				obmeno.Util.Logger.writeToLogFile("Error Creating binary file; Exception: "+E.Message);
				return;
			}
			
			// ens holds a space but no tab, so tabs become spaces before lookup.
			all = all.Replace('\t',' ');
			allBin = new byte[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				// A character missing from ens gives -1, and indexing des with it throws
				// IndexOutOfRangeException.
				int position = ens.IndexOf(all[i]);
				// The character code plus 96 is cut to a byte, so large codes wrap: code 48 gives
				// 144, and code 200 would give 40.
				allBin[i] = (byte)(des[position] + Convert.ToByte(96));
				Writer.Write(allBin[i]);
			}
			
			Writer.Close();
			obmeno.Util.Logger.writeToLogFile("Created: "+binPath);
        }
		
        public void Decryptify(string path)
        {
            // The path argument is only read; the decoded text always goes to this fixed location.
            dataPath = "C:\\obmeno-pilot-data\\OBMENO-Navi\\TrList";
			
			BinaryReader Reader;
			try
			{
				Reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
			}
			catch(Exception E)
			{
				obmeno.Util.Logger.writeToLogFile("Error opening binary file; Exception: "+E.Message);
				return;
			}
			
			long allBinSize = Reader.BaseStream.Length;
			byte[] allBin = Reader.ReadBytes((int) allBinSize);
			
			for (int i = 0; i< allBinSize; i++)
			{
				// Subtracting 96 and casting to byte undoes the wrap from Cryptify, so 144 gives
				// code 48 again.
				char currentChar = Convert.ToChar((byte)(allBin[i] - Convert.ToByte(96)));
				int position = des.IndexOf(currentChar);
				all += ens[position];
			}
			
			Reader.Close();
			
			// ens contains '&', so an '&' that was in the original data also becomes a line break
			// here.
			all = all.Replace('&','\n');
			
			try
			{
				File.WriteAllText(dataPath, all);
			}
			catch(Exception E)
			{
				obmeno.Util.Logger.writeToLogFile("Error writing file; Exception: "+E.Message);
			}
        }
	}
}
