namespace aldenor.MAP.Properties {
    /// <summary>
    ///   Provides strongly typed access to resource files.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                        "aldenor.MAP.Properties.Resources", 
                        typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ACAD_CONTINUOUS {
            get {
                return ResourceManager.GetString("ACAD_CONTINUOUS", resourceCulture);
            }
        }

        internal static string ERR_FileKonversion {
            get {
                return ResourceManager.GetString("ERR_FileKonversion", resourceCulture);
            }
        }

        internal static string ERR_aldenorREG {
            get {
                return ResourceManager.GetString("ERR_aldenorREG", resourceCulture);
            }
        }

        internal static string ERR_NoLicence {
            get {
                return ResourceManager.GetString("ERR_NoLicence", resourceCulture);
            }
        }

        internal static string File_aldenorMAP_chm {
            get {
                return ResourceManager.GetString("File_aldenorMAP_chm", resourceCulture);
            }
        }

        internal static string File_aldenorMAP_PaperFmt {
            get {
                return ResourceManager.GetString("File_aldenorMAP_PaperFmt", resourceCulture);
            }
        }

        internal static string File_aldenorMAP_XMPF {
            get {
                return ResourceManager.GetString("File_aldenorMAP_XMPF", resourceCulture);
            }
        }

        internal static string FileExtension_MAP {
            get {
                return ResourceManager.GetString("FileExtension_MAP", resourceCulture);
            }
        }

        internal static string FileExtension_MPF {
            get {
                return ResourceManager.GetString("FileExtension_MPF", resourceCulture);
            }
        }

        internal static string FileExtension_TIF {
            get {
                return ResourceManager.GetString("FileExtension_TIF", resourceCulture);
            }
        }

        internal static string FileExtension_XMPF {
            get {
                return ResourceManager.GetString("FileExtension_XMPF", resourceCulture);
            }
        }

        internal static string FileFilter_BitMaps {
            get {
                return ResourceManager.GetString("FileFilter_BitMaps", resourceCulture);
            }
        }

        internal static string FileFilter_MAP {
            get {
                return ResourceManager.GetString("FileFilter_MAP", resourceCulture);
            }
        }

        internal static string FileFilter_MPF {
            get {
                return ResourceManager.GetString("FileFilter_MPF", resourceCulture);
            }
        }

        internal static string FileFilter_MPF1 {
            get {
                return ResourceManager.GetString("FileFilter_MPF1", resourceCulture);
            }
        }

        internal static string FileFilter_XMPF {
            get {
                return ResourceManager.GetString("FileFilter_XMPF", resourceCulture);
            }
        }

        internal static string FileOpen_aldenorMapFile {
            get {
                return ResourceManager.GetString("FileOpen_aldenorMapFile", resourceCulture);
            }
        }

        internal static string FileOpen_LogoFile {
            get {
                return ResourceManager.GetString("FileOpen_LogoFile", resourceCulture);
            }
        }

        internal static string FileOpen_MapFile {
            get {
                return ResourceManager.GetString("FileOpen_MapFile", resourceCulture);
            }
        }

        internal static string FileSave_aldenorMapFile {
            get {
                return ResourceManager.GetString("FileSave_aldenorMapFile", resourceCulture);
            }
        }

        internal static string FMT_ddMMyyyy {
            get {
                return ResourceManager.GetString("FMT_ddMMyyyy", resourceCulture);
            }
        }

        internal static string FrmTitel_Define {
            get {
                return ResourceManager.GetString("FrmTitel_Define", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized icon.
        /// </summary>
        internal static System.Drawing.Icon aldenorMAP {
            get {
                object obj = ResourceManager.GetObject("aldenorMAP", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string HELP_DefineMap {
            get {
                return ResourceManager.GetString("HELP_DefineMap", resourceCulture);
            }
        }

        internal static string HELP_Enviroment {
            get {
                return ResourceManager.GetString("HELP_Enviroment", resourceCulture);
            }
        }

        internal static string HELP_INTRO {
            get {
                return ResourceManager.GetString("HELP_INTRO", resourceCulture);
            }
        }

        internal static string IDS_MAP_20002 {
            get {
                return ResourceManager.GetString("IDS_MAP_20002", resourceCulture);
            }
        }

        internal static string IDS_MAP_20003 {
            get {
                return ResourceManager.GetString("IDS_MAP_20003", resourceCulture);
            }
        }

        internal static string IDS_MAP_20004 {
            get {
                return ResourceManager.GetString("IDS_MAP_20004", resourceCulture);
            }
        }

        internal static string IDS_MAP_20007 {
            get {
                return ResourceManager.GetString("IDS_MAP_20007", resourceCulture);
            }
        }

        internal static string IDS_MAP_20008 {
            get {
                return ResourceManager.GetString("IDS_MAP_20008", resourceCulture);
            }
        }

        internal static string IDS_MAP_20009 {
            get {
                return ResourceManager.GetString("IDS_MAP_20009", resourceCulture);
            }
        }

        internal static string IDS_MAP_20010 {
            get {
                return ResourceManager.GetString("IDS_MAP_20010", resourceCulture);
            }
        }

        internal static string IDS_MAP_20011 {
            get {
                return ResourceManager.GetString("IDS_MAP_20011", resourceCulture);
            }
        }

        internal static string IDS_MAP_20012 {
            get {
                return ResourceManager.GetString("IDS_MAP_20012", resourceCulture);
            }
        }

        internal static string IDS_MAP_20013 {
            get {
                return ResourceManager.GetString("IDS_MAP_20013", resourceCulture);
            }
        }

        internal static string IDS_MAP_20014 {
            get {
                return ResourceManager.GetString("IDS_MAP_20014", resourceCulture);
            }
        }

        internal static string IDS_MAP_20015 {
            get {
                return ResourceManager.GetString("IDS_MAP_20015", resourceCulture);
            }
        }

        internal static string IDS_MAP_20018 {
            get {
                return ResourceManager.GetString("IDS_MAP_20018", resourceCulture);
            }
        }

        internal static string IDS_MAP_20019 {
            get {
                return ResourceManager.GetString("IDS_MAP_20019", resourceCulture);
            }
        }

        internal static string IDS_MAP_20021 {
            get {
                return ResourceManager.GetString("IDS_MAP_20021", resourceCulture);
            }
        }

        internal static string IDS_MAP_20022 {
            get {
                return ResourceManager.GetString("IDS_MAP_20022", resourceCulture);
            }
        }

        internal static string IDS_MAP_20023 {
            get {
                return ResourceManager.GetString("IDS_MAP_20023", resourceCulture);
            }
        }

        internal static string IDS_MAP_20024 {
            get {
                return ResourceManager.GetString("IDS_MAP_20024", resourceCulture);
            }
        }

        internal static string IDS_MAP_20028 {
            get {
                return ResourceManager.GetString("IDS_MAP_20028", resourceCulture);
            }
        }

        internal static string IDS_MAP_20029 {
            get {
                return ResourceManager.GetString("IDS_MAP_20029", resourceCulture);
            }
        }

        internal static string IDS_MAP_20030 {
            get {
                return ResourceManager.GetString("IDS_MAP_20030", resourceCulture);
            }
        }

        internal static string IDS_MAP_20031 {
            get {
                return ResourceManager.GetString("IDS_MAP_20031", resourceCulture);
            }
        }

        internal static string IDS_MAP_20036 {
            get {
                return ResourceManager.GetString("IDS_MAP_20036", resourceCulture);
            }
        }

        internal static string IDS_MAP_20037 {
            get {
                return ResourceManager.GetString("IDS_MAP_20037", resourceCulture);
            }
        }

        internal static string IDS_MAP_20041 {
            get {
                return ResourceManager.GetString("IDS_MAP_20041", resourceCulture);
            }
        }

        internal static string IDS_MAP_20046 {
            get {
                return ResourceManager.GetString("IDS_MAP_20046", resourceCulture);
            }
        }

        internal static string IDS_MAP_20100 {
            get {
                return ResourceManager.GetString("IDS_MAP_20100", resourceCulture);
            }
        }

        internal static string IDS_MAP_20101 {
            get {
                return ResourceManager.GetString("IDS_MAP_20101", resourceCulture);
            }
        }

        internal static string IDS_MAP_20102 {
            get {
                return ResourceManager.GetString("IDS_MAP_20102", resourceCulture);
            }
        }

        internal static string IDS_MAP_20105 {
            get {
                return ResourceManager.GetString("IDS_MAP_20105", resourceCulture);
            }
        }

        internal static string IDS_MAP_20106 {
            get {
                return ResourceManager.GetString("IDS_MAP_20106", resourceCulture);
            }
        }

        internal static string IDS_MAP_20110 {
            get {
                return ResourceManager.GetString("IDS_MAP_20110", resourceCulture);
            }
        }

        internal static string IDS_MAP_20111 {
            get {
                return ResourceManager.GetString("IDS_MAP_20111", resourceCulture);
            }
        }

        internal static string IDS_MAP_20112 {
            get {
                return ResourceManager.GetString("IDS_MAP_20112", resourceCulture);
            }
        }

        internal static string IDS_MAP_20113 {
            get {
                return ResourceManager.GetString("IDS_MAP_20113", resourceCulture);
            }
        }

        internal static string IDS_MAP_20114 {
            get {
                return ResourceManager.GetString("IDS_MAP_20114", resourceCulture);
            }
        }

        internal static string IDS_MAP_20115 {
            get {
                return ResourceManager.GetString("IDS_MAP_20115", resourceCulture);
            }
        }

        internal static string IDS_MAP_20116 {
            get {
                return ResourceManager.GetString("IDS_MAP_20116", resourceCulture);
            }
        }

        internal static string IDS_MAP_20117 {
            get {
                return ResourceManager.GetString("IDS_MAP_20117", resourceCulture);
            }
        }

        internal static string IDS_MAP_20118 {
            get {
                return ResourceManager.GetString("IDS_MAP_20118", resourceCulture);
            }
        }

        internal static string IDS_MAP_20119 {
            get {
                return ResourceManager.GetString("IDS_MAP_20119", resourceCulture);
            }
        }

        internal static string IDS_MAP_20130 {
            get {
                return ResourceManager.GetString("IDS_MAP_20130", resourceCulture);
            }
        }

        internal static string IDS_MAP_20131 {
            get {
                return ResourceManager.GetString("IDS_MAP_20131", resourceCulture);
            }
        }

        internal static string IDS_MAP_20132 {
            get {
                return ResourceManager.GetString("IDS_MAP_20132", resourceCulture);
            }
        }

        internal static string IDS_MAP_20133 {
            get {
                return ResourceManager.GetString("IDS_MAP_20133", resourceCulture);
            }
        }

        internal static string IDS_MAP_20134 {
            get {
                return ResourceManager.GetString("IDS_MAP_20134", resourceCulture);
            }
        }

        internal static string IDS_MAP_20135 {
            get {
                return ResourceManager.GetString("IDS_MAP_20135", resourceCulture);
            }
        }

        internal static string IDS_MAP_20140 {
            get {
                return ResourceManager.GetString("IDS_MAP_20140", resourceCulture);
            }
        }

        internal static string IDS_MAP_20141 {
            get {
                return ResourceManager.GetString("IDS_MAP_20141", resourceCulture);
            }
        }

        internal static string IDS_MAP_20142 {
            get {
                return ResourceManager.GetString("IDS_MAP_20142", resourceCulture);
            }
        }

        internal static string IDS_MAP_20200 {
            get {
                return ResourceManager.GetString("IDS_MAP_20200", resourceCulture);
            }
        }

        internal static string IDS_MAP_20201 {
            get {
                return ResourceManager.GetString("IDS_MAP_20201", resourceCulture);
            }
        }

        internal static string IDS_MAP_20202 {
            get {
                return ResourceManager.GetString("IDS_MAP_20202", resourceCulture);
            }
        }

        internal static string IDS_MAP_20203 {
            get {
                return ResourceManager.GetString("IDS_MAP_20203", resourceCulture);
            }
        }

        internal static string IDS_MAP_20204 {
            get {
                return ResourceManager.GetString("IDS_MAP_20204", resourceCulture);
            }
        }

        internal static string IDS_MAP_20205 {
            get {
                return ResourceManager.GetString("IDS_MAP_20205", resourceCulture);
            }
        }

        internal static string IDS_MAP_20206 {
            get {
                return ResourceManager.GetString("IDS_MAP_20206", resourceCulture);
            }
        }

        internal static string IDS_MAP_20207 {
            get {
                return ResourceManager.GetString("IDS_MAP_20207", resourceCulture);
            }
        }

        internal static string IDS_MAP_20208 {
            get {
                return ResourceManager.GetString("IDS_MAP_20208", resourceCulture);
            }
        }

        internal static string IDS_MAP_20209 {
            get {
                return ResourceManager.GetString("IDS_MAP_20209", resourceCulture);
            }
        }

        internal static string IDS_MAP_20210 {
            get {
                return ResourceManager.GetString("IDS_MAP_20210", resourceCulture);
            }
        }

        internal static string IDS_MAP_20211 {
            get {
                return ResourceManager.GetString("IDS_MAP_20211", resourceCulture);
            }
        }

        internal static string IDS_MAP_20212 {
            get {
                return ResourceManager.GetString("IDS_MAP_20212", resourceCulture);
            }
        }

        internal static string IDS_MAP_20213 {
            get {
                return ResourceManager.GetString("IDS_MAP_20213", resourceCulture);
            }
        }

        internal static string IDS_MAP_20214 {
            get {
                return ResourceManager.GetString("IDS_MAP_20214", resourceCulture);
            }
        }

        internal static string IDS_MAP_20215 {
            get {
                return ResourceManager.GetString("IDS_MAP_20215", resourceCulture);
            }
        }

        internal static string IDS_MAP_20216 {
            get {
                return ResourceManager.GetString("IDS_MAP_20216", resourceCulture);
            }
        }

        internal static string IDS_MAP_20217 {
            get {
                return ResourceManager.GetString("IDS_MAP_20217", resourceCulture);
            }
        }

        internal static string IDS_MAP_20218 {
            get {
                return ResourceManager.GetString("IDS_MAP_20218", resourceCulture);
            }
        }

        internal static string IDS_MAP_No {
            get {
                return ResourceManager.GetString("IDS_MAP_No", resourceCulture);
            }
        }

        internal static string IDS_MAP_Yes {
            get {
                return ResourceManager.GetString("IDS_MAP_Yes", resourceCulture);
            }
        }

        internal static string Layer_GTCMAP {
            get {
                return ResourceManager.GetString("Layer_GTCMAP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout_1 {
            get {
                object obj = ResourceManager.GetObject("Layout_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout_2 {
            get {
                object obj = ResourceManager.GetObject("Layout_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout_3 {
            get {
                object obj = ResourceManager.GetObject("Layout_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Layout_4 {
            get {
                object obj = ResourceManager.GetObject("Layout_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MSG_FileKonversion {
            get {
                return ResourceManager.GetString("MSG_FileKonversion", resourceCulture);
            }
        }
        
        internal static string MSG_Version1 {
            get {
                return ResourceManager.GetString("MSG_Version1", resourceCulture);
            }
        }

        internal static string Title_aldenorMAP_DelLayer {
            get {
                return ResourceManager.GetString("Title_aldenorMAP_DelLayer", resourceCulture);
            }
        }

        internal static string WildCard_DATUM {
            get {
                return ResourceManager.GetString("WildCard_DATUM", resourceCulture);
            }
        }

        internal static string WildCard_MASSSTAB {
            get {
                return ResourceManager.GetString("WildCard_MASSSTAB", resourceCulture);
            }
        }

        internal static string WildCard_ORT {
            get {
                return ResourceManager.GetString("WildCard_ORT", resourceCulture);
            }
        }
    }
}
