namespace DalteDex
{
    /// <summary>Which drives Transfer lists: usb only removable drives (plus Desktop), the others all drives.</summary>
    public enum DriveType { normal, usb, Harddisks, FileDrive, Expedition }

    /// <summary>Load or save dialog.</summary>
    public enum DialogType { Laden, Speichern }
}
