namespace OBMENO_Util
{
    public class cFahrerausbildung
    {
        /// <summary>Image index of the measuring button: 0 idle, 1 measurement running.</summary>
        public enum eButtonImageIndex { idle, busy }
    }
}
