namespace GalroRio
{
    /// <summary>
    /// Wraps a single GarladorCabinPointChanged instance.
    /// </summary>
    public class SingleExcavator
    {
        public GarladorCabinPointChanged Excavator { get; set; }
    }
}
