/*
 * Sets up the per-cell display for a chosen battery preset, resets the cell controls, and carries
 * a text/hex serial protocol over serialPort1. Outgoing hex messages are built by SendHex as ':'
 * plus hex digits plus a checksum that makes the byte sum 0x55. Fixed binary frames go out raw
 * through the sendHexBms* helpers. On the port's thread, serialPort1_DataReceived cuts incoming
 * text into lines and queues them in rxQ; queueRunner then drains rxQ on the UI thread into
 * readerHex or readerText. readerHex checks each frame and advances either the register walk
 * (activeQuery, hexIndex, queryMode via handleQueue) or the write sequence (vregSequence, timer2
 * via vHandleWriteSequence). WndProc maps messages 0x400 to 0x409 onto these handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace DiagTool
{
    public partial class diag_form:Form
    {
        /********************************************************************
        * void showGroupbox_16S1P_batt1(bool show)
        *********************************************************************/
        private void showGroupbox_16S1P_batt1(bool show)
        {
            // Titles all sixteen boxes "Cell 1" to "Cell 16" and never reads show, so visibility
            // is left to showBattCells; clearAllBatteryCells calls this last, so these are the
            // titles it leaves.
            Cell1GroupBox.Text = "Cell 1";
            Cell2GroupBox.Text = "Cell 2";
            Cell3GroupBox.Text = "Cell 3";
            Cell4GroupBox.Text = "Cell 4";
            Cell5GroupBox.Text = "Cell 5";
            Cell6GroupBox.Text = "Cell 6";
            Cell7GroupBox.Text = "Cell 7";
            Cell8GroupBox.Text = "Cell 8";
            Cell9GroupBox.Text = "Cell 9";
            Cell10GroupBox.Text = "Cell 10";
            Cell11GroupBox.Text = "Cell 11";
            Cell12GroupBox.Text = "Cell 12";
            Cell13GroupBox.Text = "Cell 13";
            Cell14GroupBox.Text = "Cell 14";
            Cell15GroupBox.Text = "Cell 15";
            Cell16GroupBox.Text = "Cell 16";
        }
        /********************************************************************
        * void showBatt1_Cells(bool show) .. showBatt4_Cells(bool show)
        * Battery N is cells 4N-3..4N.
        *********************************************************************/
        private void showBatt1_Cells(bool show) { showBattCells(1, show); }
        private void showBatt2_Cells(bool show) { showBattCells(2, show); }
        private void showBatt3_Cells(bool show) { showBattCells(3, show); }
        private void showBatt4_Cells(bool show) { showBattCells(4, show); }
        /********************************************************************
        * void showGroupbox_4S1P_batt1(bool show) .. showGroupbox_8S1P_batt2
        * As showGroupbox_16S1P_batt1: the titles count from "Cell 1" within
        * the battery, whatever show is.
        *********************************************************************/
        private void showGroupbox_4S1P_batt1(bool show) { titleCells(1, 4); }
        /// <summary>
        /// titleCells(5, 4) titles boxes 5 to 8 as "Cell 1" to "Cell 4", so each 4-cell battery
        /// counts from 1 on its own.
        /// </summary>
        private void showGroupbox_4S1P_batt2(bool show) { titleCells(5, 4); }
        private void showGroupbox_4S1P_batt3(bool show) { titleCells(9, 4); }
        private void showGroupbox_4S1P_batt4(bool show) { titleCells(13, 4); }
        private void showGroupbox_8S1P_batt1(bool show) { titleCells(1, 8); }
        /// <summary>
        /// titleCells(9, 8) retitles boxes 9 to 16 as "Cell 1" to "Cell 8", the second half of a
        /// 16-box layout.
        /// </summary>
        private void showGroupbox_8S1P_batt2(bool show) { titleCells(9, 8); }

        /// <summary>
        /// Builds a new array on each call, with index 0 holding Cell1GroupBox, so callers index it
        /// from 0 while cell numbers shown to the user start at 1.
        /// </summary>
        private GroupBox[] cellGroupBoxes()
        {
            return new GroupBox[] { Cell1GroupBox, Cell2GroupBox, Cell3GroupBox, Cell4GroupBox, Cell5GroupBox, Cell6GroupBox, Cell7GroupBox, Cell8GroupBox,
                Cell9GroupBox, Cell10GroupBox, Cell11GroupBox, Cell12GroupBox, Cell13GroupBox, Cell14GroupBox, Cell15GroupBox, Cell16GroupBox };
        }

        private void showBattCells(int battery, bool show)
        {
            GroupBox[] boxes = cellGroupBoxes();
            // For battery 3 the loop runs cell = 8 to 11, which are Cell9GroupBox to
            // Cell12GroupBox. battery must be 1 to 4: 0 gives negative indexes and 5 indexes past
            // the 16 entries, and either throws IndexOutOfRangeException.
            for (int cell = 4 * battery - 4; cell < 4 * battery; cell++)
                boxes[cell].Visible = show;
        }

        private void titleCells(int firstCell, int count)
        {
            GroupBox[] boxes = cellGroupBoxes();
            for (int i = 0; i < count; i++)
                boxes[firstCell - 1 + i].Text = "Cell " + (i + 1);
        }
        /********************************************************************
        * void setUpBatteryPreset(int index)
        * A preset name reads e.g. "Lithium NG Battery 25,6V/200Ah (0xA60C)":
        * 12,8V is 4 cells, 25,6V is 8 and 51,2V is 16.
        *********************************************************************/
        private void setUpBatteryPreset(int index)
        {
            // index must be a valid position in cbBatteryPresets.Items, or the indexer throws.
            string preset = Convert.ToString(cbBatteryPresets.Items[index]);
            // The voltages use a decimal comma. Any name that contains neither "12,8V" nor "25,6V"
            // falls through to 16 cells.
            int cells = preset.Contains("12,8V") ? 4 : preset.Contains("25,6V") ? 8 : 16;
            Module1.totalCellsShown = cells;
            // Only makes boxes visible: with 8 cells, batteries 1 and 2 (boxes 1 to 8) are shown,
            // and boxes 9 to 16 keep whatever visibility they had before.
            for (int battery = 1; battery <= cells / 4; battery++)
                showBattCells(battery, true);
            // Retitles the visible boxes for the layout. With 8 cells, boxes 1 to 8 read "Cell 1"
            // to "Cell 8".
            if (cells == 4) showGroupbox_4S1P_batt1(true);
            else if (cells == 8) showGroupbox_8S1P_batt1(true);
            else showGroupbox_16S1P_batt1(true);
            SeriesParallelLabel.Text = Convert.ToString(cells) + "S1P";
            // For "...25,6V/200Ah (0xA60C)" the capacity is the text between the slash and the
            // first "Ah", "200". If "Ah" is missing or comes before the slash, the length goes
            // negative and Substring throws.
            int slash = preset.IndexOf('/');
            tbCapacity.Text = preset.Substring(slash + 1, preset.IndexOf("Ah") - slash - 1);
            // The product ID is the text inside the first pair of parentheses, parentheses
            // excluded, so the example gives "0xA60C", with its prefix.
            int open = preset.IndexOf('(');
            tbProdID.Text = preset.Substring(open + 1, preset.IndexOf(')') - open - 1);
            // Runs only after totalCellsShown, the layout, capacity and product ID are all set.
            updateSentBmsInfo();
        }
        /********************************************************************
        * void updateBattSerial()
        *********************************************************************/
        private void updateBattSerial()
        {
            // Reads presetFrame itself rather than the clone that transmitPresetChanged sends, so
            // the CRC byte does not affect it. Any bytes already written into the array show up
            // here.
            tbSerial.Text = Encoding.ASCII.GetString(presetFrame, 8, 11);
        }
        /********************************************************************
        * void calcCRC(byte[] buf, int len)
        * CRC-8 (polynomial 0x07, start 0) over buf[0..len-1], written to
        * buf[len-1], which the callers leave zero.
        *********************************************************************/
        void calcCRC(byte[] buf, int len)
        {
            // The CRC starts at 0. For the single byte 0x01, the eight shifts move the bit up to
            // 0x80, and the last shift gives (0x80 << 1) ^ 0x07 = 0x107, which the byte cast cuts
            // to 0x07.
            byte crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            // The result overwrites the last byte that was fed into the loop.
            // transmitPresetChanged passes len 21, so the CRC lands in buf[20].
            buf[len - 1] = crc;
        }
        /********************************************************************
        * void replaceSerial(byte[] frame, int offset, int unit)
        * Writes the Serial column of battery tester unit (1-based) as ASCII
        * over the frame's 11 serial bytes from offset. No serial: unchanged.
        *********************************************************************/
        void replaceSerial(byte[] frame, int offset, int unit)
        {
            // unit is 1-based, so unit 1 reads row 0. An empty or null Serial cell gives an empty
            // string and copies nothing. Characters outside ASCII become '?' under Encoding.ASCII.
            byte[] serial = Encoding.ASCII.GetBytes(Convert.ToString(batteryTesterGridView.Rows[unit - 1].Cells["Serial"].Value));
            // Math.Min caps the copy at 11 bytes, so a long serial is cut off and never writes
            // past the field. A short serial overwrites only its own length and leaves the rest of
            // the old serial bytes in place.
            Array.Copy(serial, 0, frame, offset, Math.Min(serial.Length, 11));
        }
        /********************************************************************
        * void clearData()
        * Empties the data cells of the grids; the Select checkboxes stay.
        *********************************************************************/
        void clearData()
        {
            // Covers the tester, sniffer and calibration grids. Only cells that hold a value and
            // are not checkboxes are set to null, so rows and columns stay in place.
            foreach (DataGridView grid in new DataGridView[] { batteryTesterGridView, dataSnifferGridView, calibrationGridView })
                foreach (DataGridViewRow row in grid.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        if (cell.Value != null && !(cell is DataGridViewCheckBoxCell))
                            cell.Value = null;
        }
        /********************************************************************
        * void transmitPresetChanged()
        *********************************************************************/
        // The preset frame; bytes 8 to 18 hold the ASCII serial that updateBattSerial shows.
        static readonly byte[] presetFrame = new byte[22] { 0xAA, 0x31, 0x01, 0x10, 0xa3, 0xE4, 0x00, 0x00, 0x48, 0x51, 0x32, 0x30, 0x32, 0x33, 0x54, 0x45, 0x53, 0x54, 0x52, 0x00, 0x00, 0x00 };
        private void transmitPresetChanged()
        {
            // Works on a clone so that writing the CRC never changes the static template shared
            // with updateBattSerial.
            byte[] buf = (byte[])presetFrame.Clone();
            // calcCRC is given the length less one, while all 22 bytes are sent.
            calcCRC(buf, buf.Length - 1);
            // Logs the send to the console in dark gray, then restores the default colors for
            // later output.
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.WriteLine("UPDATED_BATTERY_PRESET");
            Console.ResetColor();
            // sendHexBmsCmd puts its wake-up bytes in front and sends nothing when the port is
            // closed; it clears Module1.ez only when the port is open.
            sendHexBmsCmd(buf, buf.Length);
        }
        /********************************************************************
        * void resetCells()
        *********************************************************************/
        private void resetCells()
        {
            // Each temperature trackbar's Minimum to Maximum range must include 200, or assigning
            // Value throws ArgumentOutOfRangeException.
            TempTrackbarCell1.Value = 200;
            TempTrackbarCell2.Value = 200;
            TempTrackbarCell3.Value = 200;
            TempTrackbarCell4.Value = 200;
            TempTrackbarCell5.Value = 200;
            TempTrackbarCell6.Value = 200;
            TempTrackbarCell7.Value = 200;
            TempTrackbarCell8.Value = 200;
            TempTrackbarCell9.Value = 200;
            TempTrackbarCell10.Value = 200;
            TempTrackbarCell11.Value = 200;
            TempTrackbarCell12.Value = 200;
            TempTrackbarCell13.Value = 200;
            TempTrackbarCell14.Value = 200;
            TempTrackbarCell15.Value = 200;
            TempTrackbarCell16.Value = 200;
            // Integer division by 10: a trackbar value of 200 shows as "20", and 205 would also
            // show as "20".
            tbTemp1.Text = Convert.ToString(TempTrackbarCell1.Value / 10);
            tbTemp2.Text = Convert.ToString(TempTrackbarCell2.Value / 10);
            tbTemp3.Text = Convert.ToString(TempTrackbarCell3.Value / 10);
            tbTemp4.Text = Convert.ToString(TempTrackbarCell4.Value / 10);
            tbTemp5.Text = Convert.ToString(TempTrackbarCell5.Value / 10);
            tbTemp6.Text = Convert.ToString(TempTrackbarCell6.Value / 10);
            tbTemp7.Text = Convert.ToString(TempTrackbarCell7.Value / 10);
            tbTemp8.Text = Convert.ToString(TempTrackbarCell8.Value / 10);
            tbTemp9.Text = Convert.ToString(TempTrackbarCell9.Value / 10);
            tbTemp10.Text = Convert.ToString(TempTrackbarCell10.Value / 10);
            tbTemp11.Text = Convert.ToString(TempTrackbarCell11.Value / 10);
            tbTemp12.Text = Convert.ToString(TempTrackbarCell12.Value / 10);
            tbTemp13.Text = Convert.ToString(TempTrackbarCell13.Value / 10);
            tbTemp14.Text = Convert.ToString(TempTrackbarCell14.Value / 10);
            tbTemp15.Text = Convert.ToString(TempTrackbarCell15.Value / 10);
            tbTemp16.Text = Convert.ToString(TempTrackbarCell16.Value / 10);
            // Sets every cell to 3300 mV. The voltage text boxes show the raw value, not scaled.
            mVTrackbarCell1.Value = 3300;
            mVTrackbarCell2.Value = 3300;
            mVTrackbarCell3.Value = 3300;
            mVTrackbarCell4.Value = 3300;
            mVTrackbarCell5.Value = 3300;
            mVTrackbarCell6.Value = 3300;
            mVTrackbarCell7.Value = 3300;
            mVTrackbarCell8.Value = 3300;
            mVTrackbarCell9.Value = 3300;
            mVTrackbarCell10.Value = 3300;
            mVTrackbarCell11.Value = 3300;
            mVTrackbarCell12.Value = 3300;
            mVTrackbarCell13.Value = 3300;
            mVTrackbarCell14.Value = 3300;
            mVTrackbarCell15.Value = 3300;
            mVTrackbarCell16.Value = 3300;
            tbCell1Voltage.Text = Convert.ToString(mVTrackbarCell1.Value);
            tbCell2Voltage.Text = Convert.ToString(mVTrackbarCell2.Value);
            tbCell3Voltage.Text = Convert.ToString(mVTrackbarCell3.Value);
            tbCell4Voltage.Text = Convert.ToString(mVTrackbarCell4.Value);
            tbCell5Voltage.Text = Convert.ToString(mVTrackbarCell5.Value);
            tbCell6Voltage.Text = Convert.ToString(mVTrackbarCell6.Value);
            tbCell7Voltage.Text = Convert.ToString(mVTrackbarCell7.Value);
            tbCell8Voltage.Text = Convert.ToString(mVTrackbarCell8.Value);
            tbCell9Voltage.Text = Convert.ToString(mVTrackbarCell9.Value);
            tbCell10Voltage.Text = Convert.ToString(mVTrackbarCell10.Value);
            tbCell11Voltage.Text = Convert.ToString(mVTrackbarCell11.Value);
            tbCell12Voltage.Text = Convert.ToString(mVTrackbarCell12.Value);
            tbCell13Voltage.Text = Convert.ToString(mVTrackbarCell13.Value);
            tbCell14Voltage.Text = Convert.ToString(mVTrackbarCell14.Value);
            tbCell15Voltage.Text = Convert.ToString(mVTrackbarCell15.Value);
            tbCell16Voltage.Text = Convert.ToString(mVTrackbarCell16.Value);
            // Zero current; as with the other trackbars, 0 must be inside CurrentTrackbar's range.
            CurrentTrackbar.Value = 0;
            tbBatCurrent.Text = Convert.ToString(CurrentTrackbar.Value);
            // Runs after all trackbars and text boxes hold their reset values.
            updateSentBmsInfo();
        }
        /********************************************************************
        * void clearAllBatteryCells()
        *********************************************************************/
        private void clearAllBatteryCells()
        {
            // The four battery calls together hide all sixteen boxes, cells 1 to 16.
            showBatt1_Cells(false);
            showBatt2_Cells(false);
            showBatt3_Cells(false);
            showBatt4_Cells(false);
            // These calls ignore false and only retitle. Each later call overwrites earlier
            // titles, so the final 16S1P call leaves "Cell 1" to "Cell 16".
            showGroupbox_4S1P_batt1(false);
            showGroupbox_4S1P_batt2(false);
            showGroupbox_4S1P_batt3(false);
            showGroupbox_4S1P_batt4(false);
            showGroupbox_8S1P_batt1(false);
            showGroupbox_8S1P_batt2(false);
            showGroupbox_16S1P_batt1(false);
        }
        /********************************************************************
        * void setEditAllCells(bool set)
        *********************************************************************/
        private void setEditAllCells(bool set)
        {
            // Only stores the flag in Module1; nothing in this file reads it.
            Module1.editAllCells = set;
        }
        /********************************************************************
        * void addTextToTextBox(TextBox box,string text)
        *********************************************************************/
        private void addTextToTextBox(TextBox box, string text)
        {
            // A null box is skipped quietly instead of throwing.
            if (box != null)
                box.Text = text;
        }
        /********************************************************************
        * void handleQueue(void)
        *********************************************************************/
        void handleQueue()
        {
            /* Note that we can call this routine *before* the query is done,
             * due to requests coming from other sources */
            if (activeQuery != null)
            {
                // Each call sends one Get for the next register in activeQuery and moves the index
                // on. readerHex calls back here when the matching Get reply arrives, so only one
                // Get request is outstanding at a time.
                if (hexIndex < activeQuery.Length)
                {
                    GetHexVar(activeQuery[hexIndex]);
                    hexIndex++;
                }
                else
                {
                    // The walk is finished. The index goes back to 0 whether the list is dropped
                    // or repeated.
                    hexIndex = 0;
                    if (queryMode != 0)
                    {
                        // A nonzero queryMode makes the list a one-shot: it is dropped, and later
                        // calls go to the callback branch below.
                        activeQuery = null;
                    }
                    else
                    {
                        // With queryMode 0, command 4 is sent. When its reply carries two ID
                        // bytes, readerHex calls handleQueue again, which starts the list over
                        // from index 0.
                        SendHex('\u0004');
                    }
                }
            }
            else
            {
                /* Process queued callback */
                if (m_cmdCalHelpCallback >= 0x400)
                {
                    // Only values from 0x400 up are sent. WndProc subtracts 0x400 from a message
                    // it receives, so for example 0x403 would reach cmdCalHelp0_Callback.
                    Module1.SendMessageW(h_Wnd, (UInt32)m_cmdCalHelpCallback, 0, 0);
                }
            }
        }
        /********************************************************************
        * void handleWriteTimeout(void)
        *********************************************************************/
        void handleWriteTimeout()
        {
            // Disabled before the sequence moves on; vHandleWriteSequence starts timer2 again only
            // when it moves from step 0 to step 1.
            timer2.Enabled = false;    /* For one pass */

            // Starting from 1, this makes 2, and vHandleWriteSequence then turns any value other
            // than 0 into 255, which ends the sequence.
            vregSequence++;
            vHandleWriteSequence();
        }
        /********************************************************************
        * void setQuery(UInt16[] nextQuery, byte newQueryMode)
        *********************************************************************/
        void setQuery(UInt16[] nextQuery, byte newQueryMode)
        {
            // Compares array references. Passing the same array again keeps hexIndex and
            // queryMode, and ignores newQueryMode. Passing null clears activeQuery when one was
            // set.
            if (activeQuery != nextQuery)
            {
                hexIndex = 0;
                queryMode = newQueryMode;
                activeQuery = nextQuery;
            }
            if (nextQuery != null)
            {
                // A Ping starts the exchange. readerHex moves the walk on from it only when an
                // error reply (5) arrives while hexLastRequest is 1.
                SendHex('\u0001');     /* Ping */
            }
        }
        /********************************************************************
        * void SendHex(char cmd, byte[] data = null)
        * Send a VE.Direct Hex asynchronous transaction message
        *********************************************************************/
        void SendHex(char cmd, byte[] data = null)
        {
            // Recorded before anything is built or written, even if the port is closed, so
            // readerHex judges the next reply against this command.
            hexLastRequest = cmd;

            StringBuilder message = new StringBuilder(":");

            /* Add command to message */
            char code = cmd;
            // A command of 0 to 9 becomes '0' to '9', and 10 to 15 becomes 'A' to 'F'. Any larger
            // value is sent as the character 0xFF.
            if (code <= 9)
            {
                code = (char)(code + '0');
            }
            else if (code <= 15)
            {
                code = (char)(code + 'A' - 10);
            }
            else
            {
                code = (char)0xff;
            }
            message.Append(code);

            /* Compute the check value as we go */
            byte csum = (byte)(0x55 - cmd);

            /* Add optional data to the message */
            if (data != null)
            {
                // Each data byte becomes two uppercase hex digits, high nibble first. A nibble is
                // always 0 to 15, so the 0xFF branches below are never taken for data.
                for (int i = 0; i < data.Length; i++)
                {
                    byte ch = data[i];
                    char code3 = (char)(ch >> 4);
                    if (code3 <= 9)
                    {
                        code3 = (char)(code3 + '0');
                    }
                    else if (code3 <= 15)
                    {
                        code3 = (char)(code3 + 'A' - 0xa);
                    }
                    else
                    {
                        code3 = (char)0xff;
                    }
                    message.Append(code3);
                    char lo = (char)(ch & 0x0f);
                    if (lo <= 9)
                    {
                        lo = (char)(lo + '0');
                    }
                    else if (lo <= 15)
                    {
                        lo = (char)(lo + 'A' - 0xa);
                    }
                    else
                    {
                        lo = (char)0xff;
                    }
                    message.Append(lo);

                    // Wraps modulo 256. For GetHexVar(0x0100) the checksum is 0x55 - 7 - 0x00 -
                    // 0x01 - 0x00 = 0x4D, and the line is ":70001004D".
                    csum -= ch;
                }
            }
            // Only Set commands (8) arm timer2, and readerHex stops timer2 again when the matching
            // Set reply arrives. Every other command arms timer1.
            if (cmd == (char)8)
            {
                timer2.Enabled = true;      /* Just once */
            }
            else
            {
                timer1.Enabled = true;      /* More */
            }
            /* Compute the checksum */
            char code1 = (char)(csum >> 4);
            if (code1 <= 9)
            {
                code1 = (char)(code1 + '0');
            }
            else if (code1 <= 15)
            {
                code1 = (char)(code1 + 'A' - 0xa);
            }
            else
            {
                code1 = (char)0xff;
            }
            message.Append(code1);
            char code2 = (char)(csum & 0x0f);
            if (code2 <= 9)
            {
                code2 = (char)(code2 + '0');
            }
            else if (code2 <= 15)
            {
                code2 = (char)(code2 + 'A' - 0xa);
            }
            else
            {
                code2 = (char)0xff;
            }
            message.Append(code2);

            // When the port is closed nothing is written, but hexLastRequest and the timers have
            // already been set above.
            if (serialPort1.IsOpen)
            {
                // Four bytes of wakeupBuffer go first, then the text line, ended by the port's
                // NewLine string.
                serialPort1.Write(diag_form.wakeupBuffer, 0, 4);
                serialPort1.WriteLine(message.ToString());
            }
        }
        /********************************************************************
        * void sendHexBmsCmd(byte[] data, int size)
        *********************************************************************/
        void sendHexBmsCmd(byte[] data, int size)
        {
            // Writes ten bytes of wakeupBuffer here, against four in SendHex, so wakeupBuffer must
            // hold at least ten bytes.
            if (serialPort1.IsOpen)
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Write(diag_form.wakeupBuffer, 0, 10);
                    serialPort1.Write(data, 0, size);
                }
                // Module1.ez is cleared only when the port was open.
                Module1.ez = false;
            }
        }
        /********************************************************************
        * void sendHexUpdaterCmd(byte[] data, int size)
        *********************************************************************/
        void sendHexUpdaterCmd(byte[] data, int size)
        {
            // Sends the bytes with no wake-up prefix. size must not exceed data.Length, or
            // SerialPort.Write throws.
            if (serialPort1.IsOpen)
            {
                if (serialPort1.IsOpen)
                    serialPort1.Write(data, 0, size);
            }
        }
        /********************************************************************
        * void sendHexBms(byte[] data, int size)
        *********************************************************************/
        void sendHexBms(byte[] data, int size)
        {
            // The same raw write as sendHexUpdaterCmd: no wake-up bytes, and Module1.ez is left
            // alone.
            if (serialPort1.IsOpen)
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Write(data, 0, size);
                }
            }
        }
        /********************************************************************
        * void GetHexVar(ushort var)
        *********************************************************************/
        void GetHexVar(UInt16 var)
        {
            // The register number goes low byte first, followed by a zero flags byte. Register
            // 0x0100 gives the data 00 01 00.
            byte[] data = new byte[3] { (byte)(var), (byte)(var >> 8), 0 };
            // readerHex compares a Get reply's register with this value before it moves the walk
            // on.
            vregLastRequested = var;
            SendHex((char)0x7, data);
        }
        /********************************************************************
        * void SetHexVarUn8(ushort var, byte value)
        *********************************************************************/
        void SetHexVarUn8(UInt16 var, byte value)
        {
            // The same layout as a Get: the register low byte first, then flags 0, then the one
            // value byte.
            byte[] data = new byte[4] { (byte)(var), (byte)(var >> 8), 0, value };
            // A Set reply moves vregSequence on only when its register equals this value.
            vregLastWritten = var;
            SendHex((char)0x8, data);
        }
        /********************************************************************
        * void SetHexVarUn16(ushort var, ushort value)
        *********************************************************************/
        void SetHexVarUn16(UInt16 var, UInt16 value)
        {
            // The value is little-endian after the flags byte: 0x1234 is sent as 34 12.
            byte[] data = new byte[5] { (byte)(var), (byte)(var >> 8), 0, (byte)(value), (byte)(value >> 8) };
            vregLastWritten = var;
            SendHex((char)0x8, data);
        }
        /********************************************************************
        * void SetHexVarSn16(ushort var, short value)
        *********************************************************************/
        void SetHexVarSn16(UInt16 var, Int16 value)
        {
            // The casts keep the two's-complement bytes: -2 (0xFFFE) is sent as FE FF, because
            // value >> 8 sign-extends to -1 and its low byte is 0xFF.
            byte[] data = new byte[5] { (byte)(var), (byte)(var >> 8), 0, (byte)(value), (byte)(value >> 8) };
            vregLastWritten = var;
            SendHex((char)0x8, data);
        }
        /********************************************************************
        * void SetHexVarUn32(ushort var, uint value)
        *********************************************************************/
        void SetHexVarUn32(UInt16 var, UInt32 value)
        {
            // Four value bytes, least significant first: 0x12345678 is sent as 78 56 34 12.
            byte[] data = new byte[7] { (byte)(var), (byte)(var >> 8), 0, (byte)(value), (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
            vregLastWritten = var;
            SendHex((char)0x8, data);
        }
        /********************************************************************
        * bool readerText(string item)
        *********************************************************************/
        bool readerText(string item)
        {
            // A line matches only if it starts with at least one non-tab character, then a tab,
            // then at least one character that is not a carriage return.
            Regex r = new Regex(@"^([^\t]+)\t([^\r]+)");
            Match fields = r.Match(item);
            if (fields.Success)
            {
                // Splits on every tab. Only the first two entries are used, so extra tab-separated
                // fields are ignored.
                string[] entries = item.Split('\t');

                // Labels are compared in upper case, so "bmv" and "BMV" are treated the same.
                if (entries[0].ToUpper() == "BMV")
                {
                    ushort newDevId = Module1.GetDeviceCode(entries[1]);
                    // The device ID changes only when GetDeviceCode returns something other than
                    // 0xffff.
                    if (newDevId != 0xffff)
                    {
                        setDeviceId(newDevId);
                    }
                }
                if (entries[0].ToUpper() == "PID")
                {
                    // A PID line always reaches setDeviceId, with whatever value vAsciiToUInt16
                    // returns.
                    UInt16 newDevId = Module1.vAsciiToUInt16(entries[1]);
                    setDeviceId(newDevId);
                }
                if (entries[0].ToUpper() == "V1")
                {
                    _ = Convert.ToInt64(entries[1]);
                }
                if (entries[0].ToUpper() == "V2")
                {
                    _ = Convert.ToInt64(entries[1]);
                }
                if (entries[0].ToUpper() == "IL")
                {
                    _ = Convert.ToInt64(entries[1]);
                }
                if (entries[0].ToUpper() == "IH")
                {
                    _ = Convert.ToInt64(entries[1]);
                }
                if (entries[0].ToUpper() == "T")
                {
                    _ = Convert.ToInt64(entries[1]);
                }
                // true for any line that matches the pattern, whether or not its label is one of
                // those checked.
                return true;
            }
            return false;
        }
        /********************************************************************
        * bool readerHex(string item)
        *********************************************************************/
        bool readerHex(string item)
        {
            // queueRunner sends only lines that contain ':', so from there this test always holds.
            // It matters for other callers.
            if (item.Contains(":"))
            {
                // Everything before the first ':' is dropped, so noise at the start of a line does
                // not shift the digit positions.
                item = item.Remove(0, item.IndexOf(":"));

                // At least ':', the command digit and two checksum digits are needed; shorter
                // lines return false.
                if (item.Length > 3)
                {
                    // The frame is ':' plus one command digit, two hex digits per data byte and
                    // two checksum digits, so the length is 2n+4. For example, a 10-character line
                    // gives n = 3 and size = 2, and bytes then holds indexes 0 through 2. A line with
                    // no data byte gives size = -1, so no data is decoded.
                    int size = ((item.Length - 4) / 2) - 1;

                    // With size -1, this gives an empty array and the loop below never runs.
                    byte[] bytes = new byte[size + 1];

                    byte index;
                    char cmd;
                    byte msb;
                    byte lsb;
                    byte check;

                    /* Decode received command */
                    char code1 = item[1];
                    // Only '0' to '9' and uppercase 'A' to 'F' are accepted, so a lowercase
                    // command digit rejects the frame.
                    if (code1 >= '0' && code1 <= '9')
                    {
                        code1 = (char)(code1 - '0');
                    }
                    else if (code1 >= 'A' && code1 <= 'F')
                    {
                        code1 = (char)(code1 - 'A' + 0xa);
                    }
                    else
                    {
                        code1 = (char)0xff;
                    }
                    cmd = code1;
                    if (cmd == 0xff)
                    {
                        return false;
                    }
                    /* Initialize last check value */
                    check = (byte)(85 - cmd);

                    for (index = 0; index <= size; index++)
                    {
                        /* Decode received byte */
                        int k = index * 2;
                        // Data byte i comes from the characters at 2i+2 and 2i+3, just after ':'
                        // and the command digit.
                        char code = item[k + 2];
                        if (code >= '0' && code <= '9')
                        {
                            code = (char)(code - '0');
                        }
                        else if (code >= 'A' && code <= 'F')
                        {
                            code = (char)(code - 'A' + 0xa);
                        }
                        else
                        {
                            code = (char)0xff;
                        }
                        msb = (byte)code;
                        // Any character that is not a hex digit ends the decode with false before
                        // the checksum is looked at.
                        if (msb == 0xff)
                        {
                            return (false);
                        }
                        bytes[index] = (byte)(msb << 4);
                        code = item[k + 3];
                        if (code >= '0' && code <= '9')
                        {
                            code = (char)(code - '0');
                        }
                        else if (code >= 'A' && code <= 'F')
                        {
                            code = (char)(code - 'A' + 0xa);
                        }
                        else
                        {
                            code = (char)0xff;
                        }
                        lsb = (byte)code;
                        if (lsb == 0xff)
                        {
                            return (false);
                        }
                        bytes[index] |= lsb;

                        /* Accumulate checksum */
                        check -= bytes[index];
                    }
                    /* Add reply checksum to computed */
                    int l = size * 2 + 4;
                    // The checksum digits come right after the data. In ":70001004D", size is 2,
                    // so they are at indexes 8 and 9 ('4' and 'D').
                    char codea = item[l];
                    if (codea >= '0' && codea <= '9')
                    {
                        codea = (char)(codea - '0');
                    }
                    else if (codea >= 'A' && codea <= 'F')
                    {
                        codea = (char)(codea - 'A' + 0xa);
                    }
                    else
                    {
                        codea = (char)0xff;
                    }
                    // A checksum digit that is not valid hex does not return at once. It enters as
                    // 0xFF, which almost always leaves check nonzero.
                    check -= (byte)(codea << 4);
                    int m = size * 2 + 5;
                    char codeb = item[m];
                    if (codeb >= '0' && codeb <= '9')
                    {
                        codeb = (char)(codeb - '0');
                    }
                    else if (codeb >= 'A' && codeb <= 'F')
                    {
                        codeb = (char)(codeb - 'A' + 0xa);
                    }
                    else
                    {
                        codeb = (char)0xff;
                    }
                    check -= (byte)codeb;
                    // The command, data and checksum must sum to 0x55 modulo 256. For
                    // ":70001004D": 0x55-7 = 0x4E, minus 0x00, 0x01 and 0x00 is 0x4D, minus 0x40
                    // is 0x0D, and minus 0x0D is 0.
                    if (check != 0)
                    {
                        return false;
                    }
                    switch (cmd)     /*cmd here is the response*/
                    {
                        case (char)1:                 /* Ping */
                            {
                                // A Ping reply counts only as the answer to command 4, and only
                                // with the two ID bytes. That lets
                                // handleQueue's end-of-list 4 restart the walk through activeQuery
                                // while the device ID is refreshed.
                                if (hexLastRequest == (char)4 && size >= 1)      /*UP*/
                                {
                                    /* Accumulate device ID */
                                    ushort id = (ushort)(bytes[1] * 256 + bytes[0]);
                                    // The ID is little-endian: bytes 03 02 give 0x0203.
                                    setDeviceId(id);
                                    handleQueue();
                                }
                                break;
                            }
                        case (char)5:                 /* Error reply */
                            {
                                // An error reply moves the walk on only when it answers the Ping
                                // that setQuery sends.
                                if (hexLastRequest == (char)1)    /*PI*/
                                {
                                    handleQueue();
                                }
                                break;
                            }
                        case (char)7:                 /* Get reply */
                        case (char)8:                 /* Set reply */
                        case (char)0xa:               /* Async reply */
                            {
                                // Get, Set and async replies need at least three data bytes, the
                                // register number plus flags; shorter ones are accepted but
                                // ignored.
                                if (size >= 2)
                                {
                                    ushort var;
                                    var = (ushort)(bytes[1] * 256 + bytes[0]);     /* Variable number */

                                    // An async reply (0xA) passes the checks above but matches
                                    // neither branch, so it triggers nothing.
                                    if (cmd == (char)7)   /* A GET reply */
                                    {
                                        // A reply for any other register is ignored, and the walk
                                        // waits for the matching one.
                                        if (var == vregLastRequested)     /* and we want it */
                                        {
                                            handleQueue();
                                        }
                                    }
                                    else if (cmd == (char)8)      /* A SET reply */
                                    {
                                        if (var == vregLastWritten)       /* and we want it */
                                        {
                                            // timer2 is stopped before the sequence advances, and
                                            // vHandleWriteSequence may start it again.
                                            timer2.Enabled = false;       /* Very important */
                                            // 255 marks a finished sequence, so late Set replies
                                            // do not advance it further.
                                            if (vregSequence != 255)
                                            {
                                                vregSequence++;
                                                vHandleWriteSequence();
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }

                    // true for any frame with a valid checksum, even one whose command none of the
                    // cases handle.
                    return true;
                }
            }
            // false for lines with no ':' and for frames of three characters or fewer.
            return false;
        }
        /********************************************************************
        * void setDeviceId(ushort devId)
        *********************************************************************/
        void setDeviceId(ushort devId)
        {
            // A repeated ID does nothing; only an actual change stores the ID and runs
            // ClearContents.
            if (deviceId != devId)
            {
                deviceId = devId;
                ClearContents();
            }
        }
        /********************************************************************
        * void vHandleWriteSequence(void)
        *********************************************************************/
        void vHandleWriteSequence()
        {
            timer2.Enabled = false;
            // The step logic has two steps: 0 moves to 1 and starts timer2 again; any other value
            // becomes 255, which ends the sequence with timer2 off.
            if (vregSequence == 0)
            {
                vregSequence = 1;
            }
            else
            {
                vregSequence = 255;
            }
            if (vregSequence != 255)
            {
                timer2.Enabled = true;
            }
        }
        /********************************************************************
        * void cmdCalHelp0_Callback()
        *********************************************************************/
        void cmdCalHelp0_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelp1_Callback()
        *********************************************************************/
        void cmdCalHelp1_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelp2_Callback()
        *********************************************************************/
        void cmdCalHelp2_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelp3_Callback()
        *********************************************************************/
        void cmdCalHelp3_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelpOffsets1_Callback()
        *********************************************************************/
        void cmdCalHelpOffsets1_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelpOffsets2_Callback()
        *********************************************************************/
        void cmdCalHelpOffsets2_Callback()
        {
        }
        /********************************************************************
        * void cmdCalHelpOffsets3_Callback()
        *********************************************************************/
        void cmdCalHelpOffsets3_Callback()
        {
        }
        /********************************************************************
        * void Clear()
        *********************************************************************/
        void Clear()
        {
            // Drops queued lines and restarts the register walk at index 0, but leaves activeQuery
            // and queryMode as they are.
            rxQ.Clear();
            hexIndex = 0;
        }
        /********************************************************************
        * void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        * Runs on the port's worker thread: whole lines go to rxQ, and the
        * form runs queueRunner.
        *********************************************************************/
        string rxLine = "";
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // rxQ is locked because queueRunner dequeues from it on the UI thread while this
            // handler runs on the port's thread.
            lock (rxQ)
            {
                // ReadExisting can return part of a line. rxLine keeps the unfinished tail until a
                // later event brings its '\n'.
                rxLine += serialPort1.ReadExisting();
                int end;
                while ((end = rxLine.IndexOf('\n')) >= 0)
                {
                    // For the buffer "AB\r\nC", "AB" is queued with its '\r' removed, and "C"
                    // stays in rxLine.
                    rxQ.Enqueue(rxLine.Substring(0, end).TrimEnd('\r'));
                    rxLine = rxLine.Substring(end + 1);
                }
            }
            // BeginInvoke posts queueRunner to the UI thread without waiting, so the readers can
            // touch controls. An event that completed no line still posts a run, which simply
            // finds the queue empty.
            BeginInvoke(new MethodInvoker(queueRunner));
        }
        /********************************************************************
        * void queueRunner()
        * Hands each received line to readerHex (a line with ':') or readerText.
        *********************************************************************/
        void queueRunner()
        {
            // Runs until the queue is empty. The lock covers only the dequeue, so lines are parsed
            // outside it and the port thread can keep adding.
            while (true)
            {
                string line;
                lock (rxQ)
                {
                    if (rxQ.Count == 0)
                        return;
                    line = (string)rxQ.Dequeue();
                }
                // A ':' anywhere in the line sends it to readerHex. The readers' return values are
                // not used.
                if (line.Contains(":"))
                    readerHex(line);
                else
                    readerText(line);
            }
        }
        /********************************************************************
        * string ConvertHex(ulong val, byte minSize = 0)
        *********************************************************************/
        string ConvertHex(UInt64 val, byte minSize = 0)
        {
            string txt;

            // Adds "0x" in front of the digits from ConvertHex1, so ConvertHex(0xABC) gives
            // "0x0ABC".
            txt = "0x" + ConvertHex1(val, minSize);
            return txt;
        }
        /********************************************************************
        * string ConvertHex1(ulong val, byte minSize = 0)
        *********************************************************************/
        string ConvertHex1(UInt64 val, byte minSize = 0)
        {
            UInt64 nib;

            byte count;
            string str = null;
            count = 0;
            do
            {
                // Digits are made from the low nibble up and prepended, so the most significant
                // digit ends up first.
                nib = (UInt64)(val & 0xf);
                if (nib <= 9)
                {
                    nib = (UInt64)(nib + (UInt64)'0');
                }
                else if (nib <= 15)
                {
                    nib = (UInt64)(nib + (UInt64)'A' - (UInt64)10);
                }
                else
                {
                    nib = (UInt64)0xff;
                }
                str = ((char)nib).ToString() + str;
                val = (UInt64)(val >> 4);
                count++;
            } while ((val > 0) || ((count % 2) != 0) || (count < minSize));

            return str;
        }
        /********************************************************************
        * string versionToString(uint val)
        *********************************************************************/
        string versionToString(uint val)
        {
            string txt;
            // When the low 24 bits are all ones, "---" is shown; the top byte never affects the
            // result.
            if ((val & 0x00ffffff) == 0x00ffffff)
            {
                txt = "---";
            }
            else
            {
                // Bits 16 to 23 and bits 8 to 15 each give two hex digits, so 0x000112FF gives
                // "v01.12".
                txt = "v" + ConvertHex1((val >> 16) & 0xff, 2) + ".";
                txt += ConvertHex1((val >> 8) & 0xff, 2);
                byte beta = (byte)(val & 0xff);
                // A low byte other than 0xFF adds a suffix: 0x00010203 gives "v01.02-beta03".
                if (beta != 0xff)
                {
                    txt += "-beta" + ConvertHex1(beta, 2);
                }
            }
            return txt;
        }

        /********************************************************************
        * void updaterLog(string logTxt, bool newline)
        *********************************************************************/
        void updaterLog(string logTxt, bool newline)
        {
            // Without a newline, the selected entry is replaced. The last entry is kept selected;
            // with no selection (an empty log) the text is only added.
            if (!newline && listBox1.SelectedIndex != -1)
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
            listBox1.Items.Add(logTxt);
            // Selecting the new last entry makes it the one that the next call without a newline
            // replaces.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }
        /********************************************************************
        * void WndProc(ref Message m)
        *********************************************************************/
        protected override void WndProc(ref Message m)
        {
            // Message numbers are counted from 0x400: 0x400 runs queueRunner, 0x401 handleQueue,
            // 0x402 handleWriteTimeout, and 0x403 to 0x409 the callbacks. Any other message skips
            // the switch.
            switch (m.Msg - 0x400)
            {
                case 0:
                    {
                        queueRunner();
                        break;
                    }
                case 1:
                    {
                        handleQueue();
                        break;
                    }
                case 2:
                    {
                        handleWriteTimeout();
                        break;
                    }
                case 3:
                    {
                        cmdCalHelp0_Callback();
                        break;
                    }
                case 4:
                    {
                        cmdCalHelp1_Callback();
                        break;
                    }
                case 5:
                    {
                        cmdCalHelp2_Callback();
                        break;
                    }
                case 6:
                    {
                        cmdCalHelp3_Callback();
                        break;
                    }
                case 7:
                    {
                        cmdCalHelpOffsets1_Callback();
                        break;
                    }
                case 8:
                    {
                        cmdCalHelpOffsets2_Callback();
                        break;
                    }
                case 9:
                    {
                        cmdCalHelpOffsets3_Callback();
                        break;
                    }
            }
            // Called for every message, handled ones included, so default window processing always
            // runs as well.
            base.WndProc(ref m);
        }
        /********************************************************************
        * void ClearContents()
        *********************************************************************/
        void ClearContents()
        {
        }
    }

}
