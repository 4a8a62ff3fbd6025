/*
 * Holds one set of simulation waveforms in memory and moves it between raw files, delimited text
 * files and chart series. The set is made of a header, an index column, and real or complex signal
 * columns. Data enters through ReadRaw, ReadText or GrabData, or through CreateScopeBuffer and
 * CreateSweepBuffer followed by SetSampleData, SetChannelNames and SetData. It leaves through
 * WriteRaw, WriteText, WriteCSV or the GetReport summary. Every path shares the same raw fields:
 * rawNumVariables counts the index column plus every signal, rawDataIndex holds the index, and
 * rawDataReal or rawDataComplex holds one array per signal, each rawNumPoints long.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Globalization;

namespace LTSpice
{
    /// <summary>
    /// A single mutable container: each reader or builder overwrites the shared header and data
    /// fields, so one instance holds one dataset at a time. The block comment below shows the
    /// header layout that ReadRaw parses and WriteRaw produces.
    /// </summary>
    public class FormatterLTSpice : IDisposable
    {
        /* LTspice IV *	/
         * Title: * buck+req-noneqgain-series-fake.asc 
         * Date: Wed Dec 22 16:38:38 2010
         * Plotname: Transient Analysis
         * Flags: real
         * No. Variables: 5
         * No. Points: 54
         * Offset: 0.000000000000000e+000
         * Command: Linear Technology Corporation LTspice IV Version 4.14m
         * Variables:
         * 	0	time	s
         * 	1	V(sw)	V
         * 	2	V(n003)	V
         * 	3	Ix(u5:cin+)	A
         * 	4	Ix(u5:vag+)	A
         * Values: , Also possible : Binary:

*/
        public FormatterLTSpice()
        {
            // The en-US culture fixes the decimal point and the English day and month
            // abbreviations, so a file written on one machine parses the same on another whatever
            // its regional settings.
            culture = CultureInfo.CreateSpecificCulture("en-US");
            // Stays null until ReadRaw or WriteRaw records a path; ReadText and the buffer
            // builders leave it untouched.
            m_fileName = null;
        }
        #region sniffing
        /// <summary>
        /// Returns the header date in the same pattern the raw header uses: three-letter day and
        /// month, two-digit day, 24-hour time and four-digit year.
        /// </summary>
        public string GetInstanceName()
        {
            return rawDate.ToString("ddd MMM dd HH:mm:ss yyyy", culture);
        }

        /// <summary>
        /// Returns the path last read by ReadRaw or written by WriteRaw, or null if neither has
        /// run.
        /// </summary>
        public string GetFileName()
        {
            return m_fileName;
        }

        /// <summary>
        /// Rebuilds the text header in memory with the same line order as WriteRaw. Offset uses the
        /// six-digit exponent form here and No. Points is not padded, so the report is not
        /// byte-identical to a written header.
        /// </summary>
        public string GetReport()
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine("Title: " + rawTitle);
            report.AppendLine("Date: " + rawDate.ToString("ddd MMM dd HH:mm:ss yyyy", culture));
            report.Append("Plotname: ");
            switch (this.rawPlottype)
            {
                case PlotType.Transient_Analysis:
                    report.Append("Transient Analysis");
                    break;
                case PlotType.AC_Analysis:
                    report.Append("AC Analysis");
                    break;
                case PlotType.DC_transfer_characteristic:
                    report.Append("DC Transfer Characteristic");
                    break;
                case PlotType.Operating_Point:
                    report.Append("Operating Point");
                    break;
            }
            report.AppendLine();
            // Each set flag bit is appended as its own word in a fixed order, so data with Real
            // and Forward set yields "Flags: real forward".
            report.Append("Flags:");
            if ((rawFlags & RawFlags.Real) != 0)
            {
                report.Append(" real");
            }
            if ((rawFlags & RawFlags.Complex) != 0)
            {
                report.Append(" complex");
            }
            if ((rawFlags & RawFlags.Forward) != 0)
            {
                report.Append(" forward");
            }
            if ((rawFlags & RawFlags.Reverse) != 0)
            {
                report.Append(" reverse");
            }
            if ((rawFlags & RawFlags.Linear) != 0)
            {
                report.Append(" linear");
            }
            if ((rawFlags & RawFlags.Log) != 0)
            {
                report.Append(" log");
            }
            if ((rawFlags & RawFlags.Double) != 0)
            {
                report.Append(" double");
            }
            if ((rawFlags & RawFlags.Stepped) != 0)
            {
                report.Append(" stepped");
            }
            if ((rawFlags & RawFlags.Nocompression) != 0)
            {
                report.Append(" nocompression");
            }
            if ((rawFlags & RawFlags.Fastaccess) != 0)
            {
                report.Append(" fastaccess");
            }
            report.AppendLine();
            report.AppendLine("No. Variables: " + string.Format(culture, "{0:D}", rawNumVariables));
            report.AppendLine("No. Points: " + string.Format(culture, "{0:D}", rawNumPoints));
            // "{0:e}" gives six fraction digits and a three-digit exponent, so an offset of 0
            // becomes "0.000000e+000".
            report.AppendLine("Offset: " + string.Format(culture, "{0:e}", rawOffset));
            report.AppendLine("Command: " + rawCommand);
            report.AppendLine("Variables:");
            // Writes one tab-separated line per variable: index, name and unit. rawVarNames and
            // rawVarUnits must hold at least rawNumVariables entries or this loop throws.
            for (int i = 0; i < rawNumVariables; i++)
            {
                report.Append("\t" + string.Format(culture, "{0:D}", i));
                report.Append("\t" + rawVarNames[i]);
                report.AppendLine("\t" + rawVarUnits[i]);
            }
            return report.ToString();
        }

        /// <summary>
        /// Callers can test Real against Complex here to learn which data array field a read
        /// filled.
        /// </summary>
        public RawFlags GetFlags()
        {
            return rawFlags;
        }
        #endregion

        #region read/write
        /// <summary>
        /// Parses the text header line by line, recording each field, until a "Values:" or
        /// "Binary:" line ends it. It then sizes the data arrays and, for a binary file without the
        /// fastaccess flag, reads the points that follow. positionBinaryData accumulates the byte
        /// offset of the data, so the binary reader can seek straight to it after the StreamReader
        /// has consumed the header.
        /// </summary>
        public void ReadRaw(string fileName)
        {
            // hoppa direkt i datat med seek
            string line;
            // ix first holds the parsed variable count and is then reused as the next free slot
            // while variable lines are read.
            int positionBinaryData = 0, ix = 0;
            // Splitting on space, comma, colon and tab turns "No. Variables: 5" into "No.",
            // "Variables" and "5", which is why the count is taken from index 2.
            char[] charSep = new char[] { ' ', ',', ':', '\t' };
            bool reading = false;
            m_fileName = fileName;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            try
            {
                if (!sr.EndOfStream)
                {
                    do
                    {
                        line = sr.ReadLine();
                        // Each line counts as its characters plus one newline byte. The sum
                        // therefore equals the data position only when the header uses single-byte
                        // characters and "\n" line ends, as WriteRaw writes them.
                        positionBinaryData += (line.Length + 1);
                        if (line.StartsWith("Title:"))
                        {
                            // Removing seven characters drops "Title: " including its trailing
                            // space. The Date, Command and Backannotation branches below strip
                            // their labels the same way with 6, 9 and 16 characters.
                            rawTitle = line.Remove(0, 7);
                        }
                        else if (line.StartsWith("Date:"))
                        {
                            // ParseExact with the fixed culture throws FormatException if the date
                            // text does not match the pattern exactly, and that ends the whole
                            // read.
                            rawDate = DateTime.ParseExact(line.Remove(0, 6), "ddd MMM dd HH:mm:ss yyyy", culture);
                        }
                        else if (line.StartsWith("Plotname:"))
                        {
                            // The plot name is matched by substring, so extra text around it is
                            // tolerated; an unrecognised name leaves rawPlottype at its previous
                            // value.
                            if (line.Contains("Transient Analysis"))
                            {
                                rawPlottype = PlotType.Transient_Analysis;
                            }
                            else if (line.Contains("AC Analysis"))
                            {
                                rawPlottype = PlotType.AC_Analysis;
                            }
                            else if (line.Contains("DC Transfer Characteristic"))
                            {
                                rawPlottype = PlotType.DC_transfer_characteristic;
                            }
                            else if (line.Contains("Operating Point"))
                            {
                                rawPlottype = PlotType.Operating_Point;
                            }
                        }
                        else if (line.StartsWith("Flags:"))
                        {
                            // Starts from None so flags left from an earlier read do not carry
                            // into this file; each keyword found anywhere in the line sets its
                            // bit.
                            rawFlags = RawFlags.None;
                            if (line.Contains("real"))
                            {
                                rawFlags |= RawFlags.Real;
                            }
                            if (line.Contains("complex"))
                            {
                                rawFlags |= RawFlags.Complex;
                            }
                            if (line.Contains("forward"))
                            {
                                rawFlags |= RawFlags.Forward;
                            }
                            if (line.Contains("reverse"))
                            {
                                rawFlags |= RawFlags.Reverse;
                            }
                            if (line.Contains("linear"))
                            {
                                rawFlags |= RawFlags.Linear;
                            }
                            if (line.Contains("log"))
                            {
                                rawFlags |= RawFlags.Log;
                            }
                            if (line.Contains("double"))
                            {
                                rawFlags |= RawFlags.Double;
                            }
                            if (line.Contains("stepped"))
                            {
                                rawFlags |= RawFlags.Stepped;
                            }
                            if (line.Contains("nocompression"))
                            {
                                rawFlags |= RawFlags.Nocompression;
                            }
                            if (line.Contains("fastaccess"))
                            {
                                rawFlags |= RawFlags.Fastaccess;
                            }
                        }
                        else if (line.StartsWith("No. Variables:"))
                        {
                            string[] values = line.Split(charSep, StringSplitOptions.RemoveEmptyEntries);
                            // Convert.ToInt32 throws on a non-numeric count, and a line with fewer
                            // than three tokens throws IndexOutOfRangeException.
                            ix = Convert.ToInt32(values[2]);
                            // A count below 1 or above the file length cannot be valid.
                            if (ix < 1 || ix > fs.Length)
                            {
                                fs.Close();
                                throw new InvalidDataException("Invalid number of variables in raw file header.");
                            }
                            rawNumVariables = ix;
                            // New name and unit arrays replace any from an earlier read; their
                            // length is what the variable-line branch checks against.
                            rawVarNames = new string[ix];
                            rawVarUnits = new string[ix];
                        }
                        else if (line.StartsWith("No. Points:"))
                        {
                            string[] values = line.Split(charSep, StringSplitOptions.RemoveEmptyEntries);
                            // Parsed the same way as the variable count, so "No. Points: 54"
                            // yields 54 from index 2. The size check after the header loop bounds
                            // it.
                            rawNumPoints = Convert.ToInt32(values[2]);
                        }
                        else if (line.StartsWith("Offset:"))
                        {
                            string[] values = line.Split(charSep, StringSplitOptions.RemoveEmptyEntries);
                            // The offset sits at index 1 because "Offset:" splits into a single
                            // label word; the fixed culture reads "0.000000000000000e+000" as 0.
                            rawOffset = Convert.ToDouble(values[1], culture);
                        }
                        else if (line.StartsWith("Command:"))
                        {
                            rawCommand = line.Remove(0, 9);
                        }
                        else if (line.StartsWith("Backannotation:"))
                        {
                            rawBackannotation = line.Remove(0, 16);
                        }
                        else if (line.StartsWith("Variables:"))
                        {
                            // Turns on variable collection; ix restarts at 0 so the first variable
                            // line fills slot 0, which is the index column.
                            reading = true;
                            ix = 0;
                        }
                        else if (line.StartsWith("Values:"))
                        {
                            // Both data markers end the header loop at once, after the marker line
                            // has been added to positionBinaryData. The offset therefore points at
                            // the first byte after the marker.
                            rawFiletype = FileType.Ascii;
                            break;
                        }
                        else if (line.StartsWith("Binary:"))
                        {
                            rawFiletype = FileType.Binary;
                            break;
                        }
                        // variables are read while reading is set, reaching numvariables clears the flag
                        else if (reading)
                        {
                            // A colon belongs to a name such as "Ix(u1:OUT)", so it does not split here.
                            string[] values = line.Split(new char[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            // A variable line such as "\t0\ttime\ts" splits into exactly three
                            // tokens: index, name and unit. Any other shape, missing arrays or a
                            // full array ends collection instead of throwing.
                            if (values.Length == 3 && rawVarNames != null && ix < rawVarNames.Length && ix < rawVarUnits.Length)
                            {
                                rawVarNames[ix] = values[1];
                                rawVarUnits[ix] = values[2];
                                ix++;
                            }
                            else
                            {
                                reading = false;
                            }
                            // Collection also stops once the declared count is filled, so later
                            // lines that happen to split into three tokens are not taken as
                            // variables.
                            if (ix == rawNumVariables && reading)
                            {
                                reading = false;
                            }
                        }
                    } while (!sr.EndOfStream);
                }
                // every value of every point occupies at least one byte of the file
                if (rawNumVariables < 1 || rawNumPoints < 0 || (long)rawNumPoints * rawNumVariables > fs.Length)
                {
                    // Reached when, for example, a header declares 54 points of 5 variables but
                    // the file holds fewer than 270 bytes. The long multiplication keeps large
                    // counts from wrapping before the comparison.
                    fs.Close();
                    throw new InvalidDataException("Number of points and variables in raw file header does not match the file size.");
                }
                // prepare return data
                rawDataIndex = new double[rawNumPoints];
                // Signal arrays exclude the index column, so a file with 5 variables gets 4 arrays
                // here. Only the representation named in the flags is allocated; the other array
                // field keeps what it held before.
                if ((rawFlags & RawFlags.Real) != 0)
                {
                    rawDataReal = new float[(rawNumVariables - 1)][];
                    for (int x = 0; x < (rawNumVariables - 1); x++)
                    {
                        rawDataReal[x] = new float[rawNumPoints];
                    }
                }
                if ((rawFlags & RawFlags.Complex) != 0)
                {
                    rawDataComplex = new Complex[(rawNumVariables - 1)][];
                    for (int x = 0; x < (rawNumVariables - 1); x++)
                    {
                        rawDataComplex[x] = new Complex[rawNumPoints];
                    }
                }
                if (rawFiletype == FileType.Binary)
                {
                    BinaryReader br = new BinaryReader(fs);
                    // Seeking the FileStream directly jumps past the header bytes, independent of
                    // how far the StreamReader had buffered ahead.
                    br.BaseStream.Seek(Convert.ToInt64(positionBinaryData), SeekOrigin.Begin);
                    // The data is laid out point by point: each record is the index followed by
                    // one value per signal.
                    if ((rawFlags & RawFlags.Fastaccess) == 0)
                    {
                        if ((rawFlags & RawFlags.Real) != 0)
                        {
                            // A real record is an 8-byte double index, then a 4-byte float per
                            // signal, so 5 variables give 8 + 4 × 4 = 24 bytes per point.
                            for (int y = 0; y < rawNumPoints; y++)
                            {
                                rawDataIndex[y] = br.ReadDouble();
                                for (int x = 0; x < (rawNumVariables - 1); x++)
                                {
                                    rawDataReal[x][y] = br.ReadSingle();
                                }
                            }
                        }
                        else if ((rawFlags & RawFlags.Complex) != 0)
                        {
                            // Complex records store the index as a complex pair too. Its imaginary
                            // half is read and discarded, then each signal takes 16 bytes of real
                            // and imaginary doubles.
                            for (int y = 0; y < rawNumPoints; y++)
                            {
                                rawDataIndex[y] = br.ReadDouble();
                                br.ReadDouble();
                                for (int x = 0; x < (rawNumVariables - 1); x++)
                                {
                                    rawDataComplex[x][y] = new Complex();
                                    rawDataComplex[x][y].real = br.ReadDouble();
                                    rawDataComplex[x][y].img = br.ReadDouble();
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Closing the FileStream releases the file handle under both readers, on success
                // and on every exception path.
                fs.Close();
            }
        }

        /// <summary>
        /// Reads a delimited text table in two passes. The first pass counts lines and takes the
        /// column count and names from the first line; the second converts each data line into the
        /// index and signal arrays. The first column becomes the index and every further column a
        /// real signal, and the header fields are reset to fixed defaults describing a real,
        /// forward transient.
        /// </summary>
        public void ReadText(string fileName)
        {
            int x;                                              // general counter
            int ix;                                             // number of values on first header line
            bool found = false;                                 // header labels are found data is not a number
            string[] values;
            char[] charSep = new char[] { ' ', ',', '\t' };
            int lineCount=0;
    	    
            rawTitle = "Braratia Solutions";
            /* fill clear data into raw_ variables */
            rawDate = DateTime.Now;
            // These defaults mark the data as real, so WriteRaw, WriteText and WriteCSV take their
            // real-data branches for it.
            rawPlottype = PlotType.Transient_Analysis;
            rawFlags = RawFlags.Real | RawFlags.Forward;
            rawOffset = 0.0;
            rawCommand = "CSV/Text file importer";
            // Binary is the type WriteRaw will use when this data is saved.
            rawFiletype = FileType.Binary;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            try
            {
                /* first scan for number of variables and points */
                lineCount = 0;
                if (!sr.EndOfStream)
                {
                    do
                    {	
                        // analyze line, find number of variables and number of lines
                        // field separator is SPACE,  TAB or comma
                        values = sr.ReadLine().Split(charSep, StringSplitOptions.RemoveEmptyEntries);
                        if (lineCount == 0)
                        {
                            // The field count of the first line fixes rawNumVariables, so every
                            // later line must have at least that many fields.
                            ix = values.Length;
                            rawNumVariables = ix;
                            rawVarNames = new string[ix];
                            rawVarUnits = new string[rawNumVariables];
                            // A first field that begins with a digit, a minus sign or a decimal point
                            // means the file has no header line, and names signal000, signal001 and so
                            // on are generated. Any other first character makes the line a header.
                            if (Char.IsNumber(values[0][0]) || values[0][0] == '-' || values[0][0] == '.')
                            {	// data in first line found
                                // default labling required  signal000
                                found = false;
                                // clear labels and units
                                for (x = 0; x < rawNumVariables; x++)
                                {
                                    // "{0:000}" pads to three digits, so column 7 becomes
                                    // "signal007"; column 0 gets "signal000" even though it holds
                                    // the index.
                                    rawVarNames[x] = "signal" + string.Format(culture, "{0:000}", x);
                                    rawVarUnits[x] = "unknown";
                                }
                            }
                            else
                            {
                                found = true;
                                // assume header found
                                for (x = 0; x < rawNumVariables; x++)
                                {
                                    rawVarNames[x] = values[x];
                                    // Units are guessed from the header text: an exact "time" or
                                    // "frequency", otherwise the first letter. A header
                                    // "time,V(out),I(r1)" therefore gives time, voltage and
                                    // current.
                                    if (values[x].CompareTo("time") == 0)
                                    {
                                        rawVarUnits[x] = "time";
                                    }
                                    else if (values[x].CompareTo("frequency") == 0)
                                    {
                                        rawVarUnits[x] = "frequency";
                                    }
                                    else if (values[x].StartsWith("V"))
                                    {
                                        rawVarUnits[x] = "voltage";
                                    }
                                    else if (values[x].StartsWith("I"))
                                    {
                                        rawVarUnits[x] = "current";
                                    }
                                    else if (values[x].StartsWith("P"))
                                    {
                                        rawVarUnits[x] = "power";
                                    }
                                    else
                                    {
                                        rawVarUnits[x] = "unknown";
                                    }
                                }
                            }
                            /* we did not know size of variables in advance, build arrays now */
                        }
                        // The header line is counted too; it is subtracted below when found is
                        // set.
                        lineCount++;
                    } while (!sr.EndOfStream);
                }
                rawNumPoints = lineCount;
                if (found)
                {
                    // For example, a file with a header and 100 data lines has lineCount 101 and
                    // yields 100 points.
                    rawNumPoints = lineCount -1;
                }
                /* we now know number of points and number of variables */
                /* we now allocate memory                               */
                rawDataIndex = new double[rawNumPoints];
                // One array is made per column after the first; a single-column file gets none.
                rawDataReal = new float[(rawNumVariables-1)][];
                for (x = 0; x < (rawNumVariables-1); x++)
                {
                    rawDataReal[x] = new float[rawNumPoints];
                }    

                /* fill index and data buffers during second time scan of file */
                fs.Seek(0, SeekOrigin.Begin);
                if (found)
                {   // skip header
                    // Drops the header so the first converted line is data.
                    sr.ReadLine();
                }
                ix = 0;
                if (!sr.EndOfStream)
                {
                    do
                    {
                        // analyze line, find number of variables and number of lines
                        // field separator is SPACE,  TAB or comma
                        values = sr.ReadLine().Split(charSep, StringSplitOptions.RemoveEmptyEntries);
                        // Values are parsed with the fixed culture, so "0.001" must use a point as
                        // its decimal separator; a non-numeric field throws FormatException.
                        rawDataIndex[ix] = (Convert.ToDouble(values[0], culture));
                        for (x = 0; x < (rawNumVariables-1); x++)
                        {
                            // Column x+1 of the line fills signal x; a line shorter than the first
                            // one throws IndexOutOfRangeException.
                            rawDataReal[x][ix] = Convert.ToSingle(values[x+1], culture);
                        }
                        ix++;
                    } while (!sr.EndOfStream);
                }
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Writes the header in the layout ReadRaw parses, with "\n" line ends. For a binary file
        /// it then appends the points in the record layout ReadRaw expects. m_fileName is set to
        /// the target path before anything is written.
        /// </summary>
        public void WriteRaw(string fileName)
        {
            m_fileName = fileName;
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            // A single-byte line end keeps the header consistent with ReadRaw, which counts one
            // byte per line end when locating the binary data.
            sw.NewLine = "\n";
            sw.WriteLine("Title: " + rawTitle);
            sw.WriteLine("Date: " + rawDate.ToString("ddd MMM dd HH:mm:ss yyyy", culture));
            sw.Write("Plotname: ");
            switch (rawPlottype)
            {
                case PlotType.Transient_Analysis:
                    sw.Write("Transient Analysis");
                    break;
                case PlotType.AC_Analysis:
                    sw.Write("AC Analysis");
                    break;
                case PlotType.DC_transfer_characteristic:
                    sw.Write("DC Transfer Characteristic");
                    break;
                case PlotType.Operating_Point:
                    sw.Write("Operating Point");
                    break;
            }
            sw.WriteLine();
            sw.Write("Flags:");
            if ((rawFlags & RawFlags.Real) != 0)
            {
                sw.Write(" real");
            }
            if ((rawFlags & RawFlags.Complex) != 0)
            {
                sw.Write(" complex");
            }
            if ((rawFlags & RawFlags.Forward) != 0)
            {
                sw.Write(" forward");
            }
            if ((rawFlags & RawFlags.Reverse) != 0)
            {
                sw.Write(" reverse");
            }
            if ((rawFlags & RawFlags.Linear) != 0)
            {
                sw.Write(" linear");
            }
            if ((rawFlags & RawFlags.Log) != 0)
            {
                sw.Write(" log");
            }
            if ((rawFlags & RawFlags.Double) != 0)
            {
                sw.Write(" double");
            }
            if ((rawFlags & RawFlags.Stepped) != 0)
            {
                sw.Write(" stepped");
            }
            if ((rawFlags & RawFlags.Nocompression) != 0)
            {
                sw.Write(" nocompression");
            }
            if ((rawFlags & RawFlags.Fastaccess) != 0)
            {
                sw.Write(" fastaccess");
            }
            sw.WriteLine();
            sw.WriteLine("No. Variables: " + string.Format(culture, "{0:D}", rawNumVariables));
            // PadLeft(12) right-aligns the count in a 12-character field, so 54 is written as ten
            // spaces followed by "54".
            sw.WriteLine("No. Points: " + string.Format(culture, "{0:D}", rawNumPoints).PadLeft(12, ' '));
            // Two leading spaces and sixteen fraction digits keep full double precision; 0 becomes
            // "  0.0000000000000000e+000".
            sw.WriteLine("Offset: " + string.Format(culture, "  {0:e16}", rawOffset));
            sw.WriteLine("Command: " + rawCommand);
            sw.WriteLine("Variables:");
            for (int i = 0; i < rawNumVariables; i++)
            {
                sw.Write("\t" + string.Format(culture, "{0:D}", i));
                sw.Write("\t" + rawVarNames[i]);
                sw.WriteLine("\t" + rawVarUnits[i]);
            }
            // The marker line tells ReadRaw where the header ends and which data type follows.
            switch (rawFiletype)
            {
                case FileType.Binary:
                    sw.WriteLine("Binary:");
                    break;
                case FileType.Ascii:
                    sw.WriteLine("Values:");
                    break;
            }
            // Flushing pushes the buffered header text into the FileStream before the BinaryWriter
            // writes to the same stream; otherwise the text could land after the binary records.
            sw.Flush();
            if (rawFiletype == FileType.Binary)
            {
                int y;
                BinaryWriter bw = new BinaryWriter(fs);
                // Seeking to the end places the binary records directly after the flushed header
                // text.
                bw.BaseStream.Seek(0, SeekOrigin.End);
                if ((rawFlags & RawFlags.Real) != 0)
                {
                    for (y = 0; y < rawNumPoints; y++)
                    {
                        // BinaryWriter writes the double index as 8 bytes and each float signal as
                        // 4, the same real-record layout ReadRaw reads back.
                        bw.Write(rawDataIndex[y]);

                        for (int x = 0; x < (rawNumVariables - 1); x++)
                        {
                            bw.Write(rawDataReal[x][y]);
                        }
                    }
                }
                if ((rawFlags & RawFlags.Complex) != 0)
                {
                    for (y = 0; y < rawNumPoints; y++)
    				{
                        bw.Write(rawDataIndex[y]);
                        // A zero imaginary part turns the index into a complex pair, matching the
                        // extra double ReadRaw skips after each complex index.
                        bw.Write(0.0);
                        for (int x = 0; x < (rawNumVariables - 1); x++)
        				{
                            bw.Write(rawDataComplex[x][y].real);
                            bw.Write(rawDataComplex[x][y].img);
        				}
    				}
                }
            }
            fs.Close();
        }

        /// <summary>
        /// Writes a tab-separated table with CRLF line ends: one header line of variable names,
        /// then one line per point starting with the index. Every number uses the six-digit
        /// exponent form, so 0.001 becomes "1.000000e-003".
        /// </summary>
        public void WriteText(string fileName)
        {
            int x;                // general counter
            int y;                // x value counter
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter sr = new StreamWriter(fs);
            sr.NewLine = "\r\n";

            /* header line */
            for (x = 0; x < rawNumVariables; x++)
            {
                if (x > 0)
                    sr.Write("\t");
                sr.Write(rawVarNames[x]);
            }
            sr.WriteLine();

            if ((rawFlags & RawFlags.Real) != 0)
            {
                for (y = 0; y < rawNumPoints; y++)
                {
                    sr.Write(string.Format(culture, "{0:e6}", rawDataIndex[y]));
                    for (x = 0; x < rawNumVariables-1; x++)
                    {
                        sr.Write("\t" + string.Format(culture, "{0:e6}", rawDataReal[x][y]));
                    }
                    sr.WriteLine();
                }
            }

            // If both flag bits are set, the complex rows follow the real rows under the same
            // single header line.
            if ((rawFlags & RawFlags.Complex) != 0)
            {
                //complex format of real/imaginary type "512.1,23.3"
                for (y = 0; y < rawNumPoints; y++)
                {
                    sr.Write( string.Format(culture, "{0:e6}", rawDataIndex[y]));
                    for (x = 0; x < rawNumVariables-1; x++)
                    {
                        // Both parts use the fixed culture. Applying "{0:e6}" to the resulting
                        // string leaves it unchanged, so each cell reads "real,imag".
                        string text = string.Format(culture, "{0:e6}", rawDataComplex[x][y].real) + "," + string.Format(culture, "{0:e6}", rawDataComplex[x][y].img);
                        sr.Write("\t" + string.Format(culture, "{0:e6}", text));    
                    }
                    sr.WriteLine();
                }
            }
            // Closing the writer flushes its buffered text and closes the FileStream beneath it.
            sr.Close();
        }

        /// <summary>
        /// Produces the same table as WriteText, but comma-separated. Because commas separate
        /// fields here, each complex value takes two columns instead of one "real,imag" cell.
        /// </summary>
        public void WriteCSV(string fileName)
        {
            int x;
            int y;
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.NewLine = "\r\n";
            for (x = 0; x < rawNumVariables; x++)
            {
                if (x > 0)
                    streamWriter.Write(",");
                streamWriter.Write(rawVarNames[x]);
            }
            streamWriter.WriteLine();
            if ((rawFlags & RawFlags.Real) != 0)
            {
                for (y = 0; y < rawNumPoints; y++)
                {
                    streamWriter.Write(string.Format(culture, "{0:e6}", rawDataIndex[y]));
                    for (x = 0; x < rawNumVariables - 1; x++)
                    {
                        streamWriter.Write("," + string.Format(culture, "{0:e6}", rawDataReal[x][y]));
                    }
                    streamWriter.WriteLine();
                }
            }
            if ((rawFlags & RawFlags.Complex) != 0)
            {
                for (y = 0; y < rawNumPoints; y++)
                {
                    streamWriter.Write(string.Format(culture, "{0:e6}", rawDataIndex[y]));
                    // A zero column after the index mirrors the zero imaginary part that WriteRaw
                    // stores with each complex index.
                    streamWriter.Write("," + string.Format(culture, "{0:e6}", 0.0));
                    for (x = 0; x < rawNumVariables - 1; x++)
                    {
                        streamWriter.Write("," + string.Format(culture, "{0:e6}", rawDataComplex[x][y].real));
                        streamWriter.Write("," + string.Format(culture, "{0:e6}", rawDataComplex[x][y].img));
                    }
                    streamWriter.WriteLine();
                }
            }
            streamWriter.Close();
        }
        #endregion read/write

        #region scope
        /// <summary>
        /// Prepares a real transient buffer for sampled channels: the channel count plus one index
        /// column, with the index filled with evenly spaced times. Signal names and values stay
        /// empty until SetSampleData, or SetChannelNames and SetData, fill them.
        /// </summary>
        public void CreateScopeBuffer(string headerName, int channels, int dataPoints, double sampleRate)
        {   // Jump into memory allocation - no continueation possible - up to this point no old buffer must exist
            int x;
            rawTitle = "Braratia Solutions";
            /* fill clear data into raw_ variables */
            rawDate = DateTime.Now;
            rawPlottype = PlotType.Transient_Analysis;
            rawFlags = RawFlags.Real | RawFlags.Forward;
            rawNumVariables = channels + 1;
            rawNumPoints = dataPoints;
            rawOffset = 0.0;
            rawCommand = headerName;
            rawVarNames = new string[rawNumVariables];
            rawVarNames[0] = "time";
            rawVarUnits = new string[rawNumVariables];
            rawVarUnits[0] = "time";
            rawFiletype = FileType.Binary;

            /* allocate memory - up to this point no continueation possible */
            /* index variable*/
            rawDataIndex = new double[rawNumPoints];
            for (x = 0; x < rawNumPoints; x++)
            {
                // Point x sits at x divided by the sample rate, so at 1000 samples per second
                // point 3 is at 0.003. A sampleRate of 0 gives NaN for point 0 and infinity for
                // every later point.
                rawDataIndex[x] = (double)x / sampleRate;
            }
            // All signal arrays start at zero; names and units for slots 1 onward stay null here.
            rawDataReal = new float[(rawNumVariables - 1)][];
            for (x = 0; x < (rawNumVariables - 1); x++)
            {
                rawDataReal[x] = new float[rawNumPoints];
            }
        }

        /// <summary>
        /// Uses the same layout as CreateScopeBuffer, but marks the data as an AC sweep and gives
        /// the index column the given unit name. The index values are left at zero for SetData to
        /// fill.
        /// </summary>
        public void CreateSweepBuffer(string headerName, int channels, int dataPoints, string unitName)
        {   // Jump into memory allocation - no continueation possible - up to this point no old buffer must exist
            int x;
            rawTitle = "Braratia Solutions";
            /* fill clear data into raw_ variables */
            rawDate = DateTime.Now;
            rawPlottype = PlotType.AC_Analysis;
            rawFlags = RawFlags.Real | RawFlags.Forward;
            rawNumVariables = channels + 1;
            rawNumPoints = dataPoints;
            rawOffset = 0.0;
            rawCommand = headerName;
            rawVarNames = new string[rawNumVariables];
            rawVarNames[0] = unitName;
            rawVarUnits = new string[rawNumVariables];
            rawVarUnits[0] = unitName;
            rawFiletype = FileType.Binary;

            /* allocate memory - up to this point no continueation possible */
            rawDataIndex = new double[rawNumPoints];
            rawDataReal = new float[(rawNumVariables - 1)][];
            for (x = 0; x < (rawNumVariables - 1); x++)
            {
                rawDataReal[x] = new float[rawNumPoints];
            }
        }

        /// <summary>
        /// Converts one channel of signed 8-bit samples into floats in signal slot id-1 and names
        /// slot id in the name and unit arrays, whose slot 0 is the index. id therefore runs from 1
        /// to the channel count, and data must hold at least rawNumPoints bytes.
        /// </summary>
        public void SetSampleData(int id, string channelName, string channelUnit, byte[] data, double Scale, double Offset)
        {   // Produce numbered article in raw_scope
            int x;
    	    
            // The unit string picks a prefix for the name, so "voltage" gives "V(name)". A unit
            // outside the four cases leaves the slot's name and unit unchanged.
            if (channelUnit.CompareTo("voltage") == 0)
            {
                rawVarNames[id] = "V(" + channelName + ")";
                rawVarUnits[id] = "voltage";
            }
            if (channelUnit.CompareTo("current") == 0)
            {
                rawVarNames[id] = "I(" + channelName + ")";
                rawVarUnits[id] = "current";
            }
            if (channelUnit.CompareTo("power") == 0)
            {
                rawVarNames[id] = "P(" + channelName + ")";
                rawVarUnits[id] = "power";
            }
            if (channelUnit.CompareTo("frequency") == 0)
            {
                rawVarNames[id] = "F(" + channelName + ")";
                rawVarUnits[id] = "frequency";
            }
            for (x = 0; x < rawNumPoints; x++)
            {
                // Each byte is reinterpreted as signed, divided by 25.5, reduced by Offset and
                // multiplied by Scale. Byte 51 gives 2.0, and with Offset 0.5 and Scale 10 the
                // stored value is 15. Byte 255 reads as -1 and gives about -0.0392 before offset
                // and scale.
                rawDataReal[id-1][x] = (float)((((double)((sbyte)data[x]) / 25.5) - Offset) * Scale);
            }
        }

        /// <summary>
        /// Names every signal slot from the array, leaves slot 0 as the builder set it, and derives
        /// each unit from the first letter of its name.
        /// </summary>
        public void SetChannelNames(string[] channelNames)
        {   // Copy a list with channel names
            int x;
            for (x = 0; x < (rawNumVariables-1); x++)
            {   // the index column was set at Init - the rest is added here
                // channelNames[x] fills slot x+1. The array must hold at least rawNumVariables - 1
                // names, and an empty name throws on the first-character test.
                rawVarNames[x+1] = channelNames[x];
                // Letters map to units case-sensitively, so "Z(in)" gives impedance and "T(out)"
                // gives phase; lower-case or unlisted letters give "unknown".
                if (channelNames[x][0] == 'V')
                {
                    rawVarUnits[x + 1] = "voltage";
                }
                else if (channelNames[x][0] == 'I')
                {
                    rawVarUnits[x + 1] = "current";
                }
                else if (channelNames[x][0] == 'P')
                {
                    rawVarUnits[x + 1] = "power";
                }
                else if (channelNames[x][0] == 'F')
                {
                    rawVarUnits[x + 1] = "frequency";
                }
                else if (channelNames[x][0] == 'R')
                {
                    rawVarUnits[x + 1] = "impedance";
                }
                else if (channelNames[x][0] == 'X')
                {
                    rawVarUnits[x + 1] = "impedance";
                }
                else if (channelNames[x][0] == 'Z')
                {
                    rawVarUnits[x + 1] = "impedance";
                }
                else if (channelNames[x][0] == 'G')
                {
                    rawVarUnits[x + 1] = "conductance";
                }
                else if (channelNames[x][0] == 'B')
                {
                    rawVarUnits[x + 1] = "conductance";
                }
                else if (channelNames[x][0] == 'Y')
                {
                    rawVarUnits[x + 1] = "conductance";
                }
                else if (channelNames[x][0] == 'C')
                {
                    rawVarUnits[x + 1] = "capacitance";
                }
                else if (channelNames[x][0] == 'M')
                {
                    rawVarUnits[x + 1] = "inductance";
                }
                else if (channelNames[x][0] == 'L')
                {
                    rawVarUnits[x + 1] = "inductance";
                }
                else if (channelNames[x][0] == 'N')
                {
                    rawVarUnits[x + 1] = "none";
                }
                else if (channelNames[x][0] == 'Q')
                {
                    rawVarUnits[x + 1] = "none";
                }
                else if (channelNames[x][0] == 'D')
                {
                    rawVarUnits[x + 1] = "none";
                }
                else if (channelNames[x][0] == 'T')
                {
                    rawVarUnits[x + 1] = "phase";
                }
                else
                {
                    rawVarUnits[x + 1] = "unknown";
                }
            }
        }

        /// <summary>
        /// Stores one point at position address: the index value, then one float per signal in the
        /// order of dataReal. dataReal may be shorter than the signal count, which leaves the
        /// remaining signals untouched at this point, but not longer, and address must be below
        /// rawNumPoints.
        /// </summary>
        public void SetData(int address, double dataIndex, float[] dataReal)
        {   // Line or block with numbered and unnumbered array with variables in buffer
            int x;
            rawDataIndex[address] = dataIndex;
            // An empty array stores just the index value.
            if (dataReal.Length > 0)
            {
                for (x = 0; x < dataReal.Length; x++)
                {
                    rawDataReal[x][address] = dataReal[x];
                }
            }
        }

        /// <summary>
        /// Only the header offset changes; the stored index values are not shifted, and WriteRaw
        /// writes the offset on its Offset line.
        /// </summary>
        public void SetOffset(double timeOffset)
        {   // Prepare a time offset for the signals - can occur without any line or value change
            rawOffset = timeOffset;
        }

        /// <summary>
        /// Resets the header for incremental channel building: one variable, the time index, and no
        /// points. The data arrays are left as they were; GrabData allocates them once channels
        /// have been added with AddChannel.
        /// </summary>
        public void Init(string name)
        {   // allocate a small buffer with formatter
            rawTitle = "Braratia Solutions";
            /* fill clear data into raw_ variables */
            rawDate = DateTime.Now;
            rawPlottype = PlotType.Transient_Analysis;
            rawFlags = RawFlags.Real | RawFlags.Forward;
            rawNumVariables = 1;
            rawNumPoints = 0;
            rawOffset = 0.0;
            rawCommand = name;
            rawVarNames = new string[rawNumVariables];
            rawVarNames[0] = "time";
            rawVarUnits = new string[rawNumVariables];
            rawVarUnits[0] = "time";
            rawFiletype = FileType.Binary;
        }

        /// <summary>
        /// Grows the name and unit arrays by one and appends the channel after the existing
        /// variables. rawNumVariables is incremented last because, until then, it is the index of
        /// the new slot.
        /// </summary>
        public void AddChannel(string channel)
        {   // reallocate memory to fit +1 on variables
            Array.Resize(ref rawVarNames, rawVarNames.Length + 1);
            rawVarNames[rawNumVariables] = channel;
            Array.Resize(ref rawVarUnits, rawVarUnits.Length + 1);
            // Units here are the short letters "V" and "I", or "?" for any other name, unlike the
            // spelled-out units of SetChannelNames.
            if (channel.StartsWith("V"))
            {
                rawVarUnits[rawNumVariables] = "V";
            }
            else if (channel.StartsWith("I"))
            {
                rawVarUnits[rawNumVariables] = "I";
            }
            else
            {
                rawVarUnits[rawNumVariables] = "?";
            }
            rawNumVariables++;
        }

        /// <summary>
        /// Copies chart series into the data arrays. The first series supplies the index from its X
        /// values, and series x supplies signal x from the first Y value of each point. It returns
        /// false without changing anything when the series count differs from the number of
        /// channels added.
        /// </summary>
        public bool GrabData(SeriesCollection series)
        {   // get channels
            if (series.Count != (rawNumVariables-1))
            {
                return false;
            }
            int x;
            int y;
            // The point count comes from the first series alone, so every series is read against
            // its length and its X values.
            rawNumPoints = series[0].Points.Count;
            rawDataIndex = new double[rawNumPoints];
            for (y=0 ; y<rawNumPoints ; y++)
            {
                rawDataIndex[y] = series[0].Points[y].XValue;
            }
            rawDataReal = new float[(rawNumVariables - 1)][];
            for (x = 0; x < (rawNumVariables - 1); x++)
            {
                rawDataReal[x] = new float[rawNumPoints];
                for (y = 0; y < rawNumPoints; y++)
                {
                    // A series shorter than the first leaves its trailing points at zero; a longer
                    // one is cut to the first series' length.
                    if (y < series[x].Points.Count)
                    {
                        rawDataReal[x][y] = Convert.ToSingle(series[x].Points[y].YValues[0]);
                    }
                }
            }
            return true;
        }
        #endregion scope

        /// <summary>
        /// rawNumVariables includes the index column, so rawVarNames and rawVarUnits hold the index
        /// name and unit at position 0, followed by one entry per signal.
        /// </summary>
        public string rawTitle;
        public int rawNumVariables;
        public string[] rawVarNames;
        public string[] rawVarUnits;
        CultureInfo culture;
        DateTime rawDate;
        PlotType rawPlottype;
        RawFlags rawFlags;
        /// <summary>
        /// The length of rawDataIndex and of each signal array.
        /// </summary>
        int rawNumPoints;
        /// <summary>
        /// Written to and read from the header's Offset line; no method here applies it to the
        /// index values.
        /// </summary>
        double rawOffset;
        string rawCommand;
        string rawBackannotation;

        /// <summary>
        /// Chooses between binary records and the "Values:" marker when writing, and records which
        /// marker ended the header when reading.
        /// </summary>
        FileType rawFiletype;

        /// <summary>
        /// Column 0 of the dataset, time or frequency, with one entry per point.
        /// </summary>
        double[] rawDataIndex;
        /// <summary>
        /// Indexed [signal][point]; signal 0 here is variable 1 in the name arrays.
        /// </summary>
        float[][] rawDataReal;
        /// <summary>
        /// Same [signal][point] layout as rawDataReal, used when the Complex flag is set.
        /// </summary>
        Complex[][] rawDataComplex;
        private string m_fileName;

        #region IDisposable interface
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Follows the dispose pattern: the flag tells a call from Dispose() apart from a finalizer
        /// run, and this class declares no finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposingFromClient)
        {
            if (disposingFromClient)
            {
                this.ReleaseResources();
            }
        }

        /// <summary>
        /// SuppressFinalize tells the runtime that no finalization is needed after explicit
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable interface
    }
}
