/*
 * Commits or discards the edit panel for a Baustelle (construction site) or an Entwurf (design,
 * held as a CL_Gewerk). Save_BaustelleEntwurf and Cancel_BaustelleEntwurf are attached to the
 * panel's PerformNextDelegate and PerformNextDelegateCancel, and each detaches both before acting.
 * m_editMode chooses the path. In Details mode, each file in the entity's temporary folder is
 * committed or rolled back, the text box values are copied to the selected entity, and each file
 * slot is updated or deleted in the configuration. In any other mode, Save renames the temporary
 * folder to the entered name, and Cancel deletes that folder. Both paths end by resetting the
 * panel and showing LISTBOX_Edit again.
 */
namespace garviLor
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;
  using jaltaVan;
  using zendeNia.Global;
  using GalvoNix;
  using zendeNia.FileFormatConversions;

  public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
  {
    /// <summary>
    /// Saves the panel's contents. In Details mode it updates the selected existing Baustelle or
    /// Gewerk. Otherwise it turns the temporary folder of a new entry into a named one.
    /// </summary>
    private void Save_BaustelleEntwurf()
    {
      // Both handlers are detached first, so this save runs only once per opening of the panel.
      this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate -= this.Save_BaustelleEntwurf;
      this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel -= this.Cancel_BaustelleEntwurf;

      LISTBOX_Edit.Unwire();

      // Details mode edits an existing entry. The else branch creates a new one.
      if (m_editMode == editMode.Details) // save a functionality new entry
      {
        if (this.m_ActiveButton == BUT_Baustelle)
        {
          // With no selected Baustelle nothing is written, but the panel is still reset below.
          if (null == baustelleNewSelected)
          { }
          else
          {
            // Each file in the temporary Baustelle folder goes through AddDelFile_Baustelle_OK
            // before the configuration is touched. This way the folder holds the committed set of
            // files when the paths are compared below.
            foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle).Path))
            {
              AddDelFile_Baustelle_OK(s_Filenames);
            }

            // The entity is written permanently only when the selected Baustelle is the one held
            // in baustelleNew, matched by name. For example, if baustelleNew is "Nord" and "Nord"
            // is selected, the mode is permanently; if "Süd" is selected, it stays temporarily.
            GalvoNix_Data_Navi.eModus e_Modus = GalvoNix_Data_Navi.eModus.temporarily;
            if (this.baustelleNewSelected.Name == this.baustelleNew.Name)
              e_Modus = GalvoNix_Data_Navi.eModus.permanently;
            // The text boxes hold file names, not full paths. They are copied first so that
            // SetEntityObject and the checks below see the edited values.
            this.baustelleNewSelected.Lokalisierung = this.cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.Text;
            this.baustelleNewSelected.Festpunkte = this.cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.Text;
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text, string.Empty, string.Empty, string.Empty, e_Modus);

            // s_source is the Festpunkte file the entity currently points to. s_target is the file
            // picked in the panel, or empty if none was picked.
            string s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.eFileContentType.FestpunkteKoo, e_Modus);
            string s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.FestpunkteKoo];
            // Only the file names without extensions are compared here. For example, ".../p1.csv"
            // against "C:/import/p1.csv" counts as unchanged and is not updated.
            if (!string.IsNullOrEmpty(s_target) && System.IO.Path.GetFileNameWithoutExtension(s_source) != System.IO.Path.GetFileNameWithoutExtension(s_target))
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.eFileContentType.FestpunkteKoo, "neue Festpunktdatei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.FestpunkteKoo],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.FestpunkteKoo], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.Text == string.Empty && !string.IsNullOrEmpty(s_source) && baustelleNewSelected.Path != s_source)
            {
              // Festpunkte wurden entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.FestpunkteKoo, "Datei gelöscht: " + s_source);
              // The cleared field is kept in step with the deleted file, so the import block below
              // skips this Baustelle.
              baustelleNewSelected.Festpunkte = string.Empty;
            }

            // For Lokalisierung the full paths are compared. Any different location of the picked
            // file therefore triggers an update.
            s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.eFileContentType.Lokalisierung, e_Modus);
            s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.Lokalisierung];
            if (!string.IsNullOrEmpty(s_target) && s_source != s_target)
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.eFileContentType.Lokalisierung, "neue Lokalisierungsdatei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.Lokalisierung],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.Lokalisierung], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.Text == string.Empty && !string.IsNullOrEmpty(s_source) && baustelleNewSelected.Path != s_source)
            {
              // LocTabu wurde entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.Lokalisierung, "Datei gelöscht: " + s_source);
              // As with Festpunkte, the field is cleared only after its file has been deleted from
              // the configuration.
              baustelleNewSelected.Lokalisierung = string.Empty;
            }

            // A non-empty Festpunkte name is resolved inside the Baustelle folder.
            if (baustelleNewSelected.Festpunkte != string.Empty)
            {
              // For example, Path "…/Baustelle/Nord" and Festpunkte "fp.csv" give
              // "…/Baustelle/Nord/fp.csv".
              string fullPath = Path.Combine(baustelleNewSelected.Path, baustelleNewSelected.Festpunkte);

              // The file is copied from the panel's source only if it is missing. File.Copy does
              // not overwrite. It needs a source path to be set in this case, or it throws.
              if (!System.IO.File.Exists(fullPath))
              {
                System.IO.File.Copy(this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.FestpunkteKoo], fullPath);
              }

              // The CSV is read as comma-separated with en-US number format, so decimals use a
              // point. It is imported as Navigationspunkte, with ABMtiefe as the point
              // description.
              CsvToPointsAndLinesXml.ReadCsv(fullPath, true, zendeNia.FileFormatConversions.separator.Komma, new System.Globalization.CultureInfo("en-US"), dateMode.TmpDate, pointDescr.ABMtiefe, punktTyp.Navigationspunkte, "");
            }

            // For the permanent entry, the Baustelle is set current again and baustelleNew is
            // reloaded from the permanent store. The field then holds the saved object.
            if (e_Modus == GalvoNix_Data_Navi.eModus.permanently) // new entry
            {
              GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text, string.Empty, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
              this.baustelleNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.permanently) as CL_Baustelle;
            }
          }
        }
        // This check is separate from the Baustelle check, not an else. Only the active button
        // decides which block runs.
        if (this.m_ActiveButton == BUT_Entwurf)
        {
          if (null == gewerkNewSelected)
          { }
          else
          {
            // Gewerk files sit in the folder itself and in its direct subfolders. Both levels are
            // committed, but deeper levels are not.
            foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path))
              AddDelFile_Gewerk_OK(s_Filenames);
            foreach (string dir in System.IO.Directory.GetDirectories((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path))
              foreach (string s_Filenames in System.IO.Directory.GetFiles(dir))
                AddDelFile_Gewerk_OK(s_Filenames);

            // The same rule as for Baustelle applies: the mode is permanently only when the
            // selected Gewerk has the same name as gewerkNew.
            GalvoNix_Data_Navi.eModus e_Modus = GalvoNix_Data_Navi.eModus.temporarily;
            if (this.gewerkNewSelected.Name == this.gewerkNew.Name)
              e_Modus = GalvoNix_Data_Navi.eModus.permanently;
            // All four file-name fields are taken from the panel before SetEntityObject. The
            // Gewerk is addressed by the Baustelle name and the Entwurf name.
            this.gewerkNewSelected.Dxf = this.cl_Panel_Define_BaustelleEntwurf.TXTDxf.Text;
            this.gewerkNewSelected.Dgm1 = this.cl_Panel_Define_BaustelleEntwurf.TXTDgm1.Text;
            this.gewerkNewSelected.Dgm2 = this.cl_Panel_Define_BaustelleEntwurf.TXTDgm2.Text;
            this.gewerkNewSelected.Absteckpunkte = this.cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text;
            // The Gewerk is made current under the Baustelle and Entwurf names typed in the panel,
            // in the chosen mode.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text, string.Empty, string.Empty, e_Modus);

            // As with Festpunkte, Absteckpunkte files count as changed only when their names
            // without extensions differ.
            string s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.AbsteckpunkteKoo, e_Modus);
            // FullSourcePaths holds the file picked in the panel for each content type, keyed by
            // eFileContentType.
            string s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo];
            if (!string.IsNullOrEmpty(s_target) && System.IO.Path.GetFileNameWithoutExtension(s_source) != System.IO.Path.GetFileNameWithoutExtension(s_target))
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.AbsteckpunkteKoo, "neue Absteckpunktdatei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text == string.Empty && !string.IsNullOrEmpty(s_source))
            {
              // Absteckpunkte wurden entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.AbsteckpunkteKoo, "Datei gelöscht: " + s_source);
            }

            // For DGM1, DGM2 and DXF the full paths are compared. A blank text box with an
            // existing file removes that file from the configuration.
            s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.DGM1, e_Modus);
            s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM1];
            if (!string.IsNullOrEmpty(s_target) && s_source != s_target)
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.DGM1, "neue DGM1-Datei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM1],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM1], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTDgm1.Text == string.Empty && !string.IsNullOrEmpty(s_source))
            {
              // DGM1 wurde entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.DGM1, "Datei gelöscht: " + s_source);
            }

            // DGM2 follows the same replace-or-remove rule as DGM1.
            s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.DGM2, e_Modus);
            s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM2];
            if (!string.IsNullOrEmpty(s_target) && s_source != s_target)
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.DGM2, "neue DGM2-Datei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM2],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM2], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTDgm2.Text == string.Empty && !string.IsNullOrEmpty(s_source))
            {
              // DGM2 wurde entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.DGM2, "Datei gelöscht: " + s_source);
            }

            // DXF follows the same replace-or-remove rule.
            s_source = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.dxf, e_Modus);
            s_target = this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.dxf];
            if (!string.IsNullOrEmpty(s_target) && s_source != s_target)
            {
              // Datei wurde ausgetauscht --> Update der Datei
              GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.eFileContentType.dxf, "neue DXF-Datei: " + this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.dxf],
                this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.dxf], e_Modus);
            }
            else if (cl_Panel_Define_BaustelleEntwurf.TXTDxf.Text == string.Empty && !string.IsNullOrEmpty(s_source))
            {
              // DXF wurde entfernt --> aktuelle Datei wird gelöscht
              GalvoNix_Data_Navi.DeleteConfigForFile(s_source, eFileContentType.dxf, "Datei gelöscht: " + s_source);
            }

            // The Absteckpunkte CSV is placed in the Gewerk folder if it is missing, then
            // imported. It is imported as Absteckpunkte, with Beschreibung as the description, and
            // uses the same separator and culture as Festpunkte.
            if (gewerkNewSelected.Absteckpunkte != string.Empty)
            {
              string fullPath = Path.Combine(gewerkNewSelected.Path, gewerkNewSelected.Absteckpunkte);

              if (!System.IO.File.Exists(fullPath))
              {
                System.IO.File.Copy(this.cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo], fullPath);
              }

              CsvToPointsAndLinesXml.ReadCsv(fullPath, true, zendeNia.FileFormatConversions.separator.Komma, new System.Globalization.CultureInfo("en-US"), dateMode.TmpDate, pointDescr.Beschreibung, punktTyp.Absteckpunkte, "");
            }

            // Here gewerkNewSelected is reloaded, not gewerkNew, so the user config below receives
            // the permanent object.
            if (e_Modus == GalvoNix_Data_Navi.eModus.permanently) // new entry
            {
              GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
              this.gewerkNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.permanently) as CL_Gewerk;
            }
          }
        }

        // update user config
        m_UserConf.Gewerk = gewerkNewSelected;

        // Resets the text boxes and the stored source paths so that the next opening of the panel
        // starts empty.
        cl_Panel_Define_BaustelleEntwurf.TXT_Boxes_Init();
        cl_Panel_Define_BaustelleEntwurf.InitFullSourcePaths();
        SwitchCancelMode(CancelMode.Back);
        m_editMode = editMode.None;
        // The label shows gewerkNew's name, or nothing if no Entwurf is held.
        LBL_Entwurf.Text = (gewerkNew == null ? string.Empty : gewerkNew.Name);
        // The list is refilled and filtered by the Baustelle name. The last selection is then
        // restored, first by index and then by string.
        LISTBOX_Edit.SetItems(m_Liste, cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text);
        cl_Panel_Define_BaustelleEntwurf.Visible = false;
        this.LISTBOX_Edit.Visible = true;
        this.LISTBOX_Edit.SelectedIndex = this.m_lastSelectedIndex;
        this.LISTBOX_Edit.SelectedString = this.m_lastSelectedString;
      }
      else // saving a new entry
      {
        // A new entry needs a name in the field that belongs to the active button: the Baustelle
        // name or the Entwurf name.
        if ((cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.TextLength == 0 && this.m_ActiveButton == BUT_Baustelle)
        || (cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.TextLength == 0 && this.m_ActiveButton == BUT_Entwurf))
        {
          // The warning is shown and nothing is saved. The panel stays visible.
          using (OBMENOMessageBoxen.ObmenoMessageBox mes = new OBMENOMessageBoxen.ObmenoMessageBox(
            OBMENOMessageBoxen.MsgTitle.Hinweis,
            OBMENOMessageBoxen.ButLayout.OK,
            "\r\nUnvollständige Angaben: \r\nBitte alle obligatorischen Felder ausfüllen!",
            new Point(0, 0),
            new Size(720, 560)))
          {
            // The using block disposes the box after the dialog closes, whatever the result.
            DialogResult AA_DialogResult = mes.ShowDialog();
            if (AA_DialogResult == DialogResult.OK) mes.Dispose();
          }
        }
        else
        {

          // A new Baustelle: its files are committed, then its temporary folder is renamed.
          if (this.m_ActiveButton == BUT_Baustelle)
          {
            // The files are committed before the folder is renamed, because the temporary entity's
            // Path still points to the old folder name.
            foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle).Path))
              AddDelFile_Baustelle_OK(s_Filenames);

            // The temporary folder under "current/Baustelle" beside DefaultPath is renamed to the
            // entered name. For example, if DefaultPath is "D:\g\data", the folder moves within
            // "D:\g\current\Baustelle" to "Nord". Directory.Move throws if that target already
            // exists.
            System.IO.Directory.Move(System.IO.Path.Combine(System.IO.Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, "current", "Baustelle", cl_Panel_Define_BaustelleEntwurf.m_csExtensonNew),
                System.IO.Path.Combine(System.IO.Directory.GetParent(CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, "current", "Baustelle", cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text));
          }
          else
          {
            // A new Gewerk: only the files at the top level of its temporary folder are committed.
            // Unlike Details mode, subfolders are skipped.
            foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path))
              AddDelFile_Gewerk_OK(s_Filenames);
            // The temporary Gewerk folder is renamed within its own parent folder to the entered
            // Entwurf name.
            System.IO.Directory.Move((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path, System.IO.Path.Combine(System.IO.Directory.GetParent((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path).FullName, cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text));

            // Any previously held Entwurf is cleared before CreateGewerk builds the new one in
            // baustelleNew's folder.
            if (null != gewerkNew)
              gewerkNew.Clear();
            // The new Gewerk is created under baustelleNew.Path with the entered Entwurf name, in
            // permanent mode.
            GalvoNix_Data_Navi.CreateGewerk(this.baustelleNew.Path, cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text, GalvoNix_Data_Navi.eModus.permanently);

            // Blank text boxes empty their source paths, so CreateFilesGewerk receives no file for
            // those slots.
            if (cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text == string.Empty)
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo] = string.Empty;
            if (cl_Panel_Define_BaustelleEntwurf.TXTDxf.Text == string.Empty)
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.dxf] = string.Empty;
            if (cl_Panel_Define_BaustelleEntwurf.TXTDgm1.Text == string.Empty)
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM1] = string.Empty;
            if (cl_Panel_Define_BaustelleEntwurf.TXTDgm2.Text == string.Empty)
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM2] = string.Empty;

            // The source paths are passed in a fixed order: Absteckpunkte, DGM1, DGM2, DXF,
            // sourcePLAN. sourcePLAN is passed without the blank-field check.
            GalvoNix_Data_Navi.CreateFilesGewerk(cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo],
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM1],
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.DGM2],
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.dxf],
              cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.sourcePLAN],
              GalvoNix_Data_Navi.eModus.permanently);

            // The new Gewerk is made current under baustelleNew's name and loaded. The next line
            // then replaces gewerkNew with the user config's Gewerk.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.baustelleNew.Name, this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
            this.gewerkNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.permanently) as CL_Gewerk;

            gewerkNew = zendeNia.Global.Cl_Global.UserConfig.Gewerk;

            // The import expects the Absteckpunkte file in the new Gewerk folder, under the file
            // name of its source path.
            if (cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text != string.Empty)
            {
              string fullPath = Path.Combine(gewerkNew.Path, Path.GetFileName(cl_Panel_Define_BaustelleEntwurf.FullSourcePaths[GalvoNix.eFileContentType.AbsteckpunkteKoo]));
              CsvToPointsAndLinesXml.ReadCsv(fullPath, true, zendeNia.FileFormatConversions.separator.Komma, new System.Globalization.CultureInfo("en-US"), dateMode.TmpDate, pointDescr.Beschreibung, punktTyp.Absteckpunkte, "");
            }
            // The creation is recorded in the change log under the Baustelle and Entwurf names.
            GalvoNix_Data_Navi.WriteChangeLog(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eTransferMode.created, this.baustelleNew.Name, this.gewerkNew.Name, string.Empty);
          }

          // The new name is added to m_Liste, and the list is refilled and filtered by that name.
          if (this.m_ActiveButton == BUT_Baustelle)
          {
            m_Liste.Add(cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text);
            LBL_Entwurf.Text = string.Empty;
            gewerkNew = null; // muss genullt werden, sonst wird neuer Entwurf doppelt erzeugt

            LISTBOX_Edit.SetItems(m_Liste, cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text);
          }
          else
          {
            m_Liste.Add(cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text);
            // gewerkNew is dereferenced here, so after the Gewerk branch above it must not be
            // null.
            LBL_Entwurf.Text = gewerkNew.Name;

            LISTBOX_Edit.SetItems(m_Liste, cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text);
          }

          cl_Panel_Define_BaustelleEntwurf.Visible = false;
          LISTBOX_Edit.Visible = true;

          // The cache entry for baustelleNew's name is dropped. Any exception is swallowed, for
          // example when baustelleNew is null.
          try
          {
            BaustelleEntwurfCache.Remove(baustelleNew.Name);
          }
          catch
          { }
          // The source paths are not reset on this path. Only the text boxes are cleared.
          cl_Panel_Define_BaustelleEntwurf.TXT_Boxes_Init();
          SwitchCancelMode(CancelMode.Back);
        }
      }
    }

    /// <summary>
    /// Discards the panel's changes. For an edit it rolls back each file in the temporary folder,
    /// and for a new entry it deletes that folder. It then returns to the list and reattaches the
    /// New button's handler.
    /// </summary>
    private void Cancel_BaustelleEntwurf()
    {
      // Rollback mirrors the save. For a Baustelle only the folder's own files are handled.
      if (this.m_ActiveButton == BUT_Baustelle && m_editMode == editMode.Details) // restore previous state
      {
        foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle).Path))
          AddDelFile_Baustelle_Cancel(s_Filenames);
      }
      // A Gewerk is rolled back at the same depth as the save: its folder and its direct
      // subfolders.
      if (this.m_ActiveButton == BUT_Entwurf && m_editMode == editMode.Details) // restore previous state
      {
        foreach (string s_Filenames in System.IO.Directory.GetFiles((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path))
          AddDelFile_Gewerk_Cancel(s_Filenames);
        foreach (string dir in System.IO.Directory.GetDirectories((GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path))
          foreach (string s_Filenames in System.IO.Directory.GetFiles(dir))
            AddDelFile_Gewerk_Cancel(s_Filenames);
      }

      // For a new entry, the temporary folder is deleted recursively if the temporary entity
      // exists. The global temporary reference is then cleared either way.
      if (this.m_ActiveButton == BUT_Baustelle && m_editMode == editMode.New)
      {
        if (GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily) is CL_Baustelle)
          System.IO.Directory.Delete((GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle).Path, true);
        CL_GalvoNix_Global.m_clTmpBaustelle = null;
      }
      if (this.m_ActiveButton == BUT_Entwurf && m_editMode == editMode.New)
      {
        if (GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) is CL_Gewerk)
          System.IO.Directory.Delete((GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path, true);
        CL_GalvoNix_Global.m_clTmpGewerk = null;
      }

      // Detaches both handlers so that a later Save or Cancel on the panel does not call into this
      // form again.
      this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel -= this.Cancel_BaustelleEntwurf;
      this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate -= this.Save_BaustelleEntwurf;

      // The paths are reset before the text boxes, so both start empty on the next opening.
      cl_Panel_Define_BaustelleEntwurf.InitFullSourcePaths();
      cl_Panel_Define_BaustelleEntwurf.TXT_Boxes_Init();

      cl_Panel_Define_BaustelleEntwurf.Visible = false;
      LISTBOX_Edit.Visible = true;

      SwitchCancelMode(CancelMode.Back);

      // The list's handlers are unwired first, and then ListBox_New_Click is attached to the New
      // button again.
      LISTBOX_Edit.Unwire();
      obmeno.Util.Logger.writeToLogFile("CancelBaustelleEntwurf: Registering New_Click");
      LISTBOX_Edit.NewButton.Click += new System.EventHandler(this.ListBox_New_Click);

      // Re-enables the form's buttons after cancelling.
      EnableButtons(true);
    }
  }
}
