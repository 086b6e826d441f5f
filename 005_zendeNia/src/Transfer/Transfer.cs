using zendeNia.Global;
using OBMENO.Config;
using obmenoExcavatorLib;
using OBMENOMessageBoxen;
using OBMENOTastatur;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace zendeNia.Transfer
{
   public partial class Transfer : Form
   {
      // Structure contain information about the file
      public  struct SHFILEINFO
      {
         // Handle to the icon representing the file
         public IntPtr hIcon;
         // Index of the icon within the image list
         public IntPtr iIcon;
         // Various attributes of the file
         public uint dwAttributes;
         // Path to the file
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
         public string szDisplayName;
         // File type
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
         public string szTypeName;
      };

      // Private class containing API declarations
      class Win32
      {
         // Constants that we need in the function call
         public const uint SHGFI_ICON = 0x000000100;
         public const uint SHGFI_LARGEICON = 0x000000000;
         public const uint SHGFI_SMALLICON = 0x000000001;
         public const uint SHGFI_EXTRALARGE = 0x000000002;

         // This function returns a handle to the icon
         // that represents the file and the index of the icon
         // within the system image list
         [DllImport("shell32.dll")]
         public static extern IntPtr SHGetFileInfo(string pszPath,
             uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo,
             uint uFlags);
      }

      string m_selectedPath = string.Empty,
         m_saveAs = string.Empty,
         m_FileName = string.Empty,
         m_FileComplete = string.Empty,
         m_Titel = string.Empty,
         m_DefaultExt = string.Empty,
         m_Filter = string.Empty,
         m_InitialDirectory = string.Empty,
         m_VDVersion = string.Empty,
         m_OKButtonText = "OK",
         m_LBLExportText = string.Empty,
         BilderTypen = ".jpg;.png;.bmp;.ico;.gif;.tif";

      bool m_VDVersionUse = false,
         m_OverwritePrompt = true,
         m_AddExtension = true,
         m_PreviewWindow = false;

      DialogType m_LoadSave = DialogType.Laden;
      Dictionary<string, string> VDVersionListe = new Dictionary<string, string>{
         {"VDML",".vdml"},
         {"vdcl",".vdcl"},
         {"VDF",".vdf"},
         {"VDI",".vdi"},
         {"DXF 2010",".dxf"},
         {"DXF 2004",".dxf"},
         {"DXF 2000",".dxf"},
         {"DXF12",".dxf"},
         {"WMF",".wmf"},
         {"EMF",".emf"},
         {"BMP",".bmp"},
         {"GIF",".gif"},
         {"JPG",".jpg"},
         {"TIF",".tif"},
         {"PNG",".png"},
         {"ICO",".ico"},
         {"SVG",".svg"},
         {"PDF",".pdf"},
         {"HP-GL",".hpg"}
                                                                      };
      /// <summary>
      /// Maps an extension or a full folder path to its index in VerzeichnisseUndBilderListe.
      /// </summary>
      Dictionary<string, int> IconListe = new Dictionary<string, int>();
      int IconNummer = 0;
      IList<string> UsbDrives = new List<string>();
      Dictionary<string, string> FilterListe = new Dictionary<string, string>();
      string AuswahlFilter = string.Empty;
      DriveType m_driveType = DriveType.normal;
      System.Windows.Forms.Panel letzteAuswahl = null;
      private Point MausPosition;
      bool BildLaden = false;
      bool FensterBewegen = false, LadenDialog = true;
      bool DateiAusgewaehlt = false;
      /// <summary>
      /// Serves as both text and tag of the "go up" node; the handlers recognise it by either.
      /// </summary>
      string ParentAnzeige = "..";
      string WorkingDirectory = "";

      #region Konstruktoren
      /// <summary>
      /// Standard-Konstruktor
      /// </summary>
      public Transfer()
      {
         InitializeComponent();
      }
      /// <summary>
      /// Konstruktor mit Export-Button-Text (OK, Export, Import,...) und DriveType (normal, usb ...)
      /// </summary>
      /// <param name="buttonText"></param>
      /// <param name="driveType"></param>
      public Transfer(string buttonText, DriveType driveType)
         : this()
      {
         m_OKButtonText = buttonText;
         m_driveType = driveType;
      }
      /// <summary>
      /// Konstruktor f. Export-Button-Text (OK,.Export, Import,...), WorkingDirectory und Einzeldatei &amp; Umbenennen
      /// </summary>
      /// <param name="buttonText">Text in OK-Button</param>
      /// <param name="rootDir">Startverzeichnis</param>
      /// <param name="eineDatei"></param>
      /// <param name="Umbenennen"></param>
      public Transfer(string buttonText, string rootDir, bool eineDatei, bool Umbenennen)
         : this(buttonText, DriveType.normal, "", rootDir)
      {
         m_OKButtonText = buttonText;
      }
      /// <summary>
      /// Konstruktor mit Export-Button-Text (OK, Export, Import,...), DriveType (normal, usb ...) und vorgeschlagenem Dateinamen
      /// </summary>
      /// <param name="buttonText"></param>
      /// <param name="driveType"></param>
      /// <param name="defaultFileName"></param>
      public Transfer(string buttonText, DriveType driveType, string defaultFileName)
         : this()
      {
         m_saveAs = defaultFileName;
         m_OKButtonText = buttonText;
         m_driveType = driveType;

      }
      /// <summary>
      /// Konstruktor mit Export-Button-Text (OK, Export, Import,...), DriveType (normal, usb ...) und vorgeschlagenem Dateinamen
      /// </summary>
      /// <param name="buttonText"></param>
      /// <param name="driveType"></param>
      /// <param name="defaultFileName"></param>
      /// <param name="rootDir"></param>
      public Transfer(string buttonText, DriveType driveType, string defaultFileName, string rootDir)
         : this()
      {
         m_saveAs = defaultFileName;
         m_OKButtonText = buttonText;
         m_driveType = driveType;
         m_InitialDirectory = rootDir;
         WorkingDirectory = rootDir;
      }
      /// <summary>
      /// Konstruktor für Transfer für open/Save-Dialogen
      /// </summary>
      /// <param name="Pfad"></param>
      /// <param name="Datei"></param>
      /// <param name="Filter"></param>
      /// <param name="Speichern"></param>
      public Transfer(string Pfad, string Datei, string Filter, bool Speichern)
         :this()
      {
         m_FileName = Datei;
         m_Filter = Filter;
         m_InitialDirectory = Pfad;
         WorkingDirectory = Pfad;
         LadenDialog = !Speichern;
      }
      #endregion
      #region Properties
      /// <summary>
      /// Eigenschaft für aktuellen Pfad
      /// </summary>
      public string SelectedPath
      {
         set { m_selectedPath = value; }
         get { return m_selectedPath; }
      }
      /// <summary>
      /// Eigenschaft für Dateinamen zum Speichern
      /// </summary>
      public string SaveAs
      {
         set { m_saveAs = value; }
         get { return m_saveAs; }
      }
      /// <summary>
      /// Eigenschaft für Dateinamen
      /// </summary>
      public string FileName
      {
         set
         {
            m_FileName = value;
            // Also shown right away, so it can be set before the dialog is displayed.
            TXT_Dateiname.Text = m_FileName;
         }
         get { return m_FileName; }
      }
      /// <summary>
      /// Liefert Dateiendung
      /// </summary>
      public string FileExtension
      {
         get
         {
            string Extension = null;

            if (m_FileComplete != null)
               Extension = Path.GetExtension(m_FileComplete);

            return Extension;
         }
      }
      /// <summary>
      /// Liefert Dateipfad
      /// </summary>
      public string FilePath
      {
         get
         {
            string Pfad = null;

            // With no file, the folder chosen at OK is returned.
            if (m_FileComplete != null)
               Pfad = Path.GetDirectoryName(m_FileComplete);
            else
               Pfad = SelectedPath;

            return Pfad;
         }
      }
      /// <summary>
      /// Liefert vollständigen Dateipfad
      /// </summary>
      public string FileComplete
      {
         get { return m_FileComplete; }
      }
      /// <summary>
      /// Eigenschaft für Fenstertitel
      /// </summary>
      public string Title
      {
         set { m_Titel = value; }
      }
      /// <summary>
      /// Eigenschaft für Standard-Dateiendung
      /// </summary>
      public string DefaultExt
      {
         set { m_DefaultExt = value; }
      }
      /// <summary>
      /// Eigenschaft für Windows-Dialogfilter
      /// </summary>
      public string Filter
      {
         set { m_Filter = value; }
      }
      /// <summary>
      /// Eigenschaft für Startpfad
      /// </summary>
      public string InitialDirectory
      {
         set
         {
            m_InitialDirectory = value;
            WorkingDirectory = m_InitialDirectory;
         }
      }
      /// <summary>
      /// Eigenschaft für VD-Versions-Dateityp
      /// </summary>
      public string VDVersion
      {
         get { return m_VDVersion; }
         set { m_VDVersion = value; }
      }
      /// <summary>
      /// Eigenschaft für VD-Versionierung
      /// </summary>
      public bool VDVersionUse
      {
         set
         {
            m_VDVersionUse = value;
            // The filter panel and the name box are usable only with versioning on.
            PNL_Filter.Visible = m_VDVersionUse;
            TXT_Dateiname.Enabled = m_VDVersionUse;
            if (m_VDVersionUse) LBL_Filter.Text = "Version:";
         }
      }
      /// <summary>
      /// Liefert Überschreiben-Prompt
      /// </summary>
      public bool OverwritePrompt
      {
         set
         {
            m_OverwritePrompt = value;
         }
      }
      /// <summary>
      /// BI bzw. aldenorPLAN soll Extension zur Datei hinzufügen
      /// </summary>
      public bool AddExtension
      {
         set
         {
            m_AddExtension = value;
         }
      }
      /// <summary>
      /// Bilder vorher in einem Picture-Fenster anzeigen
      /// </summary>
      public bool PreviewWindow
      {
         set
         {
            m_PreviewWindow = value;
         }
      }
      /// <summary>
      /// Dialogtyp aufrufen
      /// </summary>
      public DialogType LoadSave
      {
         set
         {
            m_LoadSave = value;
            if (m_LoadSave == DialogType.Speichern) LadenDialog = false;
            LBL_Kopf.Text = m_Titel;
         }
      }
      #endregion

      #region Formular-Eigenschaften
      /// <summary>
      /// Initialisieren der Variablen u. Speichermedien anzeigen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void Transfer_Load(object sender, EventArgs e)
      {
         FilterFuellen();

         // No working directory means starting at the drive list. A directory that does not exist
         // cancels the dialog.
         if (WorkingDirectory.Equals(string.Empty))
            GetAllDrives();
         else
         {
            if (!Directory.Exists(WorkingDirectory))
            {
               MeldungAnzeigen(WorkingDirectory + "\r\nnicht vorhanden");
               DialogResult = DialogResult.Cancel;
               Dispose();
               return;
            }
            ErstesFuellen();
         }

         // Save dialogs always prompt before overwriting, whatever OverwritePrompt was set to.
         // This runs before the Export/Import branch below changes LadenDialog, so those modes
         // keep the value in effect here.
         if (!LadenDialog)
            m_OverwritePrompt = true;

         BTN_OK.Text = m_OKButtonText;
         // Must run after the tree is filled: GetFilesAndFolder empties TXT_Dateiname on every
         // listing, so an earlier assignment would be lost.
         TXT_Dateiname.Text = string.IsNullOrEmpty(m_saveAs) ? m_FileName : m_saveAs;

         string OkButtonAusschrift = string.Empty;
         // "Export" forces save mode and "Import" load mode. Both show the file name box, because
         // LadenDialog becomes false.
         if (m_OKButtonText == "Export")
         {
            OkButtonAusschrift = " nach:   ";
            m_LoadSave = DialogType.Speichern;
            LadenDialog = false;
         }
         else if (m_OKButtonText == "Import")
         {
            OkButtonAusschrift = " von: ";
            m_LoadSave = DialogType.Laden;
            LadenDialog = false;
         }
         else OkButtonAusschrift = " nach:      ";
         LBL_Kopf.Text = m_Titel;
         LBL_Export.Text = m_OKButtonText + OkButtonAusschrift;

         TXT_Dateiname.Visible = !LadenDialog;
         LBL_Speichern.Visible = !LadenDialog;

         BildLaden = LadenDialog;
         // The preview area stays only when loading with PreviewWindow on.
         if (!LadenDialog | !m_PreviewWindow)
         {
            LBL_Export.Text = "Speichern nach:";
            TXT_Dateiname.Text = string.IsNullOrEmpty(m_saveAs) ? m_FileName : m_saveAs;
            FensterKleiner();
         }

      }
      /// <summary>
      /// Schließt Picture-Fenster b. Einspeichern einer Datei
      /// </summary>
      private void FensterKleiner()
      {
         // Widths are set while the client area is still full size, so the right-anchored controls
         // keep their margins when Width shrinks. TXT_Dateiname becomes 1214 - 163 - 12 = 1039
         // wide and then stays 12 pixels from the new edge. Width 640 cuts off the preview panel,
         // which starts at x 639.
         folderViewer.Width = ClientSize.Width;
         TXT_Dateiname.Width = ClientSize.Width - TXT_Dateiname.Location.X - 12;
         PNL_Filter.Width = ClientSize.Width;
         Width = 640;
         BTN_PIC_Fit.Visible = false;
         BTN_PIC_Original.Visible = false;
      }
      /// <summary>
      /// Generieren d. Filterliste f. vordefinierte u. VD-Versions-Filter
      /// </summary>
      private void FilterGenerieren()
      {
         if (!string.IsNullOrEmpty(m_Filter))
         {
            // The filter comes in "description|pattern" pairs, and a trailing unpaired item is
            // ignored. "Zeichnung (*.vdml)|*.vdml|Alle|*.*" gives {"Zeichnung (*.vdml)": ".vdml",
            // "Alle": ".*"}. A repeated description makes Dictionary.Add throw.
            var Liste = m_Filter.Split(Convert.ToChar("|"));
            for (int i = 0; i < Liste.Length - 1; i += 2)
            {
               FilterListe.Add(Liste[i], Liste[i + 1].TrimStart(Convert.ToChar("*")));
            }
         }
         if (m_VDVersionUse)
         {
            foreach (var item in VDVersionListe)
            {
               // Keys look like "DXF 2010 (*.dxf)". The four DXF entries share ".dxf", so only the
               // key tells the versions apart.
               FilterListe.Add(item.Key + " (*" + item.Value + ")", item.Value);
            }
         }
      }
      /// <summary>
      /// Filterliste füllen mit gültigen Filterwerten
      /// </summary>
      private void FilterFuellen()
      {
         FilterGenerieren();

         int FilterNummer = 0;
         if (FilterListe != null & FilterListe.Count > 0)
         {
            foreach (var item in FilterListe)
            {
               CBO_Filter.Items.Add(item.Key);
               // Wenn Endung von Dateiname zu Filterendung passt dann nehmen
               if ((!Path.GetExtension(TXT_Dateiname.Text).Equals(string.Empty) & item.Value.Contains(Path.GetExtension(TXT_Dateiname.Text))) |
                  (!m_DefaultExt.Equals(String.Empty) & item.Value.Contains(m_DefaultExt)))
               {
                  FilterNummer = CBO_Filter.Items.Count - 1;
               }
            }
            // This raises CBO_Filter_SelectedIndexChanged. During Load the tree is still empty, so
            // only m_Filter is updated there.
            CBO_Filter.SelectedIndex = FilterNummer;
         }

         if (CBO_Filter.Items.Count == 0)
         {
            CBO_Filter.Visible = false;
            LBL_Filter.Visible = false;
         }
      }
      /// <summary>
      /// TreeView mit Daten füllen und Expand einleiten
      /// </summary>
      private void ErstesFuellen()
      {
         folderViewer.Nodes.Clear();

         TreeNode tn;
         // fühere Verzeichniseintrag hinzu
         if (!string.IsNullOrEmpty(WorkingDirectory))
         {
            tn = new TreeNode(ParentAnzeige);
            tn.Tag = ParentAnzeige;
            tn.ImageIndex = 0;
            folderViewer.Nodes.Add(tn);
         }
         tn = new TreeNode(WorkingDirectory);
         tn.Tag = WorkingDirectory;

         folderViewer.ImageIndex = GetIconOfFile_Folder(WorkingDirectory);
         folderViewer.Nodes.Add(tn);
         folderViewer.SelectedNode = tn;
         GetFilesAndFolder(tn, WorkingDirectory);
         // Detach the expand handler while expanding the working-directory node: GetFilesAndFolder
         // has just filled it, and the handler would clear and list it again. Index 1 is that node
         // because ErstesFuellen only runs with a non-empty WorkingDirectory, so ".." always sits
         // at index 0.
         folderViewer.BeforeExpand -= new TreeViewCancelEventHandler(FolderAndFiles_treeView_BeforeExpand);
         folderViewer.Nodes[1].Expand();
         folderViewer.BeforeExpand += new TreeViewCancelEventHandler(FolderAndFiles_treeView_BeforeExpand);
         folderViewer.Nodes[0].EnsureVisible();
      }
      private void folderViewer_AfterSelect(object sender, TreeViewEventArgs e)
      {
         // The ".." entry is only for navigation and never becomes the path.
         if (!folderViewer.SelectedNode.Tag.Equals(ParentAnzeige))
         {
            LBL_Path.Text = folderViewer.SelectedNode.Tag.ToString();
            // Set only when the selected node is an existing file; BTN_OK_Click reads it.
            DateiAusgewaehlt = File.Exists(LBL_Path.Text);
            if (DateiAusgewaehlt)
            {
               TXT_Dateiname.Text = Path.GetFileName(LBL_Path.Text);

               if (m_PreviewWindow)
               {
                  string file = folderViewer.SelectedNode.Tag.ToString();
                  PIC_Preview.Image = null;
                  // The empty-extension test is needed because every string contains the empty
                  // string, so files without an extension would otherwise pass.
                  if (BilderTypen.Contains(Path.GetExtension(file).ToLower()) & Path.GetExtension(file) != string.Empty)
                  {
                     try
                     {
                        Image image = Image.FromFile(file);
                        PIC_Preview.Image = image;
                        TXT_Bild_Groesse.Text = image.Height.ToString() + " x " + image.Width.ToString();
                        // The handler ignores its arguments, so null is enough to apply the
                        // fit-to-panel view.
                        BTN_PIC_Max_Min_Click(null, null);    // Bild auf Fenstergröße anpassen
                     }
                     catch (Exception ex)
                     {
                        PIC_Preview.BackgroundImage = null;
                        MeldungAnzeigen(ex.Message.ToString());
                     }
                  }
               }
            }
         }
      }
      /// <summary>
      /// Ermitteln d. verfügbaren Laufwerke/Speichermedien
      /// </summary>
      void GetAllDrives()
      {
         // Read the all logical drive on your pc. 
         DriveInfo[] allDrives = DriveInfo.GetDrives();

         // Clear the nodes.
         folderViewer.Nodes.Clear();
         string DesktopPfad = "C:\\Users\\" + Environment.UserName.ToString() + "\\Desktop";

         // create node for desktop folder.
         TreeNode N = new TreeNode();
         N.Text = "Desktop";
         N.Tag = DesktopPfad;
         N.ImageIndex = GetIconOfFile_Folder(DesktopPfad);
         N.SelectedImageIndex = N.ImageIndex;
         // A placeholder child makes the node show an expander before it has been read.
         N.Nodes.Add(" ");
         folderViewer.Nodes.Add(N);

         // Loop for add all physical drives into treeview
         foreach (DriveInfo d in allDrives)
         {
            // In usb mode only removable drives are listed; the desktop node is always added
            // first.
            if (m_driveType == DriveType.usb)
            {
               if (d.DriveType != System.IO.DriveType.Removable) continue;
            }

            N = new TreeNode();
            N.Text = d.Name;
            N.Tag = d.Name;
            N.ImageIndex = GetIconOfFile_Folder(d.Name);
            N.SelectedImageIndex = N.ImageIndex;

            // Add a dummy node in the treeview otherwise it not expand in treeview
            // and PlusMinus button not appear in the at node-entry of treeview.
            N.Nodes.Add(" ");

            // Add physical drive into treeview for start browsing
            folderViewer.Nodes.Add(N);
         }

         if (folderViewer.Nodes.Count == 0)
         {
            MeldungAnzeigen("Kein Speichermedium gefunden!");
            Dispose();
         }
         else
            folderViewer.SelectedNode = folderViewer.Nodes[0];
      }
      /// <summary>
      /// Ermitteln Icon d. aktuellen Pfades oder Datei
      /// </summary>
      /// <param name="Pfad"></param>
      /// <returns></returns>
      private int GetIconOfFile_Folder(string Pfad)
      {
         string zuPrüfen = Pfad;
         // Files are cached by extension and folders and drives by full path. So each folder gets
         // its own image list entry, while all files of one type share one.
         if (System.IO.File.Exists(Pfad)) zuPrüfen = System.IO.Path.GetExtension(Pfad);

         if (IconListe.ContainsKey(zuPrüfen)) IconNummer = IconListe[zuPrüfen];
         else
         {
            // Create new Stuct SHFILEINFO.
            SHFILEINFO fi = new SHFILEINFO();
            try
            {
               // Get the icon and icon type description for a normal file.
               IntPtr returnvalue = Win32.SHGetFileInfo(Pfad, 0,
                                                        ref fi, (uint)Marshal.SizeOf(fi),
                                                        Win32.SHGFI_ICON | Win32.SHGFI_LARGEICON);
               Icon icon1 = Icon.FromHandle(fi.hIcon);

               VerzeichnisseUndBilderListe.Images.Add(icon1);
               IconNummer = VerzeichnisseUndBilderListe.Images.Count - 1;
               IconListe.Add(zuPrüfen, IconNummer);
            }
            catch { IconNummer = 1; }
         }
         return IconNummer;
      }
      /// <summary>
      /// Lesen Daten aus treeview im Fall on Expanded
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      void FolderAndFiles_treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
      {
         // Removes the " " placeholder, or the previous listing, so the contents are current on
         // each expand.
         e.Node.Nodes.Clear();
         GetFilesAndFolder(e.Node, (string)e.Node.Tag);
         folderViewer.SelectedNode = e.Node;
      }
      private void VerzeichnissZurueck()
      {
         // Goes one level up: "D:\Daten\Bilder" becomes "D:\Daten". "D:\Daten" and "D:\" both end
         // as "D:", which is turned into "", meaning the drive list. A path without a backslash
         // after the first character stays unchanged.
         var x = WorkingDirectory.LastIndexOf('\\');
         if (x > 0)
         {
            WorkingDirectory = WorkingDirectory.Substring(0, x);
            if (WorkingDirectory.EndsWith(":")) WorkingDirectory = "";
         }
      }
      /// <summary>
      /// Lesen Daten u. einfügen in treeview
      /// </summary>
      /// <param name="tn"></param>
      /// <param name="Pfad"></param>
      void GetFilesAndFolder(TreeNode tn, string Pfad)
      {
         // Es werden ensprechende Variablen initialisiert
         PIC_Preview.Image = null;
         // Every listing, including expand and filter change, resets the preview and empties the
         // file name box.
         TXT_Bild_Groesse.Text = string.Empty;
         TXT_Bild_Hinweis.Text = string.Empty;
         TXT_Bild_Hinweis.BackColor = Color.White;
         TXT_Dateiname.Text = String.Empty;
         DateiAusgewaehlt = false;

         try
         {
            // A file path (a file node was selected when the filter changed) lists its folder into
            // the parent node instead, after clearing it.
            if (File.Exists(Pfad))
            {
               Pfad = Path.GetDirectoryName(Pfad);
               LBL_Path.Text = Pfad;
               tn = tn.Parent;
               tn.Nodes.Clear();
            }

            // Get folders
            string[] SubDirs = Directory.GetDirectories(Pfad);
            // Get files
            string[] AllFiles = Directory.GetFiles(Pfad);
            foreach (var dir in SubDirs)
            {
               TreeNode DirNode = new TreeNode();
               DirNode.Tag = dir;
               DirNode.Text = new DirectoryInfo(dir).Name;
               DirNode.ImageIndex = GetIconOfFile_Folder(dir);
               DirNode.SelectedImageIndex = DirNode.ImageIndex;
               // here puting a dummy node for make TreeView PlusMinnus button
               DirNode.Nodes.Add(" ");
               // add node into tn
               tn.Nodes.Add(DirNode);
            }
            foreach (var File in AllFiles)
            {
               // Shortcuts are hidden only in paths containing "Desktop".
               if (Path.GetExtension(File).Equals(".lnk")
                  && Pfad.Contains("Desktop")) continue;
               // An empty filter or ".*" lists every file; otherwise the extension must occur in
               // the selected filter's value.
               if (string.IsNullOrEmpty(m_Filter) || m_Filter.Equals(".*"))
               {
                  TreeNode FileNode = new TreeNode();
                  FileNode.Tag = File;
                  FileNode.Text = new FileInfo(File).Name;
                  FileNode.ImageIndex = GetIconOfFile_Folder(File);
                  FileNode.SelectedImageIndex = FileNode.ImageIndex;
                  tn.Nodes.Add(FileNode);
               }
               else
               {
                  // A non-empty m_Filter other than ".*" needs a selected combo entry, because its
                  // text is the FilterListe key.
                  var zuFiltern = FilterListe[CBO_Filter.SelectedItem.ToString()];
                  if (zuFiltern.Contains(Path.GetExtension(File).ToLower()))
                  {
                     TreeNode FileNode = new TreeNode();
                     FileNode.Tag = File;
                     FileNode.Text = new FileInfo(File).Name;
                     FileNode.ImageIndex = GetIconOfFile_Folder(File);
                     FileNode.SelectedImageIndex = FileNode.ImageIndex;
                     // Add node into parent node
                     tn.Nodes.Add(FileNode);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            MeldungAnzeigen(ex.Message.ToString());
         }
      }
      #endregion

      #region Events
      /// <summary>
      /// OK ausführen, überschreiben ?
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void BTN_OK_Click(object sender, EventArgs e)
      {
         bool istZuÜberschreiben = true;
         // Only a save dialog with the prompt on asks. Only a DialogResult of OK counts as consent
         // to overwrite.
         string Ordner = File.Exists(LBL_Path.Text) ? Path.GetDirectoryName(LBL_Path.Text) : LBL_Path.Text;
         if (File.Exists(Path.Combine(Ordner, TXT_Dateiname.Text)) && m_OverwritePrompt && !LadenDialog)
         {
            using (ObmenoMessageBox messageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.YesNo, "Datei " + TXT_Dateiname.Text + " schon vorhanden\r\n\r\nÜberschreiben ?", new Point(0, 0), new Size(720, 560)))
            {
               messageBox.ShowDialog();
               if (messageBox.DialogResult != DialogResult.OK) istZuÜberschreiben = false;
            }
         }

         if (istZuÜberschreiben)
         {
            // neue Pfadvariable
            SelectedPath = LBL_Path.Text;
            SaveAs = TXT_Dateiname.Text;
            // An extension is added only when the name has no dot at all. DefaultExt works with or
            // without a leading dot: "Plan" with "vdml" or ".vdml" gives "Plan.vdml".
            if (m_AddExtension && !SaveAs.Contains(".") && !string.IsNullOrEmpty(m_DefaultExt))
               SaveAs += "." + m_DefaultExt.TrimStart(Convert.ToChar("."));
            m_FileName = SaveAs;
            m_FileComplete = SelectedPath;
            // In save mode the name is appended to the folder. In load mode LBL_Path already holds
            // the selected node's full path.
            if (m_LoadSave == DialogType.Speichern) m_FileComplete = Path.Combine(Ordner, m_FileName);
            DialogResult = DialogResult.OK;
         }
         // Loading without a selected file clears name and full path. FileExtension and FilePath
         // handle this null.
         if (m_LoadSave == DialogType.Laden && !DateiAusgewaehlt)
         {
            m_FileName = null;
            m_FileComplete = null;
         }
      }
      /// <summary>
      /// Formular schließen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void BTN_Abbruch_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
      }
      /// <summary>
      /// Meldung anzeigen
      /// </summary>
      /// <param name="Meldungstext"></param>
      private void MeldungAnzeigen(string Meldungstext)
      {
         using (ObmenoMessageBox messageBox = new ObmenoMessageBox(MsgTitle.Strong, ButLayout.Ok, Meldungstext, new Point(0, 0), new Size(720, 560)))
         {
            messageBox.ShowDialog();
         }
      }
      /// <summary>
      /// Formluar Tastatur anzeigen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void TXT_Dateiname_Click(object sender, EventArgs e)
      {
         // Enum.Parse throws if the current language setting is not a member name of
         // eAldenorLanguage.
         string KeyboardLanguage = Cl_Global.languagesDict[(aldenor.Language.eAldenorLanguage)Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage)];
         TastaturAlpha.Eingabe(TXT_Dateiname, KeyboardLanguage);
      }
      /// <summary>
      /// Vordefinierte Filter durch User einstellen und anpassen
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void CBO_Filter_SelectedIndexChanged(object sender, EventArgs e)
      {
         TreeNode tn = folderViewer.SelectedNode;

         // Dateiname im Textbox mit Filterextension anpassen
         if (!string.IsNullOrEmpty(TXT_Dateiname.Text) &
            CBO_Filter.SelectedItem != null &          // sobald nicht gefüllt, Index auf -1 
            !FilterListe[CBO_Filter.SelectedItem.ToString()].Contains(";") &
            !FilterListe[CBO_Filter.SelectedItem.ToString()].Contains("*"))
         {
            // Swaps the typed name's extension for the filter's: "Plan.dwg" with "VDML (*.vdml)"
            // becomes "Plan.vdml". Filters with several extensions (";") or "*.*" leave the name
            // alone.
            TXT_Dateiname.Text = Path.GetFileNameWithoutExtension(TXT_Dateiname.Text) +
               FilterListe[CBO_Filter.SelectedItem.ToString()];

            if (m_VDVersionUse && CBO_Filter.SelectedItem.ToString().IndexOf("(") > 0)
               m_VDVersion = CBO_Filter.SelectedItem.ToString().Substring(0, CBO_Filter.SelectedItem.ToString().IndexOf("(") - 1);
         }
         // From the first selection on, m_Filter holds only the chosen extension (for example
         // ".vdml" or ".*"), no longer the "text|pattern" string. GetFilesAndFolder relies on this
         // when it tests for ".*".
         m_Filter = FilterListe[CBO_Filter.SelectedItem.ToString()];

         if (folderViewer.SelectedNode != null)
         {
            // Relist the selected node under the new filter.
            folderViewer.SelectedNode.Nodes.Clear();
            GetFilesAndFolder(folderViewer.SelectedNode, folderViewer.SelectedNode.Tag.ToString());
            folderViewer.SelectedNode.Expand();
         }
      }
      /// <summary>
      /// Auswahl d. Datentyp-Extension anpassen, wenn z.b. Ursprungsdatei .dwg nun gleich .vdml oder andersrum
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void CBO_DateiTyp_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Same renaming as CBO_Filter_SelectedIndexChanged, for a combo box whose items are
         // FilterListe keys. It does not relist the tree.
         ComboBox box = (ComboBox)sender;

         // Dateiname im Textbox mit Filterextension anpassen
         if (!string.IsNullOrEmpty(TXT_Dateiname.Text) &
            box.SelectedItem != null &          // sobald nicht gefüllt, Index auf -1 
            !FilterListe[box.SelectedItem.ToString()].Contains(";") &
            !box.SelectedItem.ToString().Contains("*.*"))
         {
            TXT_Dateiname.Text = Path.GetFileNameWithoutExtension(TXT_Dateiname.Text) +
               FilterListe[box.SelectedItem.ToString()];

            if (m_VDVersionUse)
               m_VDVersion = box.SelectedItem.ToString().Substring(0, box.SelectedItem.ToString().IndexOf("(") - 1);
         }
      }

      /// <summary>
      /// Movieren des Dialogfensters
      /// </summary>
      private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
      {
         FensterBewegen = true;
         // The grab offset inside the header keeps the same point of the window under the cursor
         // while dragging.
         MausPosition = new Point(e.X, e.Y);
      }
      private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
      {
         if (FensterBewegen)
         {
            Point MausVerändern = new Point((Control.MousePosition.X - MausPosition.X),
            (Control.MousePosition.Y - MausPosition.Y));
            Location = MausVerändern;
         }
      }
      private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
      {
         FensterBewegen = false;
      }
      /// <summary>
      /// Doppelklick in Tree
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void folderViewer_DoubleClick(object sender, EventArgs e)
      {
         // Only the ".." entry reacts. Its tag is "..", which Directory.Exists resolves against
         // the process's current directory.
         if (folderViewer.SelectedNode.Text.Equals(ParentAnzeige) && Directory.Exists(folderViewer.SelectedNode.Tag.ToString()))
         {
            DateiAusgewaehlt = false; // Vermeidung Doppelklick auf Verzeichnis ergibt immer DateiAusgewählt = true
            if (folderViewer.SelectedNode.Tag.ToString().Equals(ParentAnzeige))
            {
               VerzeichnissZurueck();
               // An empty WorkingDirectory means the top level: desktop and drives.
               if (WorkingDirectory.Equals(string.Empty))
                  GetAllDrives();
               else
                  ErstesFuellen();
            }
            else
            {
               WorkingDirectory = folderViewer.SelectedNode.Tag.ToString();
               ErstesFuellen();
            }
         }
      }

      /// <summary>
      /// Anpassung d. Bilder auf min bzw. max
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void BTN_PIC_Max_Min_Click(object sender, EventArgs e)
      {
         // Zoom with the box the size of the panel fits the whole picture and keeps its aspect
         // ratio.
         PNL_PictureBox.AutoScroll = false; // Anstatt Componentenscrollbar ein Button-Aufruf
         TXT_Bild_Hinweis.Text = "Größe angepaßt";
         TXT_Bild_Hinweis.BackColor = Color.Yellow;
         PIC_Preview.SizeMode = PictureBoxSizeMode.Zoom;
         PIC_Preview.Location = new Point(0, 0);
         PIC_Preview.Size = PNL_PictureBox.Size;
      }
      /// <summary>
      /// Anpassung d. Bilder auf original
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void BTN_PIC_Original_Click(object sender, EventArgs e)
      {
         PNL_PictureBox.AutoScroll = true;
         // AutoSize shows the picture at pixel size; the panel scrolls instead.
         PIC_Preview.SizeMode = PictureBoxSizeMode.AutoSize;
         TXT_Bild_Hinweis.Text = "Größe original";
         TXT_Bild_Hinweis.BackColor = Color.White;
      }
      #endregion
   }
}
