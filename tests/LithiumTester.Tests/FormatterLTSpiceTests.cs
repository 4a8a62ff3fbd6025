/*
 * Tests FormatterLTSpice, which reads raw waveform files in binary or text form and reads tab- or
 * comma-separated text. It can also fill a buffer from scope samples, sweep points or chart
 * series, and writes raw, text or CSV output. Each test works in its own temporary directory,
 * which Dispose deletes. Binary round trips compare whole files byte for byte. Text output prints
 * every number in six-digit exponent form with a three-digit exponent, such as 1.500000e+000.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using LTSpice;
using Xunit;

public class FormatterLTSpiceTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own random directory and
    /// files never clash.
    /// </summary>
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    public void Dispose() { Directory.Delete(dir, true); }
    string F(string name) { return Path.Combine(dir, name); }

    // A raw header laid out as WriteRaw writes it, ending with "Binary:" or "Values:".
    static string Header(string flags, string end, int variables = 2, int points = 2)
    {
        // No. Points is right-aligned in 12 characters, so the binary round trip matches only if
        // WriteRaw pads the same way; variables and points let a test claim counts the data cannot
        // satisfy.
        return "Title: T\nDate: Wed Dec 22 16:38:38 2010\nPlotname: Transient Analysis\nFlags: " + flags
            + "\nNo. Variables: " + variables + "\nNo. Points: " + points.ToString().PadLeft(12)
            + "\nOffset:   0.0000000000000000e+000\nCommand: C\nVariables:\n\t0\ttime\ttime\n\t1\tV(a)\tvoltage\n" + end + "\n";
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ReadRaw_then_WriteRaw_gives_the_same_binary_file(bool complex)
    {
        var ms = new MemoryStream();
        var bw = new BinaryWriter(ms);
        // Per point, time is an 8-byte double; real data then gives each other variable as a
        // 4-byte float, while complex data writes every value, time included, as two doubles for
        // real and imaginary parts.
        bw.Write(Encoding.ASCII.GetBytes(Header(complex ? "complex forward" : "real forward", "Binary:")));
        for (int p = 0; p < 2; p++)
        {
            bw.Write(p * 1e-3);
            if (complex) { bw.Write(0.0); bw.Write(1.5 + p); bw.Write(-0.25); }
            else bw.Write(1.5f + p);
        }
        File.WriteAllBytes(F("a.raw"), ms.ToArray());
        var lt = new FormatterLTSpice();
        lt.ReadRaw(F("a.raw"));
        lt.WriteRaw(F("b.raw"));
        Assert.Equal(ms.ToArray(), File.ReadAllBytes(F("b.raw")));
        CultureInfo current = Thread.CurrentThread.CurrentCulture;
        // A comma-decimal culture is set around WriteText to show the output still uses '.', and
        // the finally restores the thread culture so later tests are unaffected.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try { lt.WriteText(F("c.txt")); }
        finally { Thread.CurrentThread.CurrentCulture = current; }
        // Index 1 is the first data row after the column header; a complex value prints as
        // real,imaginary, so -0.25 appears after a comma.
        Assert.Equal("0.000000e+000\t1.500000e+000" + (complex ? ",-2.500000e-001" : ""), File.ReadAllLines(F("c.txt"))[1]);
    }

    [Fact]
    public void ReadRaw_reads_a_text_header()
    {
        // Text data lists each point as index and time, then one tab-indented value per further
        // variable; a name with parentheses and a colon must come through unchanged in the report.
        File.WriteAllText(F("t.raw"), Header("real forward", "Values:").Replace("V(a)", "Ix(u1:OUT)") + "0\t0.0\n\t1.5\n1\t1e-3\n\t2.5\n");
        var lt = new FormatterLTSpice();
        lt.ReadRaw(F("t.raw"));
        string nl = Environment.NewLine;
        // GetReport rebuilds the header with Environment.NewLine, drops the padding of No. Points
        // and prints Offset in the six-digit format.
        Assert.Equal("Title: T" + nl + "Date: Wed Dec 22 16:38:38 2010" + nl + "Plotname: Transient Analysis" + nl
            + "Flags: real forward" + nl + "No. Variables: 2" + nl + "No. Points: 2" + nl + "Offset: 0.000000e+000" + nl
            + "Command: C" + nl + "Variables:" + nl + "\t0\ttime\ttime" + nl + "\t1\tIx(u1:OUT)\tvoltage" + nl, lt.GetReport());
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(2, 100000)]
    public void ReadRaw_refuses_counts_the_file_cannot_hold(int variables, int points)
    {
        // Zero variables, or 100000 points after a header with no data behind it, are counts the
        // file cannot hold, and ReadRaw raises InvalidDataException for both.
        File.WriteAllText(F("bad.raw"), Header("real", "Binary:", variables, points));
        Assert.Throws<InvalidDataException>(() => new FormatterLTSpice().ReadRaw(F("bad.raw")));
    }

    /// <summary>
    /// A header line supplies the column names; without one, names are generated as signal000,
    /// signal001 and so on, and CRLF or LF line ends with tab or comma separators are all accepted.
    /// </summary>
    [Theory]
    [InlineData("time\tV(a)\r\n0\t1.5\r\n1e-3\t-2\r\n", "time,V(a)")]
    [InlineData("0,1.5\n1e-3,-2\n", "signal000,signal001")]
    public void ReadText_with_or_without_a_header_line(string text, string names)
    {
        File.WriteAllText(F("in.txt"), text);
        var lt = new FormatterLTSpice();
        lt.ReadText(F("in.txt"));
        lt.WriteCSV(F("out.csv"));
        Assert.Equal(names + "\r\n0.000000e+000,1.500000e+000\r\n1.000000e-003,-2.000000e+000\r\n", File.ReadAllText(F("out.csv")));
    }

    [Theory]
    [InlineData("\t")]
    [InlineData(",")]
    public void Scope_buffer_WriteText_and_WriteCSV_read_back_by_ReadText(string sep)
    {
        var lt = new FormatterLTSpice();
        lt.CreateScopeBuffer("hdr", 2, 2, 1000);
        lt.SetChannelNames(new[] { "V(a)", "I(b)" });
        // Point 1 takes its time 0.5 from SetData; point 0 is never set and stays all zeros.
        lt.SetData(1, 0.5, new[] { 1.5f, -2f });
        string expected = "time|V(a)|I(b)\r\n0.000000e+000|0.000000e+000|0.000000e+000\r\n5.000000e-001|1.500000e+000|-2.000000e+000\r\n".Replace("|", sep);
        // The second pass writes from what ReadText read back in the first and must give the same
        // text, so writer and reader agree on the layout.
        for (int pass = 0; pass < 2; pass++)
        {
            if (sep == ",") lt.WriteCSV(F("w")); else lt.WriteText(F("w"));
            Assert.Equal(expected, File.ReadAllText(F("w")));
            lt = new FormatterLTSpice();
            lt.ReadText(F("w"));
        }
    }

    /// <summary>
    /// Sample bytes are read as signed: 200 becomes -56, which gives -2.196079 with scale 1 and no
    /// offset, while 51 with scale 10 and offset 0.5 gives 15. A "voltage" type names the channel
    /// V(cell).
    /// </summary>
    [Theory]
    [InlineData(51, 10.0, 0.5, "1.500000e+001")]
    [InlineData(200, 1.0, 0.0, "-2.196079e+000")]
    public void SetSampleData_scales_signed_samples(byte sample, double scale, double offset, string value)
    {
        var lt = new FormatterLTSpice();
        // With 1e6 as the last argument the two points fall at 0 and 1e-6 s.
        lt.CreateScopeBuffer("hdr", 1, 2, 1e6);
        lt.SetSampleData(1, "cell", "voltage", new[] { sample, sample }, scale, offset);
        lt.WriteCSV(F("s.csv"));
        Assert.Equal("time,V(cell)\r\n0.000000e+000," + value + "\r\n1.000000e-006," + value + "\r\n", File.ReadAllText(F("s.csv")));
    }

    [Fact]
    public void Sweep_buffer_takes_its_index_from_SetData_and_the_offset_from_SetOffset()
    {
        var lt = new FormatterLTSpice();
        lt.CreateSweepBuffer("sweep", 1, 2, "frequency");
        lt.SetChannelNames(new[] { "Z(bat)" });
        // In a sweep buffer the second SetData argument is the sweep value written in the first
        // column, here 10 and 100.
        lt.SetData(0, 10, new[] { 0.5f });
        lt.SetData(1, 100, new[] { 0.25f });
        // SetOffset changes only the Offset header line; the CSV values stay as set.
        lt.SetOffset(1.5);
        lt.WriteCSV(F("w.csv"));
        Assert.Equal("frequency,Z(bat)\r\n1.000000e+001,5.000000e-001\r\n1.000000e+002,2.500000e-001\r\n", File.ReadAllText(F("w.csv")));
        string report = lt.GetReport();
        Assert.Contains("Plotname: AC Analysis", report);
        Assert.Contains("Offset: 1.500000e+000", report);
        Assert.Contains("\t1\tZ(bat)\timpedance", report);
    }

    [Fact]
    public void GrabData_needs_one_series_per_added_channel()
    {
        var lt = new FormatterLTSpice();
        lt.Init("grab");
        lt.AddChannel("VBat");
        lt.AddChannel("IBat");
        var series = new SeriesCollection { new Series() };
        // Two channels were added but only one series is given, so GrabData returns false.
        Assert.False(lt.GrabData(series));
        series.Add(new Series());
        // The series differ in length: the shorter IBat series is padded with 0 in the output, and
        // times run 0, 1 by point index.
        series[0].Points.AddY(3.5);
        series[0].Points.AddY(4);
        series[1].Points.AddY(-1);
        Assert.True(lt.GrabData(series));
        lt.WriteCSV(F("g.csv"));
        Assert.Equal("time,VBat,IBat\r\n0.000000e+000,3.500000e+000,-1.000000e+000\r\n1.000000e+000,4.000000e+000,0.000000e+000\r\n", File.ReadAllText(F("g.csv")));
    }
}
