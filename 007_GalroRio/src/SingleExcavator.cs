namespace GalroRio
{
    /// <summary>
    /// Wraps a single HlsCabinPointChanged instance.
    /// </summary>
    public class SingleExcavator
    {
        public HlsCabinPointChanged Excavator { get; set; }
    }
}
