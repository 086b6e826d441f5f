/*
 * Moves site data from the old directory named by the DgmDir app setting into the layout under
 * DataDir, and builds paths in that layout. convertToNewStructure walks every Baustelle and each
 * of its Entwürfe in Cl_Global and asks getFilePath for each destination. copyFileToNewStructure
 * copies each file, records its source in one of two lists, and hands back the reduced file name,
 * which is written into the global objects. Old folders are removed only once they are empty, and
 * copied sources are deleted only after all copies are done. checkOldStructure finally removes the
 * old root if nothing is left, and failures are logged and shown in an error dialog rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ObmenoMessageBoxen;
using obmeno.Util;
using System.Configuration;
using zendeNia.Global;

namespace zendeNia
{
  /// <summary>
  /// class for static methods that may be used in all programs
  /// </summary>
  public static class Cl_GalvoNixData
  {
    /// <summary>
    /// Returns whether the old directory still exists after the call. It returns false when the
    /// setting names no existing folder or when the empty folder was deleted. It returns true when
    /// the folder holds files or subfolders, or when the delete failed.
    /// </summary>
    public static bool checkOldStructure()
    {
      //get old structure directory
      string digidat = ConfigurationManager.AppSettings["DgmDir"];
      bool result = Directory.Exists(digidat);

      //delete if exist and empty
      if (result)
      {
        // Only the top level is checked, so the folder counts as empty only when it has neither
        // files nor subdirectories.
        if (Directory.GetFiles(digidat).Length == 0 && Directory.GetDirectories(digidat).Length == 0)
        {
          try
          {
            Directory.Delete(digidat, true);
            result = false;
          }
          catch (Exception ex)
          {
            // Joins the message of the exception and of each nested inner exception, one per line,
            // so the log and the dialog show the whole chain.
            string msg = ex.Message;
            Exception inner = ex.InnerException;
            while (inner != null)
            {
              msg += "\n" + inner.Message;
              inner = inner.InnerException;
            }
            Logger.writeToLogFile(msg);

            using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OK, msg, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
            {
              if (msgBox.ShowDialog() == System.Windows.Forms.DialogResult.OK) msgBox.Dispose();
            }
          }
        }
        else
        {
          // A non-empty old folder is left in place and only logged, and result stays true.
          string errMsg = "Verzeichnis digidat vorhanden, aber nicht leer";
          Logger.writeToLogFile(errMsg);
        }
      }

      return result;
    }

    /// <summary>
    /// copyFileToNewStructure catches its own exceptions. Any other exception ends the whole run at
    /// the catch below, which skips the remaining sites and the deletion pass.
    /// </summary>
    public static void convertToNewStructure()
    {
      // deleteOk collects source paths that were copied and may be deleted later; deleteNot
      // collects source paths that did not exist.
      List<string> deleteOk = new List<string>();
      List<string> deleteNot = new List<string>();
      string digidat = ConfigurationManager.AppSettings["DgmDir"];
      string newStructure = ConfigurationManager.AppSettings["DataDir"];

      try
      {
        foreach (string k in Cl_Global.All_Objekte_Baustelle.Baustellen.Keys)
        {
          Cl_Baustelle clBaustelle = Cl_Global.All_Objekte_Baustelle.Baustellen[k];
          // With fileType none and an empty gewerk name, getFilePath yields DataDir\Baustelle.
          // CreateDirectory does nothing if that folder already exists.
          string to = getFilePath(clBaustelle.Name, "", baustelleGewerkFileTypes.none);
          Directory.CreateDirectory(to);

          //copy entwurf related files
          if (clBaustelle.EntwurfsContainer.Entwuerfe.Count != 0)
          {
            for (int i = 0; i < clBaustelle.EntwurfsContainer.Entwuerfe.Count; i++)
            {
              Cl_Entwurf clEntwurf = clBaustelle.EntwurfsContainer.Entwuerfe[i];
              string to1 = getFilePath(clBaustelle.Name, clEntwurf.Name, baustelleGewerkFileTypes.none);
              Directory.CreateDirectory(to1);

              //copy dxf-file to new directory
              string dxf = String.IsNullOrEmpty(clEntwurf.FilenameDxf) ? "" : getFilePath(clBaustelle.Name, clEntwurf.Name, baustelleGewerkFileTypes.dxf);
              // An empty stored name gives "" and the copy is skipped. For a stored a.dxf,
              // getFilePath returns DataDir\B\E\a.dxf; if that file is absent, the copy reads
              // DgmDir\a.dxf, from the root rather than the site folder, and dxf comes back as
              // a.dxf. A rooted stored name such as C:\old\a.dxf is returned unchanged by
              // Path.Combine, so the copy reads from C:\old and dxf becomes a.dxf.
              copyFileToNewStructure(ref dxf, digidat, to1, ref deleteOk, ref deleteNot);
              // The stored name is replaced whenever the copy step reduced it, even if the source
              // was missing and nothing was copied; for example, C:\old\a.dxf becomes a.dxf, while
              // a plain a.dxf stays as it was.
              if (String.Compare(clEntwurf.FilenameDxf, dxf) != 0)
              {
                Cl_Global.All_Objekte_Baustelle.Baustellen[k].EntwurfsContainer.Entwuerfe[i].FilenameDxf = dxf;
              }

              //copy dgm1-file to new directory
              string dgm1 = String.IsNullOrEmpty(clEntwurf.FilenameIstDgm) ? "" : getFilePath(clBaustelle.Name, clEntwurf.Name, baustelleGewerkFileTypes.dgm1);
              // Same steps as for the dxf file, applied here to FilenameIstDgm and below to
              // FilenameSollDgm.
              copyFileToNewStructure(ref dgm1, digidat, to1, ref deleteOk, ref deleteNot);
              if (String.Compare(clEntwurf.FilenameIstDgm, dgm1) != 0)
              {
                Cl_Global.All_Objekte_Baustelle.Baustellen[k].EntwurfsContainer.Entwuerfe[i].FilenameIstDgm = dgm1;
              }

              //copy dgm2-file to new directory
              string dgm2 = String.IsNullOrEmpty(clEntwurf.FilenameSollDgm) ? "" : getFilePath(clBaustelle.Name, clEntwurf.Name, baustelleGewerkFileTypes.dgm2);
              copyFileToNewStructure(ref dgm2, digidat, to1, ref deleteOk, ref deleteNot);
              if (String.Compare(clEntwurf.FilenameSollDgm, dgm2) != 0)
              {
                Cl_Global.All_Objekte_Baustelle.Baustellen[k].EntwurfsContainer.Entwuerfe[i].FilenameSollDgm = dgm2;
              }

              //copy maydayLaydown-file
              string fromPath = Path.Combine(Path.Combine(digidat, clBaustelle.Name), clEntwurf.Name);
              // pointsAndLines.xml is read from the old site\Entwurf folder and copied only when
              // the new file is missing, so an existing new file is never overwritten. The source
              // is not added to deleteOk and stays in the old folder.
              string interimfile = Path.Combine(fromPath, "pointsAndLines.xml");
              string tofile = getFilePath(clBaustelle.Name, clEntwurf.Name, baustelleGewerkFileTypes.pointsAndLines);
              if (File.Exists(interimfile) && !File.Exists(tofile))
              {
                File.Copy(interimfile, tofile, true);
              }

              //copy loc-file
              string fromPath1 = Path.Combine(digidat, clBaustelle.Name);
              // locTestout.xml is copied to the site's FilenameLoc. This sits inside the Entwurf
              // loop, so it runs only for sites with at least one Entwurf, and after the first
              // copy the existence check makes each later pass do nothing.
              string interimfile1 = Path.Combine(fromPath1, "locTestout.xml");
              string tofile1 = getFilePath(clBaustelle.Name, "", baustelleGewerkFileTypes.loc);
              if (File.Exists(interimfile1) && !File.Exists(tofile1))
              {
                File.Copy(interimfile1, tofile1, true);
              }

              //delete old entwurf-directory if empty
              if (Directory.Exists(fromPath))
              {
                // Old folders are checked before the deletion pass below, so files still in them
                // count as content. Only an emptied folder is deleted, without recursion; anything
                // else is logged.
                if (Directory.GetFiles(fromPath).Length == 0 && Directory.GetDirectories(fromPath).Length == 0)
                {
                  Directory.Delete(fromPath, false);
                }
                else
                {
                  string errMsg = "Verzeichniss " + fromPath + " nicht leer";
                  Logger.writeToLogFile(errMsg);
                }
              }
            }
          }

          //delete old baustelle-directory if empty
          string fromPath2 = Path.Combine(digidat, clBaustelle.Name);
          // The site folder follows the same rule: it is deleted only when empty, after its
          // Entwurf folders were handled.
          if (Directory.Exists(fromPath2))
          {
            if (Directory.GetFiles(fromPath2).Length == 0 && Directory.GetDirectories(fromPath2).Length == 0)
            {
              Directory.Delete(fromPath2, false);
            }
            else
            {
              string errMsg = "Verzeichniss " + fromPath2 + " nicht leer";
              Logger.writeToLogFile(errMsg);
            }
          }
        }

        //garbage collection. don¨t delete any files used by different obmeno-pilot-Data
        foreach (string df in deleteOk)
        {
          // A source copied for several Entwürfe appears more than once in deleteOk, and the
          // File.Exists check turns each repeated delete into a no-op. Entries also listed in
          // deleteNot are kept.
          if (!deleteNot.Contains(df))
          {
            string filepath = df;
            // Entries without a backslash are treated as names relative to DgmDir.
            if (!df.Contains("\\"))
            {
              filepath = Path.Combine(digidat, df);
            }
            if (File.Exists(filepath))
            {
              File.Delete(filepath);
            }
          }
        }

        // Removes the old root when this run left it empty; the return value is not used here.
        checkOldStructure();
      }
      catch (Exception ex)
      {
        string msg = ex.Message;
        Exception inner = ex.InnerException;
        while (inner != null)
        {
          msg += "\n" + inner.Message;
          inner = inner.InnerException;
        }
        Logger.writeToLogFile(msg);

        using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OK, msg, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
        {
          if (msgBox.ShowDialog() == System.Windows.Forms.DialogResult.OK) msgBox.Dispose();
        }
      }
    }

    /// <summary>
    /// Copies csFileName from csFromDirectory into csToDirectory, overwriting any existing target,
    /// and returns true only when the source existed and was copied. An empty name does nothing and
    /// returns false. Because csFileName is ref, the caller gets back the bare file name; on a
    /// caught exception the error is logged and shown and false is returned.
    /// </summary>
    public static bool copyFileToNewStructure(ref string csFileName, string csFromDirectory, string csToDirectory, ref List<string> csDeleteOk, ref List<string> csDeleteNot)
    {
      bool state = false;
      if (csFileName.Length != 0)
      {
        try
        {
          // A name containing a backslash is treated as a path. If that file exists, its own
          // folder becomes the source; otherwise csFromDirectory is kept. Either way only the
          // file-name part is used from here on.
          if (csFileName.Contains("\\"))
          {
            if (File.Exists(csFileName))
            {
              // Take the folder of the full file path; Combine below then appends the name.
              csFromDirectory = Path.GetDirectoryName(Path.GetFullPath(csFileName));
            }
            csFileName = Path.GetFileName(csFileName);
          }

          string csFrom = Path.Combine(csFromDirectory, csFileName);
          string csTo = Path.Combine(csToDirectory, csFileName);

          if (File.Exists(csFrom))
          {
            File.Copy(csFrom, csTo, true);
            state = true;
            // The copied source is listed for later deletion; a missing source goes to csDeleteNot
            // instead.
            csDeleteOk.Add(csFrom);
          }
          else csDeleteNot.Add(csFrom);
        }
        catch (Exception ex)
        {
          string msg = ex.Message;
          Exception inner = ex.InnerException;
          while (inner != null)
          {
            msg += "\n" + inner.Message;
            inner = inner.InnerException;
          }
          Logger.writeToLogFile(msg);

          using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OK, msg, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
          {
            if (msgBox.ShowDialog() == System.Windows.Forms.DialogResult.OK) msgBox.Dispose();
          }
        }
      }

      return state;
    }

    /// <summary>
    /// Returns fileName with every character from Path.GetInvalidFileNameChars, plus the space,
    /// replaced by '_'; for example, "a b:c" becomes "a_b_c" on Windows. Null or empty input is
    /// returned unchanged.
    /// </summary>
    public static string deleteInvalidChars(string fileName)
    {
      string badName = fileName;
      if (!String.IsNullOrEmpty(fileName))
      {
        char[] chars1 = Path.GetInvalidFileNameChars();
        // The invalid set is copied into an array one element longer, so the space can be appended
        // as its last element.
        char[] chars2 = new char[chars1.Count() + 1];
        System.Array.Copy(chars1, 0, chars2, 0, chars1.Count());
        chars2[chars1.Count()] = ' ';
        foreach (char ch in badName.ToCharArray())
        {
          if (chars2.Contains(ch))
          {
            // Replace swaps every occurrence at once, so when the loop meets the same character
            // again later there is nothing left to replace.
            fileName = fileName.Replace(ch, '_');
          }
        }
      }
      return fileName;
    }

    /// <summary>
    /// Builds paths in the new layout under the configured data directory.
    /// </summary>
    public static string getFilePath(string baustelleName, string gewerkName, baustelleGewerkFileTypes fileType)
    {
      string dataDir = ConfigurationManager.AppSettings["DataDir"];

      if (String.IsNullOrEmpty(baustelleName)) return dataDir;

      //jetzt geht es richtig los
      dataDir = Path.Combine(dataDir, baustelleName);

      if (fileType == baustelleGewerkFileTypes.none)
      {
        if (String.IsNullOrEmpty(gewerkName)) return dataDir;
        return Path.Combine(dataDir, gewerkName);
      }

      //baustelleGewerkFileTypes ist ungleich none
      Cl_Baustelle clBaust = Cl_Global.All_Objekte_Baustelle.Baustellen[baustelleName];
      switch (fileType)
      {
          case baustelleGewerkFileTypes.festpunkte:
            return Path.Combine(dataDir, "festpunkte.xml");
          case baustelleGewerkFileTypes.festpunkte_koo:
            return Path.Combine(dataDir, clBaust.FilenamePoints);
          case baustelleGewerkFileTypes.loc:
            return Path.Combine(dataDir, clBaust.FilenameLoc);
      }

      dataDir = Path.Combine(dataDir, gewerkName);

      // The Entwurf is looked up by name within the site, so gewerkName has to match an Entwurf's
      // Name for the file-name cases below.
      Cl_Entwurf clEntw = Cl_Global.All_Objekte_Baustelle.Baustellen[baustelleName].EntwurfsContainer.Entwuerfe.Find(o => o.Name == gewerkName);
      switch (fileType)
      {
          case baustelleGewerkFileTypes.absteckpunkte_koo:
            return Path.Combine(dataDir, clEntw.FilenameAbsteckpunkte);
          case baustelleGewerkFileTypes.dxf:
            return Path.Combine(dataDir, clEntw.FilenameDxf);
          case baustelleGewerkFileTypes.dgm1:
            return Path.Combine(dataDir, clEntw.FilenameIstDgm);
          case baustelleGewerkFileTypes.dgm2:
            return Path.Combine(dataDir, clEntw.FilenameSollDgm);
          case baustelleGewerkFileTypes.absteckpunkte:
            return Path.Combine(dataDir, "absteckpunkte.xml");
          case baustelleGewerkFileTypes.pointsAndLines:
            return Path.Combine(dataDir, "pointsAndLines.xml");
          default: return dataDir;
      }
    }
  }//end of class
}//end of namespace
