/*
 * Two transfer dialog modes, with Laden as 0 and Speichern as 1.
 */
namespace zendeNia.Transfer
{
    public enum DialogType
    {
        Laden, Speichern
    }
    
}
