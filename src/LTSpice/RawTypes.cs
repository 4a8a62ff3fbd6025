using System;

namespace LTSpice
{
  /// <summary>
  /// The words of a raw file's "Flags:" line, one bit each.
  /// </summary>
  [Flags]
  public enum RawFlags
  {
    None = 0,
    Real = 1,
    Complex = 2,
    Forward = 4,
    Reverse = 8,
    Linear = 16,
    Log = 32,
    Double = 64,
    Stepped = 128,
    Nocompression = 256,
    Fastaccess = 512
  }

  /// <summary>
  /// The analyses a raw file's "Plotname:" line names.
  /// </summary>
  public enum PlotType
  {
    Transient_Analysis,
    AC_Analysis,
    DC_transfer_characteristic,
    Operating_Point
  }

  /// <summary>
  /// How the data block after the header is stored.
  /// </summary>
  public enum FileType
  {
    Ascii,
    Binary
  }
}
