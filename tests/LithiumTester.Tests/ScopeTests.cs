/*
 * Tests the scope control, which records samples per channel and exports them as raw,
 * tab-separated or comma-separated files, and whose check boxes switch a series on or off and move
 * it between axes. Each test gets a new scope and a new temporary folder, and Dispose removes
 * both. The raw export is checked by reading it back through the LTSpice formatter and rewriting
 * it as CSV, so all three formats are compared against one expected table.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DiagTool;
using LTSpice;
using Xunit;

[Collection("Form")]
public class ScopeTests : IDisposable
{
    /// <summary>
    /// A random folder name per test instance keeps the exported files of different tests apart.
    /// </summary>
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    readonly scope sc = new scope();
    public void Dispose() { sc.Dispose(); Directory.Delete(dir, true); }
    string F(string name) { return Path.Combine(dir, name); }

    /// <summary>
    /// Expected table for the Add sequence below: the first Add on channel 0 fills row time 0, and
    /// the second Add on channel 0 starts row time 1, where the channels left unset show as zero.
    /// </summary>
    const string Csv = "time,VCell1,VCell2,IConvL,IConvH\r\n"
        + "0.000000e+000,3.300000e+000,3.250000e+000,1.500000e+000,-2.000000e+000\r\n"
        + "1.000000e+000,3.400000e+000,0.000000e+000,0.000000e+000,0.000000e+000\r\n";

    [Theory]
    [InlineData("raw")]
    [InlineData("txt")]
    [InlineData("csv")]
    public void Export_writes_the_added_points(string kind)
    {
        sc.Add(0, 3.3);
        sc.Add(1, 3.25);
        sc.Add(2, 1.5);
        sc.Add(3, -2);
        sc.Add(4, 9);   // no such channel
        sc.Add(0, 3.4);
        string file = F("scope." + kind);
        // The export methods report success as a bool instead of throwing.
        Assert.True(kind == "raw" ? sc.ExportRaw(file) : kind == "txt" ? sc.ExportText(file) : sc.ExportCsv(file));
        if (kind == "raw")
        {
            var lt = new FormatterLTSpice();
            lt.ReadRaw(file);
            lt.WriteCSV(file = F("raw.csv"));
        }
        // The text export must match the CSV table with every comma turned into a tab.
        Assert.Equal(kind == "txt" ? Csv.Replace(",", "\t") : Csv, File.ReadAllText(file));
    }

    [Fact]
    public void Clear_empties_every_channel()
    {
        sc.Add(0, 1);
        sc.Add(3, 2);
        sc.Clear();
        Assert.True(sc.ExportCsv(F("c.csv")));
        // After Clear only the header row remains, so both recorded points are gone.
        Assert.Equal("time,VCell1,VCell2,IConvL,IConvH\r\n", File.ReadAllText(F("c.csv")));
    }

    [Fact]
    public void Export_to_a_missing_folder_returns_false()
    {
        // A missing parent folder must make the export return false.
        Assert.False(sc.ExportText(Path.Combine(dir, "missing", "x.txt")));
    }

    [Fact]
    public void Channel_box_hides_the_series_and_axis_box_moves_it()
    {
        var boxes = sc.Controls.OfType<CheckBox>().ToList();
        var channel = boxes.Single(b => b.Text == "IConvL");
        var series = (Series)channel.Tag;
        // The axis box is the other check box whose Tag holds the same series as the channel box.
        var axis = boxes.Single(b => b != channel && b.Tag == series);
        channel.Checked = false;
        Assert.False(series.Enabled);
        // Unchecking the channel hides the series but keeps its axis, which starts as the
        // secondary one labelled "R".
        Assert.Equal(AxisType.Secondary, series.YAxisType);
        Assert.Equal("R", axis.Text);
        axis.Checked = false;
        Assert.Equal(AxisType.Primary, series.YAxisType);
        Assert.Equal("L", axis.Text);
        axis.Checked = true;
        Assert.Equal(AxisType.Secondary, series.YAxisType);
        Assert.Equal("R", axis.Text);
    }
}
