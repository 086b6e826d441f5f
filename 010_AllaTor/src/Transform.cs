/*
 * Loads a Transformation from a file path, and leaves Trans null when no file exists at that path.
 */
using OBMENO_Transformation;
using System.IO;


namespace AllaTor
{
    public class Transform
    {
        public Transformation Trans { get; set; }
        

        private Transformation transformation = null;
        public Transform(string path)
        {
            
            // Initialize runs only for an existing file.
            if (File.Exists(path))
            {
                Transformation trans = new Transformation();
                trans.Initialize(path);

                Trans = trans;
            }
        }
    }
}
