using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace obmeno.PaLSelection
{
  /// <summary>The program hosting the pickers; Geo and Navi keep their own recent-symbol file.</summary>
  public enum eProgramm { None, Geo, Navi, Machine_ReadPoints_Line, obmenoNavi }

  /// <summary>A button picture and the symbol name it stands for.</summary>
  public class Symbol
  {
    public string Name { get; set; }
    public ImageSource Picture { get; set; }
  }

  internal static class Internal
  {
    /// <summary>The nine picker colours, in the order the pickers number them (1 Black ... 9 LightGreen).</summary>
    private static readonly KeyValuePair<string, Color>[] Farben =
    {
      new KeyValuePair<string, Color>("Black", Colors.Black), new KeyValuePair<string, Color>("Red", Colors.Red),
      new KeyValuePair<string, Color>("Blue", Colors.Blue), new KeyValuePair<string, Color>("Green", Colors.Lime),
      new KeyValuePair<string, Color>("Magenta", Colors.Magenta), new KeyValuePair<string, Color>("Orange", Color.FromRgb(255, 128, 0)),
      new KeyValuePair<string, Color>("Türkis", Colors.Cyan), new KeyValuePair<string, Color>("Yellow", Colors.Yellow),
      new KeyValuePair<string, Color>("LightGreen", Color.FromRgb(0, 255, 128))
    };

    internal static BitmapSource ConvertToBitmap(string uri)
    {
      return new FormatConvertedBitmap(new BitmapImage(new Uri(uri)), PixelFormats.Bgra32, null, 0);
    }

    /// <summary>Nine symbols named kind + colour, each the picture with every visible pixel in that colour.</summary>
    internal static List<Symbol> ImageList(string kind, BitmapSource picture)
    {
      int stride = picture.PixelWidth * 4;
      byte[] pixels = new byte[stride * picture.PixelHeight];
      picture.CopyPixels(pixels, stride, 0);
      List<Symbol> list = new List<Symbol>();
      foreach (var farbe in Farben)
      {
        byte[] p = (byte[])pixels.Clone();
        for (int i = 0; i < p.Length; i += 4)
          if (p[i + 3] != 0) { p[i] = farbe.Value.B; p[i + 1] = farbe.Value.G; p[i + 2] = farbe.Value.R; }
        BitmapSource bmp = BitmapSource.Create(picture.PixelWidth, picture.PixelHeight, 96, 96, PixelFormats.Bgra32, null, p, stride);
        bmp.Freeze();
        list.Add(new Symbol { Name = kind + farbe.Key, Picture = bmp });
      }
      return list;
    }
  }

  /// <summary>Recently used symbol names, newest first, at most Capacity.</summary>
  public class LastSymbolList : List<string>
  {
    public const int Capacity = 9;

    public void PushHard(string name)
    {
      Insert(0, name);
      if (Count > Capacity) RemoveRange(Capacity, Count - Capacity);
    }

    public void PopToTop(string name)
    {
      if (Remove(name)) Insert(0, name);
    }
  }

  public class LastSymbolGroup
  {
    public LastSymbolList Symbol { get; set; } = new LastSymbolList();
  }

  /// <summary>The recent point and line symbols, kept in an XML file per program.</summary>
  public class CL_LastSymbol
  {
    public const string m_csDefaultFilePath_Geo = @"C:\obmeno-pilot-data\OBMENO-Geo\LastSymbol.xml";
    public const string m_csDefaultFilePath_Navi = @"C:\obmeno-pilot-data\OBMENO-Navi\LastSymbol.xml";

    public LastSymbolGroup PointSymbol { get; set; } = new LastSymbolGroup();
    public LastSymbolGroup LineSymbol { get; set; } = new LastSymbolGroup();

    /// <summary>An empty list when the file is missing or unreadable (msg tells why).</summary>
    public static CL_LastSymbol DeserializeXML(string path, ref string msg)
    {
      try
      {
        using (var stream = File.OpenRead(path)) return (CL_LastSymbol)new XmlSerializer(typeof(CL_LastSymbol)).Deserialize(stream);
      }
      catch (Exception ex)
      {
        msg = ex.Message;
        return new CL_LastSymbol();
      }
    }

    /// <summary>Writes the file of Geo or Navi; other programs keep no file (false).</summary>
    public bool SerializeXML(eProgramm programm, ref string msg)
    {
      string path = programm == eProgramm.Geo ? m_csDefaultFilePath_Geo : programm == eProgramm.Navi ? m_csDefaultFilePath_Navi : null;
      if (path == null) { msg = "no recent-symbol file for " + programm; return false; }
      try
      {
        string dir = Path.GetDirectoryName(path);
        if (dir != "") Directory.CreateDirectory(dir);
        using (var stream = File.Create(path)) new XmlSerializer(typeof(CL_LastSymbol)).Serialize(stream, this);
        return true;
      }
      catch (Exception ex)
      {
        msg = ex.Message;
        return false;
      }
    }
  }

  /// <summary>The recent symbols shared by both pickers.</summary>
  public static class Files
  {
    public static CL_LastSymbol cl_LastSymbol = new CL_LastSymbol();
  }
}
