using System;

namespace OBMENO_Dat
{
    /// <summary>Marks how a property is shown, edited and written to XML.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class XmlAccessAttribute : Attribute
    {
        public bool IsReadable { get; set; }
        public bool IsWritable { get; set; }
        public bool IsVisible { get; set; }
        public bool IsXmlable { get; set; }
        public double Precision { get; set; }
    }
}
