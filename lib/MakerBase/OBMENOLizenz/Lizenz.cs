// Stand-in for the maker's local licence check (OBMENOLizenz). No licence key or licence
// file of this product exists here, so the check finds no licence on any machine and
// always answers "invalid" / "missing". It grants nothing.
namespace OBMENOLizenz
{
    public enum LizenzProdukte { Pilot, OBMENO_Navi, Aushubsicherung, PaLBaugrube, CalteLix, APP_OBMENO_Schuettlagenassistent }

    public enum LizenzStatus { UNGUELTIG, Missing, Lizenzdatei, Channel4, EvalRestday }

    public class Lizenz
    {
        /// <summary>Checks the licence of a product; none is found, so the answer is UNGUELTIG.</summary>
        public static LizenzStatus LizenzPruefen(LizenzProdukte produkt, string version, string language)
        {
            obmeno.Util.Logger.writeToLogFile("Lizenz " + produkt + " " + version + ": no licence found -> UNGUELTIG");
            return LizenzStatus.UNGUELTIG;
        }

        /// <summary>Which licence the product has: none (Missing).</summary>
        public static LizenzStatus WelcheLizenz(LizenzProdukte produkt, string version)
        {
            return LizenzStatus.Missing;
        }
    }
}
