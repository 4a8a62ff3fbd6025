/*
 * Drives the battery simulator tab of a real form through FormHarness, each test in its own using
 * block so the form is disposed. Tests set controls by name, type text through a named KeyPress
 * handler with Enter, or fire scroll handlers with Raise. They then check the trackbars, the cell
 * boxes and the bank voltage, average temperature and current the tab sends. The expected numbers
 * show that only the shown cells, four by default, count toward the bank totals.
 */
using System.Linq;
using System.Windows.Forms;
using DiagTool;
using Xunit;

/// <summary>
/// Classes in the "Form" collection run one after another, not in parallel with each other.
/// </summary>
[Collection("Form")]
public class BatterySimulatorTests
{
    static FormHarness OnBatteryTab()
    {
        var h = new FormHarness();
        h.Get<TabControl>("tabControl1").SelectedTab = h.Get<TabPage>("tabBattery");
        return h;
    }
    /// <summary>
    /// Index 0 is cell 1, so bars[1] is cell 2.
    /// </summary>
    static T[] Cells<T>(FormHarness h, string format) => Enumerable.Range(1, 16).Select(n => h.Get<T>(string.Format(format, n))).ToArray();
    /// <summary>
    /// Throws FormatException if the box does not hold a number.
    /// </summary>
    static double Number(FormHarness h, string box) => double.Parse(h.Get<TextBox>(box).Text);

    [Theory]
    [InlineData(0, 4, "100", "0xA602", 13.2, 20)]
    [InlineData(8, 8, "200", "0xA60C", 26.4, 20)]
    [InlineData(12, 16, "105", "0xA612", 53.5, 22.5)]
    public void PresetShowsItsCellsAndSumsOnlyThem(int preset, int cells, string capacity, string prodId, double bankVoltage, double avgTemp)
    {
        using (var h = OnBatteryTab())
        {
            // Cell 16 is set to 4000 mV and 600 tenths so that it changes the totals only when it
            // is shown. With 16 cells: 15 × 3.3 + 4.0 = 53.5 V, and (15 × 20 + 60) / 16 = 22.5 °C.
            h.Get<TrackBar>("mVTrackbarCell16").Value = 4000;
            h.Get<TrackBar>("TempTrackbarCell16").Value = 600;
            ComboBox presets = h.Get<ComboBox>("cbBatteryPresets");
            // Selecting 11 first makes the following assignment a real change, so the preset
            // handler runs even when preset already equals the current index.
            presets.SelectedIndex = 11;
            presets.SelectedIndex = preset;
            Assert.Equal(cells, Module1.totalCellsShown);
            GroupBox[] boxes = Cells<GroupBox>(h, "Cell{0}GroupBox");
            Assert.Equal(Enumerable.Range(1, 16).Select(n => n <= cells), boxes.Select(b => b.Visible));
            Assert.Equal(Enumerable.Range(1, cells).Select(n => "Cell " + n), boxes.Take(cells).Select(b => b.Text));
            Assert.Equal(cells + "S1P", h.Get<Label>("SeriesParallelLabel").Text);
            Assert.Equal(capacity, h.Get<TextBox>("tbCapacity").Text);
            Assert.Equal(prodId, h.Get<TextBox>("tbProdID").Text);
            Assert.Equal("HQ2023TESTR", h.Get<TextBox>("tbSerial").Text);
            Assert.Equal(bankVoltage, Number(h, "tbSentBankVoltage"));
            Assert.Equal(avgTemp, Number(h, "tbSentBankAvgTemp"));
        }
    }

    [Theory]
    [InlineData("3500", 3500)]
    [InlineData("4500", 4000)]
    [InlineData("1500", 2000)]
    [InlineData("3.5", 3300)]
    public void TypedCellVoltageIsClampedToTheTrackbarAndBankVoltageFollows(string typed, int mV)
    {
        using (var h = OnBatteryTab())
        {
            h.Enter("tbCell3Voltage", typed, "KeyPressCellVoltage");
            Assert.Equal(mV, h.Get<TrackBar>("mVTrackbarCell3").Value);
            // Four cells are shown by default, so typing "3500" gives (9900 + 3500) / 1000 = 13.4
            // V. "4500" and "1500" clamp to 4000 and 2000, and "3.5" leaves 3300.
            Assert.Equal((3 * 3300 + mV) / 1000.0, Number(h, "tbSentBankVoltage"));
        }
    }

    [Fact]
    public void ScrolledVoltageMovesOneCellAndWithEditAllEveryCellFollows()
    {
        using (var h = OnBatteryTab())
        {
            TrackBar[] bars = Cells<TrackBar>(h, "mVTrackbarCell{0}");
            TextBox[] boxes = Cells<TextBox>(h, "tbCell{0}Voltage");
            bars[1].Value = 2500;
            h.Raise("ScrollVoltageTrackbar", bars[1]);
            Assert.Equal("2500", boxes[1].Text);
            Assert.Equal("3300", boxes[0].Text);
            // 3 × 3.3 + 2.5 = 12.4 V.
            Assert.Equal(12.4, Number(h, "tbSentBankVoltage"));
            h.Get<CheckBox>("CbEditAll").Checked = true;
            // Cell 5 lies beyond the four shown cells, yet with edit-all it moves all 16. Only
            // four count in the bank total: 4 × 3.6 = 14.4 V.
            h.Enter("tbCell5Voltage", "3600", "KeyPressCellVoltage");
            Assert.All(bars, b => Assert.Equal(3600, b.Value));
            Assert.All(boxes, b => Assert.Equal("3600", b.Text));
            Assert.Equal(14.4, Number(h, "tbSentBankVoltage"));
            bars[9].Value = 2800;
            h.Raise("ScrollVoltageTrackbar", bars[9]);
            Assert.All(bars, b => Assert.Equal(2800, b.Value));
            Assert.All(boxes, b => Assert.Equal("2800", b.Text));
            Assert.Equal(11.2, Number(h, "tbSentBankVoltage"));
        }
    }

    /// <summary>
    /// Text is in degrees and the trackbar in tenths, clamped to 0..600. For "25": (3 × 20 + 25) /
    /// 4 = 21.25. For "70": (60 + 60) / 4 = 30. For "2x": the cell stays at 200.
    /// </summary>
    [Theory]
    [InlineData("25", 250, 21.25)]
    [InlineData("70", 600, 30)]
    [InlineData("-5", 0, 15)]
    [InlineData("2x", 200, 20)]
    public void TypedCellTemperatureIsClampedInTenthsAndAverageFollows(string typed, int tenths, double avgTemp)
    {
        using (var h = OnBatteryTab())
        {
            h.Enter("tbTemp2", typed, "KeyPressCellTemperature");
            Assert.Equal(tenths, h.Get<TrackBar>("TempTrackbarCell2").Value);
            Assert.Equal(avgTemp, Number(h, "tbSentBankAvgTemp"));
        }
    }

    [Fact]
    public void ScrolledTemperatureMovesOneCellAndWithEditAllEveryCellFollows()
    {
        using (var h = OnBatteryTab())
        {
            TrackBar[] bars = Cells<TrackBar>(h, "TempTrackbarCell{0}");
            TextBox[] boxes = Cells<TextBox>(h, "tbTemp{0}");
            bars[2].Value = 255;
            h.Raise("ScrollTempTrackbar", bars[2]);
            Assert.Equal("25", boxes[2].Text);
            Assert.Equal("20", boxes[3].Text);
            // The average uses the trackbar's 25.5 °C, not the box's "25": (60 + 25.5) / 4 =
            // 21.375.
            Assert.Equal(21.375, Number(h, "tbSentBankAvgTemp"));
            h.Get<CheckBox>("CbEditAll").Checked = true;
            h.Enter("tbTemp7", "30", "KeyPressCellTemperature");
            Assert.All(bars, b => Assert.Equal(300, b.Value));
            Assert.All(boxes, b => Assert.Equal("30", b.Text));
            Assert.Equal(30, Number(h, "tbSentBankAvgTemp"));
            bars[11].Value = 400;
            h.Raise("ScrollTempTrackbar", bars[11]);
            Assert.All(bars, b => Assert.Equal(400, b.Value));
            Assert.All(boxes, b => Assert.Equal("40", b.Text));
            Assert.Equal(40, Number(h, "tbSentBankAvgTemp"));
        }
    }

    /// <summary>
    /// Current is clamped to ±300 A, and "1.5" leaves the trackbar at 0.
    /// </summary>
    [Theory]
    [InlineData("120", 120)]
    [InlineData("400", 300)]
    [InlineData("-400", -300)]
    [InlineData("1.5", 0)]
    public void TypedCurrentIsClampedToTheTrackbarAndSentCurrentFollows(string typed, int amps)
    {
        using (var h = OnBatteryTab())
        {
            h.Enter("tbBatCurrent", typed, "KeyPressCurrent");
            Assert.Equal(amps, h.Get<TrackBar>("CurrentTrackbar").Value);
            Assert.Equal(amps.ToString(), h.Get<TextBox>("tbSentBankCurrent").Text);
        }
    }

    [Fact]
    public void ScrolledCurrentIsSentAndResetPutsEveryCellBackTo3300mV20DegreesAnd0A()
    {
        using (var h = OnBatteryTab())
        {
            h.Get<CheckBox>("CbEditAll").Checked = true;
            h.Enter("tbCell1Voltage", "3900", "KeyPressCellVoltage");
            h.Enter("tbTemp1", "45", "KeyPressCellTemperature");
            TrackBar current = h.Get<TrackBar>("CurrentTrackbar");
            current.Value = -50;
            h.Raise("ScrollCurrentTrackbar", current);
            Assert.Equal("-50", h.Get<TextBox>("tbBatCurrent").Text);
            Assert.Equal("-50", h.Get<TextBox>("tbSentBankCurrent").Text);
            // Reset puts all 16 cells back to their defaults, so the four shown cells give 4 × 3.3
            // = 13.2 V.
            h.Get<Button>("btnResetCells").PerformClick();
            Assert.All(Cells<TrackBar>(h, "mVTrackbarCell{0}"), b => Assert.Equal(3300, b.Value));
            Assert.All(Cells<TextBox>(h, "tbCell{0}Voltage"), b => Assert.Equal("3300", b.Text));
            Assert.All(Cells<TrackBar>(h, "TempTrackbarCell{0}"), b => Assert.Equal(200, b.Value));
            Assert.All(Cells<TextBox>(h, "tbTemp{0}"), b => Assert.Equal("20", b.Text));
            Assert.Equal(0, current.Value);
            Assert.Equal("0", h.Get<TextBox>("tbBatCurrent").Text);
            Assert.Equal("0", h.Get<TextBox>("tbSentBankCurrent").Text);
            Assert.Equal(13.2, Number(h, "tbSentBankVoltage"));
            Assert.Equal(20, Number(h, "tbSentBankAvgTemp"));
        }
    }

    /// <summary>
    /// An unparsable entry stays in the box, but the sent info shows 1.
    /// </summary>
    [Theory]
    [InlineData("4", "4", "4")]
    [InlineData("12", "10", "10")]
    [InlineData("x", "x", "1")]
    public void BatteriesInParallelAreClampedTo10AndMirroredIntoTheSentInfo(string typed, string shown, string sent)
    {
        using (var h = OnBatteryTab())
        {
            h.Enter("tbNumBat", typed, "tbNumBat_KeyPress");
            Assert.Equal(shown, h.Get<TextBox>("tbNumBat").Text);
            Assert.Equal(sent, h.Get<TextBox>("tbSentBMSInfoBattInParallel").Text);
        }
    }
}
