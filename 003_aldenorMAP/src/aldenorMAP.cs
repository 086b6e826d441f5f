using System;

namespace aldenor.MAP
{
    /// <summary>
    /// Format der Beschriftung des Rahmens.
    /// </summary>
    [Serializable]
    public enum egtcMAP_FORMAT
    {
        /// <summary>Darstellung eines Rahmen mit Meterangaben zur Seite</summary>
        METER = 0,
        /// <summary>Darstellung eines Rahmen mit Kilometerangaben zur Seite</summary>
        KILOMETER = 1
    }

    /// <summary>
    /// Darstellung des Rahmengitters.
    /// </summary>
    [Serializable]
    public enum egtcMAP_GRID
    {
        /// <summary>Kein Rahmengitter darstellen</summary>
        KEINS = 0,
        /// <summary>Rahmengitter als Kreuze darstellen</summary>
        KREUZE = 1,
        /// <summary>Rahmengitter als Linien darstellen</summary>
        LINIEN = 2
    }

    /// <summary>
    /// Bit flags, combined with bitwise OR to record which sides carry a coordinate bar. The values
    /// are powers of two so each side occupies its own bit.
    /// </summary>
    enum egtcMAP_KlMask
    {
        /// <summary>1 = links vorhanden</summary>
        LINKS = 1,
        /// <summary>2 = rechts vorhanden</summary>
        RECHTS = 2,
        /// <summary>4 = oben vorhanden</summary>
        OBEN = 4,
        /// <summary>8 = unten vorhanden</summary>
        UNTEN = 8,
    }

    /// <summary>
    /// Lage der Koordinatenleisten am Rahmen.
    /// </summary>
    [Serializable]
    public enum egtcMAP_KoordLeiste : int
    {
        /// <summary>NULL</summary>
        NULL = -1,
        /// <summary>KEINE</summary>
        KEINE = 0,
        /// <summary>Linke Koordinatenleiste oben</summary>
        LINKS_OBEN = 1,
        /// <summary>Linke Koordinatenleiste unten</summary>
        LINKS_UNTEN = 2,
        /// <summary>Rechte Koordinatenleiste oben</summary>
        RECHTS_OBEN = 3,
        /// <summary>Rechte Koordinatenleiste unten</summary>
        RECHTS_UNTEN = 4,
        /// <summary>Linke und rechte Koordinatenleiste oben</summary>
        LINKS_RECHTS_OBEN = 5,
        /// <summary>Linke und rechte Koordinatenleiste unten</summary>
        LINKS_RECHTS_UNTEN = 6,
        /// <summary>Linke Koordinatenleistet oben and unten</summary>
        LINKS_OBEN_UNTEN = 7,
        /// <summary>Rechte Koordinatenleistet oben and unten</summary>
        RECHTS_OBEN_UNTEN = 8,
        /// <summary>Linke und rechte Koordinatenleistet oben and unten</summary>
        LINKS_RECHTS_OBEN_UNTEN = 9
    }

    /// <summary>
    /// Position des Titels am Rahmen.
    /// </summary>
    [Serializable]
    public enum egtcMAP_POS_TITEL : int
    {
        /// <summary>Rechts unten im inneren des Rahmens positioniert</summary>
        RECHTS_UNTEN_INNEN = 0,
        /// <summary>Links unten im inneren des Rahmens positioniert</summary>
        LINKS_UNTEN_INNEN,
        /// <summary>Rechts im unteren Bereich des Rahmens positioniert</summary>
        RECHTS_UNTERH_AUSSEN,
        /// <summary>Links im unteren Bereich des Rahmens positioniert</summary>
        LINKS_UNTERH_AUSSEN,
        /// <summary>Rechte Position unten im Rahmen positioniert</summary>
        RECHTS_UNTEN,
        /// <summary>Rechte Position oben im Rahmen positioniert</summary>
        RECHTS_OBEN
    }

    /// <summary>
    /// Reihe von Masken zur Titelposition.
    /// </summary>
    enum egtcMAP_POS_TITEL_MASK
    {
        /// <summary>LINKS</summary>
        LINKS = 1,
        /// <summary>RECHTS</summary>
        RECHTS = 2,
        /// <summary>OBEN</summary>
        OBEN = 4,
        /// <summary>UNTEN</summary>
        UNTEN = 8,
        /// <summary>INNEN</summary>
        INNEN = 16,
        /// <summary>AUSSEN</summary>
        AUSSEN = 32,
        /// <summary>SEITLICH</summary>
        SEITLICH = 64
    }

    /// <summary>
    /// Ausrichtung des Titeltextes.
    /// </summary>
    [Serializable]
    public enum egtcMAP_TITEL_TEXT : int
    {
        /// <summary>links orientiert dargestellt</summary>
        LINKS = 0,
        /// <summary>rechts orientiert dargestellt</summary>
        RECHTS = 1,
        /// <summary>zentriert dargestellt</summary>
        ZENTRIERT = 2,
    }

    /// <summary>
    /// Delegiert Mitteilungen zur GUI der App auf Benutzerebene
    /// </summary>
    /// <param name="csMsg">zu meldende Mitteilung</param>
    public delegate void aldenorMAP_App_Msg_Delegate(string csMsg);
}
