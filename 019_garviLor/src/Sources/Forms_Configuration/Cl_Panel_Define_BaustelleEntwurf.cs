/*
 * A configuration panel where a user names a new Baustelle and Entwurf and attaches input files to
 * them: Lokalisierung, Festpunkte, dxf, two DGM files and Absteckpunkte. Clicking a file box runs
 * Dialog_GetFile. It copies the chosen file, with the .__ADD__ suffix, into the current Baustelle
 * or Gewerk folder. When no such folder is current, it first creates a __NEW__ folder and
 * registers it through GalvoNix_Data_Navi. Each successful pick records the chosen path in
 * m_fullSourcePaths and shows the matching abwaehlen button, whose handler undoes the pick through
 * Abwaehlen_Baustelle or Abwaehlen_Gewerk. The name boxes keep showing a TastaturAlpha form until
 * the entered name is not already taken.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Drawing;
using zendeNia.Global;
using OBMENOMessageBoxen;
using System.IO;
using GalvoNix;

namespace garviLor.Sources.Forms_Configuration
{
    public partial class Cl_Panel_Define_BaustelleEntwurf : garviLor.Forms_Configuration.Cl_Panel_Config_Base
    {

        
        /// <summary>
        /// Size at the last rescale. The size-change handler divides the new size by it, so each
        /// resize is scaled relative to the previous one, not to the design size.
        /// </summary>
        System.Drawing.Size m_currSize;

        /// <summary>
        /// The TastaturAlpha form currently shown by a name-box click handler. A fresh instance is
        /// created on each pass of the name loop and disposed in that pass's finally block.
        /// </summary>
        OBMENOTastatur.TastaturAlpha m_frm = null;
        /// <summary>
        /// Suffix appended to every file that Dialog_GetFile copies into a Baustelle or Gewerk
        /// folder. The abwaehlen helpers delete the suffixed copy when no unsuffixed file of that
        /// name exists.
        /// </summary>
        internal string m_csExtensonAdd = ".__ADD__";
        /// <summary>
        /// Suffix that the abwaehlen helpers append when they rename an existing unsuffixed file on
        /// deselection, instead of deleting it.
        /// </summary>
        internal string m_csExtensonDel = ".__DEL__";
        /// <summary>
        /// Folder and entity name used for a Baustelle or Gewerk that has no folder yet.
        /// Dialog_GetFile and the name-box handlers create a directory with this name and register
        /// it with GalvoNix_Data_Navi.
        /// </summary>
        internal string m_csExtensonNew = "__NEW__";


        /// <summary>
        /// Full path of the source file the user chose, keyed by content type. It starts with nine
        /// keys, each mapped to an empty string; an empty value means nothing is selected for that
        /// type.
        /// </summary>
        private Dictionary<eFileContentType, string> m_fullSourcePaths =               
            FullSourcePathsEmpty();        

        /// <summary>
        /// Setting AutoScaleMode to None after InitializeComponent switches off the designer's
        /// font-based scaling. The size recorded right after layout becomes the base for the first
        /// resize ratio.
        /// </summary>
        public Cl_Panel_Define_BaustelleEntwurf()
        {
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            m_currSize = this.Size;

            TXT_BaustelleEntwurf_Def.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TXT_BaustelleDefine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;           
        }
        /// <summary>
        /// Nothing is rescaled in DevMode. Fonts use the smaller of the width and height ratios, so
        /// text never grows faster than the tighter dimension. For example, going from 1253x651 to
        /// 1880x977 gives ratios 1.5 and about 1.5008. A 12 pt font then becomes 18 pt, while Scale
        /// stretches sizes by each ratio separately.
        /// </summary>
        private void Cl_Panel_Define_BaustelleEntwurf_SizeChanged(object sender, EventArgs e)
        {
            if (zendeNia.Global.Cl_Global.DevMode == false)
            {

                System.Drawing.Font currFont = this.Font;
                System.Drawing.SizeF ratio = System.Drawing.SizeF.Empty;
                ratio = new System.Drawing.SizeF((float)this.Width / m_currSize.Width, (float)this.Height / m_currSize.Height);

                System.Drawing.Font panelFont = new System.Drawing.Font(this.Font.Name, this.Font.Size * (ratio.Width < ratio.Height ? ratio.Width : ratio.Height));

                foreach (Control ctrx in this.Controls)
                {
                    // Each direct child gets a font computed from its own current font size, so
                    // font sizes compound across successive resizes just as the control sizes do.
                    currFont = new System.Drawing.Font(ctrx.Font.Name, ctrx.Font.Size * (ratio.Width < ratio.Height ? ratio.Width : ratio.Height));
                    // Control.Scale stretches the child's location and size, and those of its own
                    // children, by the width and height ratios.
                    ctrx.Scale(ratio);
                    ctrx.Font = currFont;
                }
                this.Font = panelFont;
                // Storing the new size makes the next resize relative to this one; without it the
                // full ratio would be applied again to controls that are already scaled.
                m_currSize = this.Size;

            }
        }
        #region PROPERTIES
        /// <summary>
        /// Reading any of the file-box properties also syncs the matching abwaehlen button: it is
        /// hidden when the box is empty and shown otherwise. The getter therefore refreshes button
        /// state as a side effect.
        /// </summary>
        public TextBox TXTDgm2
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_Dgm2.Text))
                    BUT_abwaehlen_dgm2.Visible = false;
                else
                    BUT_abwaehlen_dgm2.Visible = true;

                return TXT_Dgm2;
            }
        }        
        /// <summary>
        /// Same side effect as TXTDgm2, for the DGM1 box and its button.
        /// </summary>
        public TextBox TXTDgm1
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_Dgm1.Text))
                    BUT_abwaehlen_dgm1.Visible = false;
                else
                    BUT_abwaehlen_dgm1.Visible = true;

                return TXT_Dgm1;
            }
        }
        
        public TextBox TXTDxf
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_dxf.Text))
                    BUT_abwaehlen_dxf.Visible = false;
                else
                    BUT_abwaehlen_dxf.Visible = true;
                return TXT_dxf;
            }
        }
        
        /// <summary>
        /// Same side effect, for the Festpunkte box and BUT_abwaehlen_fp.
        /// </summary>
        public TextBox TXTFestpunkte
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_FestPKT.Text))
                    BUT_abwaehlen_fp.Visible = false;
                else
                    BUT_abwaehlen_fp.Visible = true;

                return TXT_FestPKT;
            }
        }
        
        public TextBox TXTAbsteckpunkte
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_Absteckpunkte.Text))
                    BUT_abwaehlen_ap.Visible = false;
                else
                    BUT_abwaehlen_ap.Visible = true;

                return TXT_Absteckpunkte;
            }
        }


        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that write into it change what this
        /// panel sees. A reference obtained before InitFullSourcePaths keeps its old entries,
        /// because that method swaps in a new dictionary.
        /// </summary>
        public Dictionary<eFileContentType, string> FullSourcePaths
        {
            get
            {
                return m_fullSourcePaths;
            }
        }


        /// <summary>
        /// Replaces the dictionary with a fresh one whose nine keys map to empty strings. Files
        /// already copied into folders, the text boxes and the buttons are left as they are.
        /// </summary>
        public void InitFullSourcePaths()
        {
            m_fullSourcePaths = FullSourcePathsEmpty();
        }
        
        /// <summary>
        /// Same side effect, for the Lokalisierung box and BUT_abwaehlen_loc.
        /// </summary>
        public TextBox TXTLokalisierung
        {
            get
            {
                if (string.IsNullOrEmpty(TXT_Lokalisierung.Text))
                    BUT_abwaehlen_loc.Visible = false;
                else
                    BUT_abwaehlen_loc.Visible = true;

                return TXT_Lokalisierung;
            }
        }

        /// <summary>
        /// The two name-box properties return their boxes without touching any button.
        /// </summary>
        public TextBox TXTBaustelle
        {
            get
            {
                return TXT_BaustelleDefine;
            }
        }

        public TextBox TXTBaustelleEntwurf
        {
            get
            {
                return TXT_BaustelleEntwurf_Def;
            }
        }

        /// <summary>
        /// The two detail panels are exposed directly, giving callers access to the Baustelle and
        /// Gewerk file sections as whole controls.
        /// </summary>
        public Panel PnlBaustelleDetails
        {
            get { return PNL_BaustelleDetails; }
        }

        public Panel PnlEntwurfDetails
        {
            get { return PNL_EntwurfDetails; }
        }
        #endregion
        


        

        /// <summary>
        /// Empties every text box; TXT_BaustelleDefine is cleared twice, since TXTBaustelle returns
        /// the same box. m_fullSourcePaths is not reset here. The abwaehlen buttons keep their
        /// visibility until the file-box properties are read next.
        /// </summary>
        public void TXT_Boxes_Init()
        {
            #region Configuration-TextBoxes
            TXT_Dgm2.Text = "";
            TXT_Dgm1.Text = "";
            TXT_dxf.Text = "";
            TXTBaustelle.Text = "";
            TXTBaustelleEntwurf.Text = "";
            TXT_Lokalisierung.Text = "";
            TXT_FestPKT.Text = "";
            TXT_Absteckpunkte.Text = "";
            TXT_BaustelleDefine.Text = "";
            #endregion Configuration-TextBoxes
        }



        #region EVENT-HANDLERS

        
        /// <summary>
        /// Acts only on an empty box, so a file must be deselected before another can be picked for
        /// the same slot. The method shows the Transfer dialog, reads the whole file, ensures a
        /// Baustelle or Gewerk folder, and checks the file type for the box's slot. It then copies
        /// the file there with the .__ADD__ suffix and shows the bare file name. On any rejection
        /// the box stays empty and no path is recorded.
        /// </summary>
        private void Dialog_GetFile(TextBox t)
        {
            if (!string.IsNullOrEmpty(t.Text))
                return;

            string xmlInput = "";

          
            string SourceFilePath = string.Empty;
            string FileFullPath = string.Empty;
            
            // The loop repeats only when the dialog returns OK with an empty FileComplete; any
            // other dialog result leaves the method.
            while (string.IsNullOrEmpty(FileFullPath))
            {
                
                using (DalteDex.Transfer dlg = new DalteDex.Transfer("Ok", DalteDex.DriveType.FileDrive, string.Empty, Cl_Global.NavigationPath))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        dlg.Dispose();

                        return;
                    }

                    FileFullPath = dlg.FileComplete;
                    // Name of the copy: the picked file name plus .__ADD__, so punkte.csv becomes
                    // punkte.csv.__ADD__. The suffix is stripped again before the name is shown in
                    // the box.
                    string SourceFilename = dlg.FileName + m_csExtensonAdd;
                    string FilePath = dlg.FilePath;

                    // merke Navigationspfad
                    Cl_Global.NavigationPath = FilePath;
                                      

                    if (string.IsNullOrEmpty(FileFullPath))
                    {
                        continue;
                    }

                    try
                    {                        
                        // Every file type is read in full, even those that are only copied. The
                        // text is used only by the Festpunkte and Absteckpunkte normalisation. An
                        // IOException shows the message, clears the box and ends the method before
                        // any folder is created. Other exception types are not caught here.
                        xmlInput = System.IO.File.ReadAllText(FileFullPath);
                    }
                    catch (IOException exc)
                    {
                        using (ObmenoMessageBox dlgX = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OkCancel, "\r\nDateihandling IO-Exception:" + exc.Message, new Point(0, 0), new Size(720, 560)))
                        {
                            if (dlgX.ShowDialog() == DialogResult.OK)
                            {
                                dlgX.Dispose();
                            }
                        }
                        
                        t.Text = "";
                        return;
                    }

                    // Both current entities are looked up in temporarily mode. A missing entity,
                    // or a result of another type, leaves its path empty, which the switch below
                    // treats as having no folder yet.
                    CL_Baustelle clBaustelle = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle;
                    CL_Gewerk clGewerk = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk;

                    string BaustellePath = string.Empty;
                    if (clBaustelle != null)
                        BaustellePath = clBaustelle.Path;
                    string GewerkPath = string.Empty;
                    if (clGewerk != null)
                        GewerkPath = clGewerk.Path;

                    // Check der Extension
                    string FileExtension = string.Empty;
                    

                    System.Text.RegularExpressions.Regex rgx = null;
                    string replacement = string.Empty;
                    string pattern = string.Empty;
                    string xmlFormated = string.Empty;

                    // Lokalisierung and Festpunkte belong to the Baustelle folder; the four other
                    // boxes belong to the Gewerk folder. Each outer case only ensures its folder,
                    // then the inner switch on the same name does the type-specific work. A name
                    // not listed does nothing, and its box still receives the file name.
                    switch (t.Name)
                    {
                        case "TXT_Lokalisierung":
                        case "TXT_FestPKT":
                            #region Baustelle:
                            if (string.IsNullOrEmpty(BaustellePath))
                            {                                
                                // Creates the DefaultPath of a new CL_Baustelle plus __NEW__, and
                                // registers a Baustelle of that name as current. This gives the
                                // copy below a target, and later lookups find that Baustelle.
                                BaustellePath = Path.Combine(new CL_Baustelle().DefaultPath, m_csExtensonNew);
                                System.IO.Directory.CreateDirectory(BaustellePath);
                                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, m_csExtensonNew, "", "", "", GalvoNix_Data_Navi.eModus.temporarily);
                            }                            
                            // C# forbids falling through between cases, so goto default carries
                            // control into the shared inner switch once the folder is ensured.
                            goto default;
                            #endregion
                        case "TXT_dxf":
                        case "TXT_Dgm1":
                        case "TXT_Dgm2":
                        case "TXT_Absteckpunkte":
                            #region Gewerk:                            
                            if (string.IsNullOrEmpty(GewerkPath))
                            {
                                // The Gewerk folder is built as Gewerk\__NEW__ under the Baustelle
                                // path held in the user configuration. It is registered as
                                // current, with the name in TXT_BaustelleDefine as its Baustelle.
                                GewerkPath = Path.Combine(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, "Gewerk", m_csExtensonNew);
                                System.IO.Directory.CreateDirectory(GewerkPath);
                                GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, TXTBaustelle.Text, m_csExtensonNew, "", "", GalvoNix_Data_Navi.eModus.temporarily);
                            }
                            goto default;
                            #endregion
                        default:
                            #region Pattern anwenden:
                            switch (t.Name)
                            {
                                case "TXT_Lokalisierung":
                                    #region Lokalisierung
                                    m_fullSourcePaths[eFileContentType.Lokalisierung] = FileFullPath;
                                    // Lokalisierung files get no type check or normalisation. The
                                    // copy overwrites any earlier pending copy with the same name.
                                    System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(BaustellePath, SourceFilename), true);
                                    BUT_abwaehlen_loc.Visible = true;

                                    break;
                                #endregion
                                case "TXT_FestPKT":
                                    #region Festpunkte bearbeiten
                                    // Only a name ending in lowercase .xml is refused; any other
                                    // file goes on to normalisation whatever its ending.
                                    if (FileFullPath.EndsWith(".xml"))
                                    {
                                        using (ObmenoMessageBox dlgx = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.OkCancel, "\r\nInput Datei:\r\n" + FileFullPath + "\r\nhat falsches Format!\r\nErwartet: *.csv oder *.koo\r\n", new Point(0, 0), new Size(720, 560)))
                                        {
                                            if (dlgx.ShowDialog() == DialogResult.OK)
                                            {
                                                dlgx.Dispose();
                                            }
                                        }

                                        return;

                                    }

                                    // First pass: every run of spaces collapses to a single space;
                                    // tabs are not touched.
                                    pattern =@"[ ]+";
                                    replacement = " ";
                                    rgx = new System.Text.RegularExpressions.Regex(pattern);
                                    xmlFormated = rgx.Replace(xmlInput, replacement);

                                    // Second pass works line by line in Multiline mode and drops
                                    // leading spaces plus trailing spaces and carriage returns.
                                    // After both passes "  12   4.5  \r" becomes "12 4.5", so CRLF
                                    // line ends turn into LF. A line holding only spaces or a
                                    // carriage return does not match and keeps them.
                                    pattern = @"^[ ]*(.*[^ \r])[ \r]*$";
                                    replacement = "$1";
                                    rgx = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.Multiline);
                                    xmlFormated = rgx.Replace(xmlFormated, replacement);


                                    // When normalisation changed the text, it is written to the
                                    // chosen path plus _tmp. That file is copied to the target as
                                    // the .__ADD__ copy and also over the chosen file, so the
                                    // user's source file is rewritten.
                                    if (xmlFormated != xmlInput)
                                    {
                                        // Formatted
                                        System.IO.File.WriteAllText(FileFullPath + "_tmp", xmlFormated);
                                        System.IO.File.Copy(FileFullPath + "_tmp", System.IO.Path.Combine(BaustellePath, SourceFilename), true);
                                        System.IO.File.Copy(FileFullPath + "_tmp", FileFullPath, true);
                                    }
                                    else
                                    {
                                        // Kopie in Ziel
                                        System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(BaustellePath, SourceFilename), true);
                                    }

                                    // The recorded path is the chosen file, which by now holds the
                                    // normalised text if anything changed.
                                    m_fullSourcePaths[eFileContentType.FestpunkteKoo] = FileFullPath;

                                    BUT_abwaehlen_fp.Visible = true;

                                    break;
                                #endregion
                                case "TXT_Absteckpunkte":
                                    #region Absteckpunkte bearbeiten
                                    // Same rules as for Festpunkte, except the copy goes to the
                                    // Gewerk folder and the path is recorded under
                                    // AbsteckpunkteKoo.
                                    if (FileFullPath.EndsWith(".xml"))
                                    {
                                        using (ObmenoMessageBox dlgx = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.OkCancel, "\r\nInput Datei:\r\n" + FileFullPath + "\r\nhat falsches Format!\r\nErwartet: *.csv oder *.koo\r\n", new Point(0, 0), new Size(720, 560)))
                                        {
                                            if (dlgx.ShowDialog() == DialogResult.OK)
                                            {
                                                dlgx.Dispose();
                                            }
                                            return;
                                        }

                                    }

                                    pattern = @"[ ]+";
                                    replacement = " ";
                                    rgx = new System.Text.RegularExpressions.Regex(pattern);
                                    xmlFormated = rgx.Replace(xmlInput, replacement);

                                    pattern = @"^[ ]*(.*[^ \r])[ \r]*$";
                                    replacement = "$1";
                                    rgx = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.Multiline);
                                    xmlFormated = rgx.Replace(xmlFormated, replacement);

                                    if (xmlFormated != xmlInput)
                                    {
                                        System.IO.File.WriteAllText(FileFullPath + "_tmp", xmlFormated);
                                        System.IO.File.Copy(FileFullPath + "_tmp", System.IO.Path.Combine(GewerkPath, SourceFilename), true);
                                        System.IO.File.Copy(FileFullPath + "_tmp", FileFullPath, true);
                                    }
                                    else
                                    {
                                        System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(GewerkPath, SourceFilename), true);
                                    }

                                    m_fullSourcePaths[eFileContentType.AbsteckpunkteKoo] = FileFullPath;

                                    BUT_abwaehlen_ap.Visible = true;

                                    break;
                                #endregion
                                case "TXT_dxf":
                                    #region DXF bearbeiten
                                    // The extension is compared as an exact string, so only .dxf,
                                    // .DXF, .vdcl and .VDCL pass. A mixed-case ending such as .Dxf
                                    // is refused with the message.
                                    FileExtension = System.IO.Path.GetExtension(FileFullPath);
                                    if (FileExtension != ".dxf" && FileExtension != ".DXF" && FileExtension != ".VDCL" && FileExtension != ".vdcl")
                                    {
                                        using (ObmenoMessageBox dlgx = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.OkCancel, "\r\nunerwarteter Dateityp: \"" + FileExtension + "\"!\r\nerwartet: \".dxf\" oder \".vdcl\"", new Point(0, 0), new Size(720, 560)))
                                        {
                                            if (dlgx.ShowDialog() == DialogResult.OK)
                                            {
                                                dlgx.Dispose();
                                            }
                                        }

                                        return;
                                    }

                                    m_fullSourcePaths[eFileContentType.dxf] = FileFullPath;
                                    System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(GewerkPath, SourceFilename), true);
                                    BUT_abwaehlen_dxf.Visible = true;
                                    break;
                                #endregion
                                case "TXT_Dgm1":
                                    #region DGM1 bearbeiten
                                    FileExtension = System.IO.Path.GetExtension(FileFullPath);
                                    // DGM1 accepts .dg1 or .DG1 only. The copy goes into a DGM1
                                    // subfolder of the Gewerk folder, which is why its deselection
                                    // passes DGM1 plus the name to Abwaehlen_Gewerk.
                                    if (FileExtension != ".dg1" && FileExtension != ".DG1")
                                    {
                                        using (ObmenoMessageBox dlgx = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.OkCancel, "\r\nunerwarteter Dateityp: \"" + FileExtension + "\"!\r\nerwartet: \".dg1\"", new Point(0, 0), new Size(720, 560)))
                                        {
                                            if (dlgx.ShowDialog() == DialogResult.OK)
                                            {
                                                dlgx.Dispose();
                                            }
                                        }

                                        return;
                                    }

                                    m_fullSourcePaths[eFileContentType.DGM1] = FileFullPath;
                                    // File.Copy creates no directories, so the DGM1 subfolder is
                                    // ensured under GewerkPath first.
                                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(GewerkPath, "DGM1"));
                                    System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(GewerkPath, "DGM1", SourceFilename), true);
                                    BUT_abwaehlen_dgm1.Visible = true;
                                    break;
                                #endregion
                                case "TXT_Dgm2":
                                    #region DGM2 bearbeiten
                                    FileExtension = System.IO.Path.GetExtension(FileFullPath);
                                    // DGM2 uses the same .dg1 check as DGM1, with its own DGM2
                                    // subfolder.
                                    if (FileExtension != ".dg1" && FileExtension != ".DG1")
                                    {
                                        using (ObmenoMessageBox dlgx = new ObmenoMessageBox(MsgTitle.Attention, ButLayout.OkCancel, "\r\nunerwarteter Dateityp: \"" + FileExtension + "\"!\r\nerwartet: \".dg1\"", new Point(0, 0), new Size(720, 560)))
                                        {
                                            if (dlgx.ShowDialog() == DialogResult.OK)
                                            {
                                                dlgx.Dispose();
                                            }
                                        }

                                        return;
                                    }

                                    m_fullSourcePaths[eFileContentType.DGM2] = FileFullPath;
                                    // As for DGM1, the DGM2 subfolder is ensured first.
                                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(GewerkPath, "DGM2"));
                                    System.IO.File.Copy(FileFullPath, System.IO.Path.Combine(GewerkPath, "DGM2", SourceFilename), true);
                                    BUT_abwaehlen_dgm2.Visible = true;
                                    break;
                                #endregion
                                default:
                                    break;
                            }
                            #endregion
                            break;
                    }
                    // Shows the file name without the suffix; the abwaehlen handlers later combine
                    // this name with the folder path. It is set only when every copy above has
                    // completed without an exception.
                    t.Text = SourceFilename.Replace(m_csExtensonAdd, "");
                }
            }
        }

        /// <summary>
        /// Shows TastaturAlpha bound to TXT_BaustelleDefine until the entered name is not an
        /// existing Baustelle. Closing the form without OK clears the box and returns without
        /// creating anything. When the name exists, OK on the error box retries, Cancel clears the
        /// box and leaves the loop, and any other result keeps the name and leaves. Whichever way
        /// the loop ends, the __NEW__ folder is created and registered afterwards.
        /// </summary>
        private void TXT_Baustelle_Click(object sender, EventArgs e)
        {
            bool InvalidEntityNameFlag = true;
            m_frm = null;
            while (InvalidEntityNameFlag)
            {
                m_frm = new OBMENOTastatur.TastaturAlpha(TXT_BaustelleDefine);
                try
                {
                    m_frm.TopMost = true;

                    DialogResult dlgRes = m_frm.ShowDialog();
                    if (dlgRes != DialogResult.OK)
                    {
                        m_frm.Dispose();
                        TXT_BaustelleDefine.Text = string.Empty;
                        return;
                    }

                    InvalidEntityNameFlag = Cl_Global.EntityAlreadyExists(Entity.Baustelle, TXT_BaustelleDefine.Text);
                    if (InvalidEntityNameFlag)
                    {
                        using (ObmenoMessageBox dlgX = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OkCancel, "\r\nBaustelle mit Namen " + TXT_BaustelleDefine.Text + "\r\nexistiert bereits!\r\nBitte anderen Namen wählen.", new Point(0, 0), new Size(720, 560)))
                        {
                            DialogResult msgRes = dlgX.ShowDialog();
                            if (msgRes == DialogResult.OK)
                            {
                                dlgX.Dispose();
                            }
                            else if (msgRes == DialogResult.Cancel)
                            {
                                dlgX.Dispose();
                                TXT_BaustelleDefine.Text = string.Empty;
                                InvalidEntityNameFlag = false;
                            }
                            else
                            {
                                dlgX.Dispose();
                                InvalidEntityNameFlag = false;
                            }
                        }
                    }
                }
                finally
                {
                    if (m_frm != null) m_frm.Dispose();
                }
            }//while

            // Target is the parent of the configuration's DefaultPath, then
            // current\Baustelle\__NEW__. A DefaultPath of C:\cfg\default yields
            // C:\cfg\current\Baustelle\__NEW__. CreateDirectory does nothing when the folder
            // already exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Directory.GetParent(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.DefaultPath).FullName, "current", "Baustelle", m_csExtensonNew));
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, m_csExtensonNew, "", "", "", GalvoNix_Data_Navi.eModus.temporarily);
        }

        /// <summary>
        /// Same name loop as the Baustelle box, bound to TXT_BaustelleEntwurf_Def and checked
        /// against existing Entwurf entities.
        /// </summary>
        private void TXT_BaustelleEntwurf_Click(object sender, EventArgs e)
        {
            bool InvalidEntityNameFlag = true;
            m_frm = null;
            while (InvalidEntityNameFlag)
            {
                m_frm = new OBMENOTastatur.TastaturAlpha(TXT_BaustelleEntwurf_Def);
                try
                {
                    m_frm.TopMost = true;

                    DialogResult dlgRes = m_frm.ShowDialog();
                    if (dlgRes != DialogResult.OK)
                    {
                        m_frm.Dispose();
                        TXT_BaustelleEntwurf_Def.Text = string.Empty;
                        return;
                    }

                    InvalidEntityNameFlag = Cl_Global.EntityAlreadyExists(Entity.Entwurf, TXT_BaustelleEntwurf_Def.Text);
                    if (InvalidEntityNameFlag)
                    {
                        using (ObmenoMessageBox dlgX = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OkCancel, "\r\nEntwurf mit Namen " + TXT_BaustelleEntwurf_Def.Text + "\r\nexistiert bereits!\r\nBitte anderen Namen wählen.", new Point(0, 0), new Size(720, 560)))
                        {
                            DialogResult msgRes = dlgX.ShowDialog();
                            if (msgRes == DialogResult.OK)
                            {
                                dlgX.Dispose();
                            }
                            else if (msgRes == DialogResult.Cancel)
                            {
                                dlgX.Dispose();
                                TXT_BaustelleEntwurf_Def.Text = string.Empty;
                                InvalidEntityNameFlag = false;
                            }
                            else
                            {
                                dlgX.Dispose();
                                InvalidEntityNameFlag = false;
                            }
                        }
                    }
                }
                finally
                {
                    if (m_frm != null) m_frm.Dispose();
                }

            }//while

            // A __NEW__ Gewerk is created under the configured Baustelle path and registered as
            // current, with the Baustelle box's text as its parent. If that box is empty, an empty
            // name is passed.
            GalvoNix_Data_Navi.CreateGewerk(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, m_csExtensonNew, GalvoNix_Data_Navi.eModus.temporarily);
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, TXT_BaustelleDefine.Text, m_csExtensonNew, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
        }
        
        /// <summary>
        /// Each file-box click passes its own TextBox. Dialog_GetFile chooses the folder and checks
        /// by that box's Name, so a renamed control would fall through to no type-specific
        /// handling.
        /// </summary>
        private void TXT_Dgm1_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_Dgm1);            
        }
        
        private void TXT_dxf_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_dxf);            
        }
        
        private void TXT_Dgm2_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_Dgm2);            
        }
        
        private void TXT_FestPKT_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_FestPKT);            
        }

        private void TXT_Absteckpunkte_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_Absteckpunkte);            
        }

        private void TXT_Lokalisierung_Click(object sender, EventArgs e)
        {
            Dialog_GetFile(TXT_Lokalisierung);            
        }

        /// <summary>
        /// These radio handlers act only when a button becomes checked. The dgm choice enables the
        /// matching DGM box and the Ebene choice disables it. Unchecking does nothing; the partner
        /// button's checked event sets the state instead.
        /// </summary>
        private void radioButton1_dgm_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                TXT_Dgm1.Enabled = true;
            }
        }

        private void radioButton1_Ebene_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                TXT_Dgm1.Enabled = false;
            }
        }

        private void radioButton2_dgm_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                TXT_Dgm2.Enabled = true;
            }
        }

        private void radioButton2_Ebene_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                TXT_Dgm2.Enabled = false;
            }
        }
        #endregion EVENT-HANDLERS

        private void CBX_SepFestPunkte_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CBX_SepAbsteckpunkte_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region Funktionen

        /// <summary>
        /// Ensures that DgmDir from the application settings plus the Baustelle name exists.
        /// Returns true if the folder already existed or was created. Only an IOException becomes a
        /// message and false. Without a DgmDir setting, AppSettings yields null and Path.Combine
        /// throws instead.
        /// </summary>
        private bool provideBaustellenDir(string baustelle)
        {
            string DgmDirectory = System.Configuration.ConfigurationManager.AppSettings["DgmDir"];
            string BaustDir = System.IO.Path.Combine(DgmDirectory, baustelle);
            if (!System.IO.Directory.Exists(BaustDir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(BaustDir);
                }
                catch (System.IO.IOException e)
                {
                    using (ObmenoMessageBox msgx = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OkCancel, "Kann Katalog: " + BaustDir + " nicht kreieren!\r\nException: " + e.Message, new Point(0, 0), new Size(720, 560)))
                    {
                        if (msgx.ShowDialog() == DialogResult.OK)
                        {
                            msgx.Dispose();
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calls provideBaustellenDir first, so a failure at the Baustelle level returns false
        /// before the Gewerk level is touched. DgmDir\baustelle\gewerk is then created in the same
        /// way.
        /// </summary>
        private bool provideEntwurfsDir(string baustelle, string gewerk)
        {
            if (!provideBaustellenDir(baustelle)) return false;

            string DgmDirectory = System.Configuration.ConfigurationManager.AppSettings["DgmDir"];
            string BaustDir = System.IO.Path.Combine(DgmDirectory, baustelle);

            string ProjectDir = System.IO.Path.Combine(BaustDir, gewerk);
            if (!System.IO.Directory.Exists(ProjectDir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(ProjectDir);
                }
                catch (System.IO.IOException e)
                {
                    using (ObmenoMessageBox msgx = new ObmenoMessageBox(MsgTitle.Error, ButLayout.OkCancel, "Kann Katalog: " + BaustDir + " nicht kreieren!\r\nException: " + e.Message, new Point(0, 0), new Size(720, 560)))
                    {
                        if (msgx.ShowDialog() == DialogResult.OK)
                        {
                            msgx.Dispose();
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        #endregion Funktionen

        private void TXT_FestPKT_TextChanged(object sender, EventArgs e)
        {
        }

        private void TXT_Dgm_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The folder entry is undone first, while the box still holds the file name. Only then are
        /// the box, the recorded path and the button cleared; reversing the order would lose the
        /// name the helper needs.
        /// </summary>
        private void BUT_abwaehlen_loc_Click(object sender, EventArgs e)
        {
            Abwaehlen_Baustelle(TXT_Lokalisierung.Text);
            TXT_Lokalisierung.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.Lokalisierung] = string.Empty;
            BUT_abwaehlen_loc.Visible = false;
        }

        private void BUT_abwaehlen_fp_Click(object sender, EventArgs e)
        {
            Abwaehlen_Baustelle(TXT_FestPKT.Text);
            TXT_FestPKT.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.FestpunkteKoo] = string.Empty;
            BUT_abwaehlen_fp.Visible = false;
        }

        private void BUT_abwaehlen_dxf_Click(object sender, EventArgs e)
        {
            Abwaehlen_Gewerk(TXTDxf.Text);
            TXT_dxf.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.dxf] = string.Empty;
            BUT_abwaehlen_dxf.Visible = false;
        }

        private void BUT_abwaehlen_dgm1_Click(object sender, EventArgs e)
        {
            // DGM files sit in the DGM1 subfolder, so that folder is prefixed to the name. Reading
            // TXTDgm1 also re-syncs the button, which is hidden right after anyway.
            Abwaehlen_Gewerk(Path.Combine("DGM1",TXTDgm1.Text));
            TXT_Dgm1.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.DGM1] = string.Empty;
            BUT_abwaehlen_dgm1.Visible = false;
        }

        private void BUT_abwaehlen_dgm2_Click(object sender, EventArgs e)
        {
            Abwaehlen_Gewerk(Path.Combine("DGM2", TXTDgm2.Text));
            TXT_Dgm2.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.DGM2] = string.Empty;
            BUT_abwaehlen_dgm2.Visible = false;
        }

        private void BUT_abwaehlen_ap_Click(object sender, EventArgs e)
        {
            Abwaehlen_Gewerk(TXTAbsteckpunkte.Text);
            TXT_Absteckpunkte.Text = string.Empty;
            m_fullSourcePaths[eFileContentType.AbsteckpunkteKoo] = string.Empty;
            BUT_abwaehlen_ap.Visible = false;
        }

        private void TXT_BaustelleEntwurf_Def_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a fresh dictionary with all nine content types mapped to an empty string, so a
        /// lookup by any of these keys finds a value before any file is picked. It is static
        /// because a C# instance field initialiser cannot call instance members.
        /// </summary>
        private static Dictionary<eFileContentType, string> FullSourcePathsEmpty()
        {
            return new Dictionary<eFileContentType, string>(){
            {                
                eFileContentType.sourceAboff, string.Empty},
            {                    
                eFileContentType.Lokalisierung, string.Empty},
            {                
                eFileContentType.dxf, string.Empty},            
            {            
                eFileContentType.DGM1, string.Empty},
            {                
                eFileContentType.DGM2, string.Empty},
            {                    
                eFileContentType.AbsteckpunkteKoo, string.Empty},
            {                
                eFileContentType.FestpunkteKoo, string.Empty},
            {                    
                eFileContentType.sourcePLAN, string.Empty},
            {                    
                eFileContentType.sourceBaugrube, string.Empty}};
        }

        #region Abwaehlen_
        /// <summary>
        /// Undoes a Baustelle-level pick by file name. If the unsuffixed file exists in the current
        /// Baustelle folder, it is renamed with .__DEL__; otherwise the pending .__ADD__ copy is
        /// deleted. For punkte.csv, an existing punkte.csv becomes punkte.csv.__DEL__; otherwise
        /// punkte.csv.__ADD__ is removed. File.Delete raises no error when that copy is absent.
        /// </summary>
        private void Abwaehlen_Baustelle(string Text)
        {
            string BaustelleRoot = (GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as CL_Baustelle).Path;
            string File = Path.Combine(BaustelleRoot, Text);
            if (System.IO.File.Exists(File)) System.IO.File.Move(File, Path.Combine(Path.GetDirectoryName(File), Path.GetFileName(File) + m_csExtensonDel));
            else System.IO.File.Delete(File + m_csExtensonAdd);
        }

        /// <summary>
        /// Same as Abwaehlen_Baustelle, but rooted at the current Gewerk folder; Text may carry a
        /// DGM1 or DGM2 subfolder prefix.
        /// </summary>
        private void Abwaehlen_Gewerk(string Text)
        {
            string GewerkRoot = (GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as CL_Gewerk).Path;
            string File = Path.Combine(GewerkRoot, Text);
            if (System.IO.File.Exists(File)) System.IO.File.Move(File, Path.Combine(Path.GetDirectoryName(File), Path.GetFileName(File) + m_csExtensonDel));
            else System.IO.File.Delete(File + m_csExtensonAdd);
        }

        #endregion

    }
}
