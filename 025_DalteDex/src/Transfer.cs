/*
 * Provides a modal dialog for choosing a folder and a file name to load, save, export or import,
 * with an optional image preview and a black header label that drags the window. Callers set
 * properties such as Title, Filter, DefaultExt, InitialDirectory and VDVersionUse before the form
 * loads. Transfer_Load then builds the filter list, fills the filter combo, and roots the tree
 * either at the working directory with a ".." entry above it or at Desktop plus the drives. Folder
 * nodes start with a dummy child and are filled on expansion by GetFilesAndFolder, and the
 * selected filter decides which files appear. Selecting a file copies its name into the name box,
 * and BTN_OK_Click then builds SelectedPath, SaveAs and FileComplete and closes the dialog.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using OBMENOTastatur;
using OBMENOMessageBoxen;
using OBMENO_Controls;

namespace DalteDex
{
    public class Transfer : Form
    {
        /// <summary>
        /// Offset of the cursor inside LBL_Kopf at mouse-down. LBL_Kopf_MouseMove subtracts it from
        /// the screen position so the form keeps the same grip point while it is dragged.
        /// </summary>
        private Point MausPosition;
        private TreeView folderViewer;
        /// <summary>
        /// Icons for the tree. InitializeComponent adds indexes 0 and 1, and GetIconOfFile_Folder
        /// appends shell icons after them, so fetched icons start at index 2.
        /// </summary>
        private ImageList VerzeichnisseUndBilderListe;
        private CustomButton BTN_Abbruch;
        private CustomButton BTN_OK;
        protected Label LBL_Kopf;
        private PictureBox PIC_OBMENO_Logo;
        private Label LBL_Speichern;
        private Label LBL_Export;
        private Label LBL_Path;
        private Label LBL_Filter;
        private ComboBox CBO_Filter;
        private Panel PNL_Filter;
        private TextBox TXT_Dateiname;
        private PictureBox PIC_Preview;
        private TextBox TXT_Bild_Groesse;
        private CustomButton BTN_PIC_Fit;
        private ImageList imageList;
        private CustomButton BTN_PIC_Original;
        private Panel PNL_PictureBox;
        private TextBox TXT_Bild_Hinweis;

        /// <summary>
        /// Folder reported back to the caller. BTN_OK_Click sets it from LBL_Path, and for Export
        /// and Import replaces it with the last picked file.
        /// </summary>
        private string m_selectedPath = string.Empty;
        private string m_saveAs = string.Empty;
        private DialogType m_LoadSave = DialogType.Laden;
        private string m_FileName = string.Empty;
        /// <summary>
        /// Full result path. It starts empty and is filled only in BTN_OK_Click, as SelectedPath
        /// combined with the final file name.
        /// </summary>
        private string m_FileComplete = string.Empty;
        private string m_Titel = string.Empty;
        private string m_DefaultExt = string.Empty;
        private string m_Filter = string.Empty;
        private string m_InitialDirectory = string.Empty;
        private string m_VDVersion = string.Empty;
        private bool m_VDVersionUse = false;
        private bool m_OverwritePrompt = true;
        private bool m_AddExtension = true;
        private bool m_PreviewWindow = false;
        private string m_OKButtonText = "OK";
        private string m_LBLExportText = string.Empty;
        /// <summary>
        /// When true, clicking the name box hands it to TastaturAlpha.Eingabe.
        /// </summary>
        private bool m_IsPAD = true;
        /// <summary>
        /// One-based index into the filter combo. 0 lets FilterFuellen pick the entry by file
        /// extension instead.
        /// </summary>
        private int m_FilterIndex = 0;

        /// <summary>
        /// Preview extensions, matched by substring against the lower-cased extension, so a file
        /// ending in ".PNG" matches.
        /// </summary>
        private string BilderTypen = ".jpg;.png;.bmp;.ico;.gif;.tif";

        /// <summary>
        /// Maps a format name to its extension. With VDVersionUse set, FilterGenerieren turns each
        /// pair into a combo entry such as "DXF2010 (*.dxf)" mapped to ".dxf". The four DXF entries
        /// therefore share one extension and differ only in the version text read back from the
        /// entry.
        /// </summary>
        private Dictionary<string, string> VDVersionListe = new Dictionary<string, string>()
        {
            {"VDML",".vdml"},
            {"vdcl",".vdcl"},
            {"VDF",".vdf"},
            {"VDI",".vdi"},
            {"DXF2010",".dxf"},
            {"DXF2004",".dxf"},
            {"DXF2000",".dxf"},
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
            {"HP-GL",".HPG"}
        };

        /// <summary>
        /// Icon cache. The key is a file extension, or ".directory" for any path that is not an
        /// existing file; the value is an index in VerzeichnisseUndBilderListe.
        /// </summary>
        private Dictionary<string, int> IconListe = new Dictionary<string, int>();
        private int IconNummer = 0;
        private IList<string> UsbDrives = new List<string>();
        /// <summary>
        /// Maps a filter description to its extension text, e.g. "Zeichnung|*.dxf" becomes
        /// "Zeichnung" mapped to ".dxf". The keys are also the combo items, so every lookup with
        /// CBO_Filter.SelectedItem relies on the two staying in step.
        /// </summary>
        private Dictionary<string, string> FilterListe = new Dictionary<string, string>();
        private string AuswahlFilter = string.Empty;
        private DriveType m_driveType = DriveType.normal;
        private Panel letzteAuswahl = null;
        private bool BildLaden = false;
        private bool FensterBewegen = false;
        private bool LadenDialog = true;
        private bool DateiAusgewaehlt = false;
        /// <summary>
        /// Text and tag of the node above the working directory. Double-clicking it moves up one
        /// folder.
        /// </summary>
        private string ParentAnzeige = "..";
        /// <summary>
        /// Folder the tree is rooted at. Empty means the tree shows Desktop and the drives instead.
        /// </summary>
        private string WorkingDirectory = "";
        private string AlterDateiname = "";
        private IContainer components = null;

        public Transfer()
        {
            InitializeComponent();
        }

        public Transfer(string buttonText, DriveType driveType)
        {
            InitializeComponent();
            m_OKButtonText = buttonText;
            m_driveType = driveType;
        }

        /// <summary>
        /// Delegates to the four-argument constructor with an empty default file name, so the tree
        /// starts at rootDir.
        /// </summary>
        public Transfer(string buttonText, string rootDir, bool eineDatei, bool Umbenennen)
            : this(buttonText, DriveType.normal, "", rootDir)
        {
            m_OKButtonText = buttonText;
        }

        public Transfer(string buttonText, DriveType driveType, string defaultFileName)
        {
            InitializeComponent();
            m_saveAs = defaultFileName;
            m_FileName = defaultFileName;
            m_OKButtonText = buttonText;
            m_driveType = driveType;
        }

        public Transfer(string buttonText, DriveType driveType, string defaultFileName, string rootDir)
        {
            InitializeComponent();
            m_saveAs = defaultFileName;
            m_FileName = defaultFileName;
            m_OKButtonText = buttonText;
            m_driveType = driveType;
            m_InitialDirectory = rootDir;
            WorkingDirectory = rootDir;
        }

        /// <summary>
        /// Pfad roots the tree, and Filter takes the "description|pattern" pairs that
        /// FilterGenerieren splits. Speichern selects save mode by clearing LadenDialog.
        /// </summary>
        public Transfer(string Pfad, string Datei, string Filter, bool Speichern)
        {
            InitializeComponent();
            m_FileName = Datei;
            m_Filter = Filter;
            m_InitialDirectory = Pfad;
            WorkingDirectory = Pfad;
            LadenDialog = !Speichern;
        }

        public string SelectedPath
        {
            get { return m_selectedPath; }
            set { m_selectedPath = value; }
        }

        public string SaveAs
        {
            get { return m_saveAs; }
            set { m_saveAs = value; }
        }

        public string FileName
        {
            get { return m_FileName; }
            // Writes through to the name box, so it works only after InitializeComponent, which
            // every constructor runs first.
            set { m_FileName = value; TXT_Dateiname.Text = m_FileName; }
        }

        /// <summary>
        /// Extension of FileComplete, e.g. ".dxf" for "D:\Daten\plan.dxf".
        /// </summary>
        public string FileExtension
        {
            get 
            {
                if (m_FileComplete != null)
                    return System.IO.Path.GetExtension(m_FileComplete);
                return null;
            }
        }

        public string FilePath
        {
            get 
            {
                if (m_FileComplete != null)
                    return System.IO.Path.GetDirectoryName(m_FileComplete);
                else
                    return SelectedPath;
            }
        }

        public string FileComplete
        {
            get 
            {
                return m_FileComplete;
            }
        }

        public string Title
        {
            set { m_Titel = value; }
        }

        public string DefaultExt
        {
            set { m_DefaultExt = value; }
        }

        public string Filter
        {
            set { m_Filter = value; }
        }

        public string InitialDirectory
        {
            // Also sets WorkingDirectory, which Transfer_Load uses to choose between the folder
            // view and the drive list, so it must be set before the form loads.
            set { m_InitialDirectory = value; WorkingDirectory = m_InitialDirectory; }
        }

        public string VDVersion
        {
            get { return m_VDVersion; }
            set { m_VDVersion = value; }
        }

        public bool VDVersionUse
        {
            // Must be set before the form loads, because FilterGenerieren reads m_VDVersionUse
            // during Transfer_Load. Setting it to false hides the filter panel and also disables
            // the name box.
            set 
            { 
                m_VDVersionUse = value; 
                PNL_Filter.Visible = m_VDVersionUse; 
                TXT_Dateiname.Enabled = m_VDVersionUse;
                if (m_VDVersionUse)
                    LBL_Filter.Text = "Version:";
            }
        }

        public bool OverwritePrompt
        {
            set { m_OverwritePrompt = value; }
        }

        public bool AddExtension
        {
            set { m_AddExtension = value; }
        }

        public bool PreviewWindow
        {
            set 
            {
                m_PreviewWindow = value; 
            }
        }

        public DialogType LoadSave
        {
            // Copies the current title into the header, so Title has to be set first for it to
            // show here. Transfer_Load writes the header again anyway.
            set 
            {
                m_LoadSave = value;
                if (m_LoadSave == DialogType.Speichern)
                    LadenDialog = false;
                LBL_Kopf.Text = m_Titel;
            }
        }

        public bool IsPAD
        {
            get { return m_IsPAD; }
            set { m_IsPAD = value; }
        }

        public int FilterIndex
        {
            get { return m_FilterIndex; }
            set { m_FilterIndex = value; }
        }

        private void Transfer_Load(object sender, EventArgs e)
        {
            // This runs before the switch below. A dialog that "Export" or "Import" switches to
            // save mode there therefore keeps whatever OverwritePrompt the caller set, and only
            // dialogs already in save mode get the prompt forced on.
            if (!LadenDialog)
                m_OverwritePrompt = true;

            BTN_OK.Text = m_OKButtonText;
            TXT_Dateiname.Text = m_saveAs;
            string Text2;
            // The button text picks the mode. "Export" and "Import" both show the name box with
            // their own label; any other text keeps the mode given through the constructor or
            // LoadSave.
            switch (m_OKButtonText)
            {
                case "Export":
                    Text2 = " nach:   ";
                    m_LoadSave = DialogType.Speichern;
                    LadenDialog = false;
                    LBL_Speichern.Text = "Export als:";
                    break;
                case "Import":
                    Text2 = " von: ";                    
                    m_LoadSave = DialogType.Laden;
                    LadenDialog = false;
                    LBL_Speichern.Text = "Import als:";
                    break;
                default:
                    Text2 = " nach:      ";
                    break;
            }
            LBL_Kopf.Text = m_Titel;
            LBL_Export.Text = m_OKButtonText + Text2;
            TXT_Dateiname.Visible = !LadenDialog;
            LBL_Speichern.Visible = !LadenDialog;
            BildLaden = LadenDialog;
            // The window shrinks in every case except a load dialog with PreviewWindow set; for
            // example, a save dialog with PreviewWindow true is still shrunk.
            if (!LadenDialog | !m_PreviewWindow)
            {
                LBL_Export.Text = "Speichern nach:";
                TXT_Dateiname.Text = m_FileName;
                // Vorschaufenster verkleinern
                FensterKleiner();
            }
            // Filtermoeglichkeiten des aktuellen Dialoges zu CBO_Filter hinzufügen
            FilterFuellen();
            // Herausfinden, welche Laufwerke vorhanden sind
            if (WorkingDirectory.Equals(string.Empty))
            {
                GetAllDrives();
            }
            else
            {
                // A missing start folder falls back to the drive list, and clearing
                // WorkingDirectory marks the tree as having no root folder.
                if (!Directory.Exists(WorkingDirectory))
                {
                    GetAllDrives();
                    WorkingDirectory = string.Empty;
                }
                else
                    ErstesFuellen();
            }
        }

        /// <summary>
        /// Stretches the tree, name box and filter panel to the full client width, then cuts the
        /// form to 640 wide. Their Left|Right anchors pull them in with the form, and the preview
        /// panel at x=639 ends up outside the visible area, with its two buttons hidden.
        /// </summary>
        private void FensterKleiner()
        {
            folderViewer.Width = ClientSize.Width;
            TXT_Dateiname.Width = ClientSize.Width - TXT_Dateiname.Location.X - 12;
            PNL_Filter.Width = ClientSize.Width;
            Width = 640;
            BTN_PIC_Fit.Visible = false;
            BTN_PIC_Original.Visible = false;
        }

        /// <summary>
        /// Fills FilterListe from the pairs in m_Filter and from VDVersionListe. For example,
        /// "Bilder|*.jpg;*.png|Alle|*.*" gives "Bilder" mapped to ".jpg;*.png" and "Alle" mapped to
        /// ".*", because TrimStart removes only the leading '*'. An unpaired last element is
        /// skipped, since the loop stops at Length-1. Dictionary.Add throws on a repeated
        /// description, so this must run once per dialog; FilterFuellen calls it from
        /// Transfer_Load.
        /// </summary>
        private void FilterGenerieren()
        {
            // Filter für Dialog erstellen ggfs bereits in Filter übergeben
            if (!string.IsNullOrEmpty(m_Filter))
            {
                string[] AktuellerFilter = m_Filter.Split('|');
                for (int i = 0; i < AktuellerFilter.Length - 1; i += 2)
                    FilterListe.Add(AktuellerFilter[i], AktuellerFilter[i + 1].TrimStart('*'));
            }
            // Voraussetzung für VDVersion
            if (m_VDVersionUse)
                foreach (KeyValuePair<string, string> VD in VDVersionListe)
                    FilterListe.Add(VD.Key + " (*" + VD.Value + ")", VD.Value);
        }

        private void FilterFuellen()
        {
            FilterGenerieren();
            int i = 0;
            if (FilterListe != null)
                if (FilterListe.Count > 0)
                {
                    // FilterIndex is one-based, so 2 selects the second item.
                    if (m_FilterIndex != 0)
                    {
                        foreach (KeyValuePair<string, string> Kvp in FilterListe)
                            CBO_Filter.Items.Add(Kvp.Key);
                        i = FilterIndex - 1;
                    }
                    else
                        foreach (KeyValuePair<string, string> Kvp in FilterListe)
                        {
                            CBO_Filter.Items.Add(Kvp.Key);
                            // The last entry whose extension text contains the name box's
                            // extension or DefaultExt wins. For example, "plan.dxf" with
                            // VDVersionUse matches all four DXF entries and ends on "DXF12
                            // (*.dxf)". Both empty-string checks matter, because Contains of an
                            // empty string is always true.
                            if ((!System.IO.Path.GetExtension(TXT_Dateiname.Text).Equals(string.Empty) & Kvp.Value.Contains(System.IO.Path.GetExtension(TXT_Dateiname.Text))) | 
                                (!m_DefaultExt.Equals(string.Empty) & Kvp.Value.Contains(m_DefaultExt)))
                                i = CBO_Filter.Items.Count - 1;
                        }
                    // Setting SelectedIndex raises CBO_Filter_SelectedIndexChanged, which may
                    // rewrite the file name and replaces m_Filter with the chosen extension text.
                    // The tree is still empty at this point, so that handler's refresh step does
                    // nothing.
                    CBO_Filter.SelectedIndex = i;
                }
            // With no filters, the combo and its label are hidden, and GetFilesAndFolder lists
            // every file because m_Filter stays empty.
            if (CBO_Filter.Items.Count == 0)
            {
                CBO_Filter.Visible = false;
                LBL_Filter.Visible = false;
            }
        }

        /// <summary>
        /// Roots the tree at WorkingDirectory, with the ".." node at index 0 and the folder at
        /// index 1. Both callers reach it only with a non-empty, existing WorkingDirectory, which
        /// Nodes[1] depends on. BeforeExpand is detached around the first Expand because the node
        /// is already filled, and the handler would otherwise clear and reload it.
        /// </summary>
        private void ErstesFuellen()
        {
            // Oberste Node einfügen
            folderViewer.Nodes.Clear();
            TreeNode tn;
            if (!string.IsNullOrEmpty(WorkingDirectory))
            {
                tn = new TreeNode(ParentAnzeige);
                tn.Tag = ParentAnzeige;
                tn.ImageIndex = 0;
                folderViewer.Nodes.Add(tn);
            }

            tn = new TreeNode(WorkingDirectory);
            tn.Tag = WorkingDirectory;
            // Sets the tree's default image index, which the folder node uses because it has no
            // index of its own.
            folderViewer.ImageIndex = GetIconOfFile_Folder(WorkingDirectory);
            folderViewer.Nodes.Add(tn);
            folderViewer.SelectedNode = tn;
            // Verzeichnisse in dieser Node einfügen
            GetFilesAndFolder(tn, WorkingDirectory);
            // Event zurücksetzen
            folderViewer.BeforeExpand -= new TreeViewCancelEventHandler(FolderAndFiles_treeView_BeforeExpand);
            // Erste Node öffnen
            folderViewer.Nodes[1].Expand();
            // Event wieder aktivieren
            folderViewer.BeforeExpand += new TreeViewCancelEventHandler(FolderAndFiles_treeView_BeforeExpand); 
            // Scrolls back to the top so the ".." node stays on screen after the expansion.
            folderViewer.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// Ignores the ".." node. For a file, LBL_Path ends up holding its folder and the name box
        /// its file name; for a folder, LBL_Path holds the folder itself.
        /// </summary>
        private void folderViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!folderViewer.SelectedNode.Tag.Equals(ParentAnzeige))
            {
                if (m_PreviewWindow)
                    // Preview leeren
                    PIC_Preview.Image = null;
                LBL_Path.Text = folderViewer.SelectedNode.Tag.ToString();
                DateiAusgewaehlt = File.Exists(LBL_Path.Text);
                if (DateiAusgewaehlt)
                {
                    // The file selected last is remembered. BTN_OK_Click hands it back as
                    // SelectedPath for Export and Import.
                    AlterDateiname = LBL_Path.Text;
                    TXT_Dateiname.Text = System.IO.Path.GetFileName(LBL_Path.Text);
                    LBL_Path.Text = System.IO.Path.GetDirectoryName(LBL_Path.Text);
                    if (m_PreviewWindow)
                    {
                        string Dateiname = folderViewer.SelectedNode.Tag.ToString();
                        // The empty-extension test is needed because Contains("") is true; the
                        // non-short-circuit '&' evaluates both sides.
                        if (BilderTypen.Contains(System.IO.Path.GetExtension(Dateiname).ToLower()) & System.IO.Path.GetExtension(Dateiname) != string.Empty)
                            try
                            {
                                Image Bild = Image.FromFile(Dateiname);
                                PIC_Preview.Image = Bild;
                                // Shows height first, e.g. "600 x 800" for an image 800 pixels
                                // wide.
                                TXT_Bild_Groesse.Text = Bild.Height.ToString() + " x " + Bild.Width.ToString();
                                // Opens each preview in fit mode. The handler ignores its
                                // arguments, so nulls are fine here.
                                BTN_PIC_Max_Min_Click(null, null);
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

        /// <summary>
        /// Replaces the tree with a Desktop node for the current user, built from a fixed C:\Users
        /// path, followed by the drives. Each node gets a single " " child so its expand arrow
        /// shows, and FolderAndFiles_treeView_BeforeExpand swaps that child for the real contents.
        /// </summary>
        private void GetAllDrives()
        {
            DriveInfo[] Drives;
            Drives = DriveInfo.GetDrives();
            folderViewer.Nodes.Clear();
            // Desktop einfügen
            string path = @"C:\Users\" + Environment.UserName.ToString() + @"\Desktop";
            TreeNode tn = new TreeNode();
            tn.Text = "Desktop";
            tn.Tag = path;
            tn.ImageIndex = GetIconOfFile_Folder(path);
            tn.SelectedImageIndex = tn.ImageIndex;
            tn.Nodes.Add(" ");
            folderViewer.Nodes.Add(tn);
            foreach (DriveInfo d in Drives)
            {
                // Skips a drive only when USB mode is on and the drive is not removable.
                if (!(m_driveType == DriveType.usb & !(d.DriveType == System.IO.DriveType.Removable)))
                {
                    tn = new TreeNode();
                    tn.Text = d.Name;
                    tn.Tag = d.Name;
                    tn.ImageIndex = GetIconOfFile_Folder(d.Name);
                    tn.SelectedImageIndex = tn.ImageIndex;
                    tn.Nodes.Add(" ");
                    folderViewer.Nodes.Add(tn);
                }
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
        /// Returns an image index for a path's icon and calls SHGetFileInfo at most once per cache
        /// key. Files share one icon per extension, while every directory, drive and non-existent
        /// path shares the ".directory" icon. For example, the first call with "C:\" caches key
        /// ".directory" at index 2, and every later folder gets 2 without a shell call. Any
        /// exception falls back to index 1.
        /// </summary>
        private int GetIconOfFile_Folder(string Pfad)
        {
            string Verzeichnis = Pfad;
            if (File.Exists(Pfad))
                Verzeichnis = System.IO.Path.GetExtension(Pfad);
            else
                Verzeichnis = ".directory";
            if (IconListe.ContainsKey(Verzeichnis))
                IconNummer = IconListe[Verzeichnis];
            else
            {
                try
                {
                    IntPtr tempImg;
                    var shinfo = new SHFILEINFO();
                    // Marshal.SizeOf passes the marshalled size of the struct as cbSizeFileInfo.
                    // SHGFI_ICON makes the call fill shinfo.hIcon.
                    tempImg = Win32.SHGetFileInfo(Pfad, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo),
                        Win32.SHGFI_ICON | Win32.SHGFI_LARGEICON);
                    Icon ico = Icon.FromHandle(shinfo.hIcon);
                    VerzeichnisseUndBilderListe.Images.Add(ico);
                    IconNummer = VerzeichnisseUndBilderListe.Images.Count - 1;
                    IconListe.Add(Verzeichnis, IconNummer);
                }
                catch
                {
                    IconNummer = 1;
                }
            }
            return IconNummer;
        }

        /// <summary>
        /// Replaces the node's children on every expansion, including the " " dummy the first time,
        /// so the listing reflects the disk at that moment. Selecting the node afterwards raises
        /// folderViewer_AfterSelect.
        /// </summary>
        private void FolderAndFiles_treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.Nodes.Clear();
            GetFilesAndFolder(e.Node, (string)e.Node.Tag);
            folderViewer.SelectedNode = e.Node;
        }

        /// <summary>
        /// Drops the last path segment. For example, "D:\Projekte\Plan" becomes "D:\Projekte", and
        /// "D:\Projekte" becomes "D:", which ends in ':' and is cleared so the caller shows the
        /// drive list. A path with no backslash after its first character stays unchanged.
        /// </summary>
        private void VerzeichnissZurueck()
        {
            int letzter = WorkingDirectory.LastIndexOf('\\');
            if (letzter > 0)
            {
                WorkingDirectory = WorkingDirectory.Substring(0, letzter);
                if (WorkingDirectory.EndsWith(":"))
                    WorkingDirectory = string.Empty;
            }
        }

        /// <summary>
        /// Adds subfolders (each with a dummy child) and then the files that pass the filter under
        /// tn. It first clears the preview and resets DateiAusgewaehlt.
        /// </summary>
        private void GetFilesAndFolder(TreeNode tn, string Pfad)
        {
            // Vorschau löschen
            this.PIC_Preview.Image = null;
            TXT_Bild_Groesse.Text = string.Empty;
            TXT_Bild_Hinweis.Text = string.Empty;
            TXT_Bild_Hinweis.BackColor = Color.White;
            DateiAusgewaehlt = false;
            try
            {
                // When given a file path, e.g. from CBO_Filter_SelectedIndexChanged while a file
                // is selected, it clears the parent node and lists the file's folder into it
                // instead.
                if (File.Exists(Pfad))
                {
                    Pfad = System.IO.Path.GetDirectoryName(Pfad);
                    LBL_Path.Text = Pfad;
                    tn = tn.Parent;
                    tn.Nodes.Clear();
                }
                // Both listings are read before any node is added, so an I/O error such as a drive
                // that is not ready leaves tn without children and only shows the message.
                string[] directories = Directory.GetDirectories(Pfad);
                string[] files = Directory.GetFiles(Pfad);

                foreach (string di in directories)
                {
                    TreeNode tn2 = new TreeNode();
                    tn2.Tag = di;
                    tn2.Text = new DirectoryInfo(di).Name;
                    tn2.ImageIndex = GetIconOfFile_Folder(di);
                    tn2.SelectedImageIndex = tn2.ImageIndex;
                    tn2.Nodes.Add(" ");
                    tn.Nodes.Add(tn2);
                }

                foreach (string fi in files)
                {
                    // Shortcut files are hidden in any folder whose path contains "Desktop".
                    if (!(System.IO.Path.GetExtension(fi).Equals(".lnk") & Pfad.Contains("Desktop")))
                    {
                        // ".*" is what a "*.*" pattern becomes after FilterGenerieren strips the
                        // leading '*'. Both that value and an empty filter list every file.
                        if (string.IsNullOrEmpty(m_Filter) | m_Filter.Equals(".*"))
                        {
                            TreeNode tn2 = new TreeNode();
                            tn2.Tag = fi;
                            tn2.Text = new FileInfo(fi).Name;
                            tn2.ImageIndex = GetIconOfFile_Folder(fi);
                            tn2.SelectedImageIndex = tn2.ImageIndex;
                            tn.Nodes.Add(tn2);
                        }
                        else
                        {
                            string FileEndung = System.IO.Path.GetExtension(fi);
                            // Matches the lower-cased extension by substring in the selected
                            // filter text, e.g. ".png" is found in ".jpg;*.png", so filters with
                            // several patterns work.
                            if (FilterListe[CBO_Filter.SelectedItem.ToString()].Contains(FileEndung.ToLower()))
                            {
                                TreeNode tn2 = new TreeNode();
                                tn2.Tag = fi;
                                tn2.Text = new FileInfo(fi).Name;
                                tn2.ImageIndex = GetIconOfFile_Folder(fi);
                                tn2.SelectedImageIndex = tn2.ImageIndex;
                                tn.Nodes.Add(tn2);
                            }
                        }
                    }
                }
            }
            catch (Exception E)
            {
                MeldungAnzeigen(E.Message.ToString());
            }
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            bool Weiter = true;
            // Appends the selected filter's extension to a name that has none, e.g. "plan" with
            // "PDF (*.pdf)" becomes "plan.pdf".
            if (System.IO.Path.GetExtension(TXT_Dateiname.Text) == "" & CBO_Filter.SelectedIndex != -1)
                TXT_Dateiname.Text += FilterListe[CBO_Filter.SelectedItem.ToString()];
            // Asks only in save mode. Any answer other than OK on the Nein/Ja box keeps the dialog
            // open with nothing assigned.
            if (File.Exists(Path.Combine(LBL_Path.Text, TXT_Dateiname.Text)) & m_OverwritePrompt & !LadenDialog)
                using (ObmenoMessageBox Msg = new ObmenoMessageBox(MsgTitle.Frage, ButLayout.Nein_Ja, "Datei " + TXT_Dateiname.Text + " schon vorhanden\r\n\r\nÜberschreiben ?", new Point(0, 0), new Size(720, 560)))
                {
                    Msg.ShowDialog();
                    if (Msg.DialogResult != DialogResult.OK)
                        Weiter = false;
                    Msg.Dispose();
                }
            if (Weiter)
            {
                SelectedPath = LBL_Path.Text;
                SaveAs = TXT_Dateiname.Text;
                // DefaultExt is added only when the name contains no dot at all. For example,
                // "plan" with "dxf" or ".dxf" becomes "plan.dxf", and with LBL_Path "D:\Daten"
                // FileComplete becomes "D:\Daten\plan.dxf".
                if (m_AddExtension & !SaveAs.Contains(".") & !string.IsNullOrEmpty(m_DefaultExt))
                    SaveAs = SaveAs + "." + m_DefaultExt.TrimStart('.');
                m_FileName = SaveAs;
                m_FileComplete = SelectedPath;
                m_FileComplete = System.IO.Path.Combine(m_FileComplete, m_FileName);
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }

            // This runs even when overwriting was declined. For Export and Import, SelectedPath
            // ends up as the last file picked in this dialog, or empty if none was picked.
            switch (m_OKButtonText)
            {
                case "Export":
                    SelectedPath = AlterDateiname;
                    break;
                case "Import":
                    SelectedPath = AlterDateiname;
                    break;
            }
        }

        /// <summary>
        /// Also wired to clicks on the logo in the header.
        /// </summary>
        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shows a modal error box at a fixed position and size, and blocks until it is closed.
        /// </summary>
        private void MeldungAnzeigen(string Meldungstext)
        {
            using (ObmenoMessageBox Soft_err = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OK, Meldungstext, new Point(0, 0), new Size(720, 560)))
            {
                Soft_err.ShowDialog();
                Soft_err.Dispose();
            }
        }

        private void TXT_Dateiname_Click(object sender, EventArgs e)
        {
            if (IsPAD)
                TastaturAlpha.Eingabe(TXT_Dateiname);
        }

        /// <summary>
        /// If the entry has a single extension and is not a "*.*" entry, swaps the name's
        /// extension, e.g. "plan.dxf" with "PDF (*.pdf)" becomes "plan.pdf". With VDVersionUse,
        /// m_VDVersion becomes the text before " (": for "DXF2010 (*.dxf)", IndexOf("(") is 8, so
        /// Substring(0, 7) gives "DXF2010".
        /// </summary>
        private void CBO_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeNode Knoten = folderViewer.SelectedNode;
            // Ggfs Datei welche im Feld Dateiname steht umbenennen
            if (!string.IsNullOrEmpty(TXT_Dateiname.Text))
                if (CBO_Filter.SelectedItem != null)
                    if (!FilterListe[CBO_Filter.SelectedItem.ToString()].Contains(";"))
                        if (!CBO_Filter.SelectedItem.ToString().Contains("*.*"))
                        {
                            TXT_Dateiname.Text = System.IO.Path.GetFileNameWithoutExtension(TXT_Dateiname.Text) + FilterListe[CBO_Filter.SelectedItem.ToString()];
                            if (m_VDVersionUse)
                                m_VDVersion = CBO_Filter.SelectedItem.ToString().Substring(0, CBO_Filter.SelectedItem.ToString().IndexOf("(") - 1);
                        }

            // From here on m_Filter holds the extension text rather than the original pattern
            // list. GetFilesAndFolder only compares it with empty and ".*", and looks up the combo
            // entry for matching.
            m_Filter = FilterListe[CBO_Filter.SelectedItem.ToString()];

            if (folderViewer.SelectedNode != null)
            {
                // Reloads the selected node with the new filter. If the node was collapsed, Expand
                // also raises BeforeExpand, which loads it once more.
                folderViewer.SelectedNode.Nodes.Clear();
                GetFilesAndFolder(folderViewer.SelectedNode, folderViewer.SelectedNode.Tag.ToString());
                folderViewer.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// Does the same renaming as the first part of CBO_Filter_SelectedIndexChanged, for
        /// whichever ComboBox raised it, but leaves m_Filter and the tree unchanged.
        /// </summary>
        private void CBO_DateiTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox KW = (ComboBox)sender;
            if (!String.IsNullOrEmpty(TXT_Dateiname.Text))
                if (KW.SelectedItem != null)
                    if (!FilterListe[KW.SelectedItem.ToString()].Contains(";"))
                        if (!KW.SelectedItem.ToString().Contains("*.*"))
                        {
                            TXT_Dateiname.Text = System.IO.Path.GetFileNameWithoutExtension(TXT_Dateiname.Text) + FilterListe[KW.SelectedItem.ToString()];
                            if (m_VDVersionUse)
                                m_VDVersion = KW.SelectedItem.ToString().Substring(0, KW.SelectedItem.ToString().IndexOf("(") - 1);
                        }
        }

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            // Stores the press point relative to the label, which sits at the form's top-left
            // corner.
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        // Eine Datei wurde doppelt angeklickt
        private void folderViewer_DoubleClick(object sender, EventArgs e)
        {
            // Verzeichnis zurückgehen
            if (folderViewer.SelectedNode.Text.Equals(ParentAnzeige))
            {
                // Only the ".." node reacts. Its tag ".." is checked as a directory relative to
                // the process's current directory.
                if (Directory.Exists(folderViewer.SelectedNode.Tag.ToString()))
                {
                    DateiAusgewaehlt = false;
                    // Wenn ".." gedrueck wurde z.B. ..\..
                    if (folderViewer.SelectedNode.Tag.ToString().Equals(ParentAnzeige))
                    {
                        // Moves the root up one level: an empty result shows the drives, otherwise
                        // the tree is rebuilt at the parent folder.
                        VerzeichnissZurueck();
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
        }

        /// <summary>
        /// Fits the image inside the panel; scrolling is turned off because the picture box is made
        /// the same size as the panel.
        /// </summary>
        private void BTN_PIC_Max_Min_Click(object sender, EventArgs e)
        {
            // Preview auf Fenstergrösse ausdehnen
            PNL_PictureBox.AutoScroll = false;
            TXT_Bild_Hinweis.Text = "Größe angepaßt";
            TXT_Bild_Hinweis.BackColor = Color.Yellow;
            PIC_Preview.SizeMode = PictureBoxSizeMode.Zoom;
            // Picturbox auf Panel ausrichten
            PIC_Preview.Location = new Point(0, 0);
            // Picturbox Grösse wie Panelgroesse machen
            PIC_Preview.Size = PNL_PictureBox.Size;
        }

        /// <summary>
        /// AutoSize grows the picture box to the image's own size, and AutoScroll lets the panel
        /// scroll over it.
        /// </summary>
        private void BTN_PIC_Original_Click(object sender, EventArgs e)
        {
            // Preview auf Originalgrösse einstellen
            PNL_PictureBox.AutoScroll = true;
            PIC_Preview.SizeMode = PictureBoxSizeMode.AutoSize;
            TXT_Bild_Hinweis.Text = "Größe original";
            TXT_Bild_Hinweis.BackColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the full 1214×660 form, with the tree on the left and the preview panel from
        /// x=639. It also hooks up the tree's BeforeExpand, AfterSelect and DoubleClick handlers,
        /// the header drag handlers, and the logo click that cancels like Abbruch.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Transfer));
            folderViewer = new TreeView();
            VerzeichnisseUndBilderListe = new ImageList(components);
            LBL_Kopf = new Label();
            LBL_Speichern = new Label();
            LBL_Export = new Label();
            LBL_Path = new Label();
            LBL_Filter = new Label();
            CBO_Filter = new ComboBox();
            PNL_Filter = new Panel();
            TXT_Dateiname = new TextBox();
            TXT_Bild_Groesse = new TextBox();
            imageList = new ImageList(components);
            PIC_Preview = new PictureBox();
            PIC_OBMENO_Logo = new PictureBox();
            PNL_PictureBox = new Panel();
            TXT_Bild_Hinweis = new TextBox();
            BTN_PIC_Original = new CustomButton();
            BTN_PIC_Fit = new CustomButton();
            BTN_OK = new CustomButton();
            BTN_Abbruch = new CustomButton();
            PNL_Filter.SuspendLayout();
            ((ISupportInitialize)PIC_Preview).BeginInit();
            ((ISupportInitialize)PIC_OBMENO_Logo).BeginInit();
            PNL_PictureBox.SuspendLayout();
            SuspendLayout();
            // folderViewer
            folderViewer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            folderViewer.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            folderViewer.ImageIndex = 0;
            folderViewer.ImageList = VerzeichnisseUndBilderListe;
            folderViewer.Location = new Point(0, 26);
            folderViewer.Name = "folderViewer";
            folderViewer.SelectedImageIndex = 0;
            folderViewer.Size = new Size(633, 458);
            folderViewer.TabIndex = 0;
            folderViewer.BeforeExpand += new TreeViewCancelEventHandler(FolderAndFiles_treeView_BeforeExpand);
            folderViewer.AfterSelect += new TreeViewEventHandler(folderViewer_AfterSelect);
            folderViewer.DoubleClick += new EventHandler(folderViewer_DoubleClick);
            // VerzeichnisseUndBilderListe
            VerzeichnisseUndBilderListe.Images.AddRange(new Image[] { new Bitmap(16, 16), new Bitmap(16, 16) }); // blank placeholders (image list resource missing)
            VerzeichnisseUndBilderListe.TransparentColor = Color.Transparent;
            VerzeichnisseUndBilderListe.Images.SetKeyName(0, "fold2.ico");
            VerzeichnisseUndBilderListe.Images.SetKeyName(1, "all.ico");
            // LBL_Kopf
            LBL_Kopf.BackColor = Color.Black;
            LBL_Kopf.Dock = DockStyle.Top;
            LBL_Kopf.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LBL_Kopf.ForeColor = Color.White;
            LBL_Kopf.Location = new Point(0, 0);
            LBL_Kopf.Name = "LBL_Kopf";
            LBL_Kopf.Size = new Size(1214, 25);
            LBL_Kopf.TabIndex = 6;
            LBL_Kopf.TextAlign = ContentAlignment.MiddleLeft;
            LBL_Kopf.MouseDown += new MouseEventHandler(LBL_Kopf_MouseDown);
            LBL_Kopf.MouseMove += new MouseEventHandler(LBL_Kopf_MouseMove);
            LBL_Kopf.MouseUp += new MouseEventHandler(LBL_Kopf_MouseUp);
            // LBL_Speichern
            LBL_Speichern.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LBL_Speichern.Location = new Point(27, 508);
            LBL_Speichern.Name = "LBL_Speichern";
            LBL_Speichern.Size = new Size(130, 23);
            LBL_Speichern.TabIndex = 11;
            LBL_Speichern.Text = "Dateiname :";
            // LBL_Export
            LBL_Export.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LBL_Export.Location = new Point(403, 608);
            LBL_Export.Name = "LBL_Export";
            LBL_Export.Size = new Size(143, 27);
            LBL_Export.TabIndex = 10;
            LBL_Export.Text = "Speichern nach:";
            LBL_Export.Visible = false;
            // LBL_Path
            LBL_Path.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LBL_Path.BackColor = Color.White;
            LBL_Path.BorderStyle = BorderStyle.Fixed3D;
            LBL_Path.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LBL_Path.Location = new Point(577, 608);
            LBL_Path.Name = "LBL_Path";
            LBL_Path.Size = new Size(460, 27);
            LBL_Path.TabIndex = 9;
            LBL_Path.Text = " ";
            LBL_Path.Visible = false;
            // LBL_Filter
            LBL_Filter.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LBL_Filter.Location = new Point(27, 12);
            LBL_Filter.Name = "LBL_Filter";
            LBL_Filter.Size = new Size(103, 23);
            LBL_Filter.TabIndex = 18;
            LBL_Filter.Text = "Filter:";
            // CBO_Filter
            CBO_Filter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CBO_Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            CBO_Filter.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CBO_Filter.FormattingEnabled = true;
            CBO_Filter.Location = new Point(161, 9);
            CBO_Filter.Name = "CBO_Filter";
            CBO_Filter.Size = new Size(460, 28);
            CBO_Filter.TabIndex = 19;
            CBO_Filter.SelectedIndexChanged += new EventHandler(CBO_Filter_SelectedIndexChanged);
            // PNL_Filter
            PNL_Filter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PNL_Filter.Controls.Add(CBO_Filter);
            PNL_Filter.Controls.Add(LBL_Filter);
            PNL_Filter.Location = new Point(0, 537);
            PNL_Filter.Name = "PNL_Filter";
            PNL_Filter.Size = new Size(633, 44);
            PNL_Filter.TabIndex = 20;
            // TXT_Dateiname
            TXT_Dateiname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TXT_Dateiname.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TXT_Dateiname.Location = new Point(163, 505);
            TXT_Dateiname.Name = "TXT_Dateiname";
            TXT_Dateiname.Size = new Size(460, 26);
            TXT_Dateiname.TabIndex = 21;
            TXT_Dateiname.Click += new EventHandler(TXT_Dateiname_Click);
            // TXT_Bild_Groesse
            TXT_Bild_Groesse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TXT_Bild_Groesse.BorderStyle = BorderStyle.FixedSingle;
            TXT_Bild_Groesse.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TXT_Bild_Groesse.Location = new Point(1084, 483);
            TXT_Bild_Groesse.Multiline = true;
            TXT_Bild_Groesse.Name = "TXT_Bild_Groesse";
            TXT_Bild_Groesse.Size = new Size(128, 22);
            TXT_Bild_Groesse.TabIndex = 23;
            TXT_Bild_Groesse.TextAlign = HorizontalAlignment.Center;
            // imageList
            imageList.Images.Add(new Bitmap(16, 16)); // blank placeholder (image list resource missing)
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "arrow_out.png");
            // PIC_Preview
            PIC_Preview.BackColor = Color.White;
            PIC_Preview.BackgroundImageLayout = ImageLayout.None;
            PIC_Preview.Location = new Point(0, 0);
            PIC_Preview.Name = "PIC_Preview";
            PIC_Preview.Size = new Size(573, 458);
            PIC_Preview.SizeMode = PictureBoxSizeMode.AutoSize;
            PIC_Preview.TabIndex = 22;
            PIC_Preview.TabStop = false;
            // PIC_OBMENO_Logo
            PIC_OBMENO_Logo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PIC_OBMENO_Logo.BackColor = Color.Black;
            PIC_OBMENO_Logo.Image = (Image)resources.GetObject("PIC_OBMENO_Logo.Image");
            PIC_OBMENO_Logo.Location = new Point(1177, 0);
            PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
            PIC_OBMENO_Logo.Size = new Size(25, 25);
            PIC_OBMENO_Logo.SizeMode = PictureBoxSizeMode.Zoom;
            PIC_OBMENO_Logo.TabIndex = 7;
            PIC_OBMENO_Logo.TabStop = false;
            PIC_OBMENO_Logo.Click += new EventHandler(BTN_Abbruch_Click);
            // PNL_PictureBox
            PNL_PictureBox.BackColor = Color.White;
            PNL_PictureBox.BorderStyle = BorderStyle.FixedSingle;
            PNL_PictureBox.Controls.Add(PIC_Preview);
            PNL_PictureBox.Location = new Point(639, 26);
            PNL_PictureBox.Name = "PNL_PictureBox";
            PNL_PictureBox.Size = new Size(573, 458);
            PNL_PictureBox.TabIndex = 26;
            // TXT_Bild_Hinweis
            TXT_Bild_Hinweis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TXT_Bild_Hinweis.BorderStyle = BorderStyle.FixedSingle;
            TXT_Bild_Hinweis.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TXT_Bild_Hinweis.Location = new Point(956, 483);
            TXT_Bild_Hinweis.Multiline = true;
            TXT_Bild_Hinweis.Name = "TXT_Bild_Hinweis";
            TXT_Bild_Hinweis.Size = new Size(128, 22);
            TXT_Bild_Hinweis.TabIndex = 27;
            TXT_Bild_Hinweis.TextAlign = HorizontalAlignment.Center;
            // BTN_PIC_Original
            BTN_PIC_Original.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BTN_PIC_Original.BackColor = Color.WhiteSmoke;
            BTN_PIC_Original.CornerRadius = 32;
            BTN_PIC_Original.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BTN_PIC_Original.Location = new Point(784, 505);
            BTN_PIC_Original.Name = "BTN_PIC_Original";
            BTN_PIC_Original.RoundCorners = Corners.All;
            BTN_PIC_Original.Size = new Size(54, 54);
            BTN_PIC_Original.TabIndex = 25;
            BTN_PIC_Original.Text = "1:1";
            BTN_PIC_Original.Click += new EventHandler(BTN_PIC_Original_Click);
            // BTN_PIC_Fit
            BTN_PIC_Fit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BTN_PIC_Fit.BackColor = Color.WhiteSmoke;
            BTN_PIC_Fit.CornerRadius = 32;
            BTN_PIC_Fit.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BTN_PIC_Fit.ImageIndex = 0;
            BTN_PIC_Fit.ImageList = imageList;
            BTN_PIC_Fit.Location = new Point(857, 505);
            BTN_PIC_Fit.Name = "BTN_PIC_Fit";
            BTN_PIC_Fit.RoundCorners = Corners.All;
            BTN_PIC_Fit.Size = new Size(54, 54);
            BTN_PIC_Fit.TabIndex = 24;
            BTN_PIC_Fit.Click += new EventHandler(BTN_PIC_Max_Min_Click);
            // BTN_OK
            BTN_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BTN_OK.BackColor = Color.WhiteSmoke;
            BTN_OK.CornerRadius = 32;
            BTN_OK.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BTN_OK.Location = new Point(1057, 594);
            BTN_OK.Name = "BTN_OK";
            BTN_OK.RoundCorners = Corners.All;
            BTN_OK.Size = new Size(145, 54);
            BTN_OK.TabIndex = 2;
            BTN_OK.Text = "OK";
            BTN_OK.Click += new EventHandler(BTN_OK_Click);
            // BTN_Abbruch
            BTN_Abbruch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BTN_Abbruch.BackColor = Color.WhiteSmoke;
            BTN_Abbruch.CornerRadius = 32;
            BTN_Abbruch.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BTN_Abbruch.Location = new Point(12, 594);
            BTN_Abbruch.Name = "BTN_Abbruch";
            BTN_Abbruch.RoundCorners = Corners.All;
            BTN_Abbruch.Size = new Size(145, 54);
            BTN_Abbruch.TabIndex = 1;
            BTN_Abbruch.Text = "Abbruch";
            BTN_Abbruch.Click += new EventHandler(BTN_Abbruch_Click);
            // Transfer
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(192, 193, 194);
            ClientSize = new Size(1214, 660);
            ControlBox = false;
            Controls.Add(TXT_Bild_Hinweis);
            Controls.Add(PNL_PictureBox);
            Controls.Add(BTN_PIC_Original);
            Controls.Add(BTN_PIC_Fit);
            Controls.Add(TXT_Bild_Groesse);
            Controls.Add(TXT_Dateiname);
            Controls.Add(PNL_Filter);
            Controls.Add(LBL_Speichern);
            Controls.Add(LBL_Export);
            Controls.Add(LBL_Path);
            Controls.Add(PIC_OBMENO_Logo);
            Controls.Add(LBL_Kopf);
            Controls.Add(BTN_OK);
            Controls.Add(BTN_Abbruch);
            Controls.Add(folderViewer);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "Transfer";
            Load += new EventHandler(Transfer_Load);
            PNL_Filter.ResumeLayout(false);
            ((ISupportInitialize)PIC_Preview).EndInit();
            ((ISupportInitialize)PIC_OBMENO_Logo).EndInit();
            PNL_PictureBox.ResumeLayout(false);
            PNL_PictureBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Shell icon lookup through shell32; GetIconOfFile_Folder combines SHGFI_ICON with
        /// SHGFI_LARGEICON, giving flags 0x100.
        /// </summary>
        private class Win32
        {
            public const uint SHGFI_ICON = 0x000000100;     // get icon
            public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
            public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
            public const uint SHGFI_EXTRALARGE = 0x000000002;     // get extra large icon

            [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
                ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
        }

        /// <summary>
        /// Managed mirror of the native SHFILEINFO structure, passed by ref to SHGetFileInfo. The
        /// 260-character display-name buffer matches MAX_PATH, so Marshal.SizeOf yields the size
        /// the API expects.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
    }
}
