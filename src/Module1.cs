/*
 * Holds flags and counters shared by the form's parts, a few parsing and comparison helpers, and
 * main, which Program.Main calls with a C-style argc/argv. main turns on visual styles, MD5-hashes
 * the first argument and compares the hash with a fixed 16-byte table through Equality. Only a
 * match lets the form start without limited(). It then runs the form's message loop until the form
 * closes.
 */
using System;
using System.Runtime.InteropServices;

internal class Module1
{
    // Shared state of the form's parts.
    internal static bool editAllCells;
    // 4, 8 or 16: the cells of the chosen battery preset.
    internal static int totalCellsShown;
    internal static bool recording;
    internal static bool recordingDataSniffer;
    internal static int RecordingUniqueID;
    internal static int RecordingUniqueIDDataSniffer;
    // 0 shows the metrics as d/h/m/s, 1 as seconds.
    internal static int metricsFormattingToggle;
    // Selected row of the calibration grid, -1 for none.
    internal static int selectedCalibrationRow = -1;
    // 1-based unit of the battery tester grid.
    internal static int batteryTesterUnit;
    // Modes.
    internal static bool bootloaderMode, batteryTabActive, snifferTabActive, es, calibrationTestMode, ez,
        calibrationDataRequested, updateStarted, transferPaused, transferDone;
    internal static int fp;
    // Firmware transfer: the image length in bytes and in blocks.
    internal static int nextBlock, imageBytesSent, imageLength, imageBlocks;

    [DllImport("user32.dll")]
    internal static extern int SendMessageW(IntPtr hWnd, UInt32 msg, int wParam, int lParam);

    /// <summary>
    /// The PID field's hex text, with or without 0x, as a UInt16.
    /// </summary>
    internal static ushort vAsciiToUInt16(string s) {
        return Convert.ToUInt16(s, 16);
    }

    /// <summary>
    /// Only the six listed model strings give a code. Any other string, such as "600s" or "", gives
    /// 65535, and a null id throws.
    /// </summary>
    internal static ushort GetDeviceCode(string id) {
        ushort  r = 65535;

        if(id.CompareTo("600S")==0){
            r = 512;
        }else if(id.CompareTo("602S")==0){
            r = 513;
        } else if (id.CompareTo("600HS") == 0) {
            r = 514;
        } else if (id.CompareTo("700H") == 0) {
            r = 517;
        } else if (id.CompareTo("700") == 0) {
            r = 515;
        } else if (id.CompareTo("702") == 0) {
            r = 516;
        }

        return r;
    }

    /// <summary>
    /// Accepts an optional leading minus followed by at least one digit: "-12" passes, while "-",
    /// "+5", "1.5" and "" fail. There is no range check, so "99999999999" also passes.
    /// </summary>
    internal static bool isInteger(string s) {
        if (string.IsNullOrEmpty(s)) {
            return false;
        }

        int start = s[0] == '-' ? 1 : 0;
        if (start == s.Length) {
            return false;
        }

        for (int i = start; i < s.Length; i++) {
            if (!char.IsDigit(s[i])) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// True only when both arrays are non-null and have the same length and bytes. Two nulls give
    /// false; two empty arrays give true.
    /// </summary>
    internal static bool Equality(byte[] b1, byte[] b2) {
        if (b1 != null && b2 != null) {
            if (b1.Length != b2.Length) {
                return false;
            }

            for (int i = 0; i < b1.Length; i++) {
                if (b1[i] != b2[i]) {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    [STAThread]
    internal static unsafe int main(int argc, sbyte** argv, sbyte** envp)
    {
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        // Starts true, so with no argument the form is limited.
        bool compileok = true;
        if (argc >= 2) {
            string s1 = new string(argv[1]);
            byte[] hash_src = {
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
            };
            // s2 holds s1.Length bytes taken from the start of the string's UTF-16 chars. On a
            // little-endian machine, "AB" (0x41 0x00 0x42 0x00) gives {0x41, 0x00}.
            byte[] s2 = new byte[s1.Length];

            System.Buffer.BlockCopy(s1.ToCharArray(), 0, s2, 0, s2.Length);
            byte[] hash_dest1 =
                new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(s2);
            compileok = (Equality(hash_src,hash_dest1) == true) ? false : compileok;
        }

        DiagTool.diag_form form = new DiagTool.diag_form();
        
        // limited() runs before Application.Run, so the form is in that state from its first
        // display.
        if(compileok)
            form.limited();

        System.Windows.Forms.Application.Run(form);
        return 0;

    }
}
