using System.Windows.Forms;

namespace DiagTool
{
    /// <summary>
    /// State shared by the form's parts: the tab overlay, the recording and metrics file names and
    /// the metrics matrix (25 rows of 4 temperature bands).
    /// </summary>
    public static class Globals
    {
        public static OverlayControl overlay;
        public static int nrOfInstances;
        public static int instanceIDToFetch;
        public static int selectedMetricInstanceToDisplay;
        public static int selectedMetricsFileNrOfInstances;
        public static string activeMetricsFileName = "";
        public static string selectedMetricsFileToDisplay = "";
        public static string activeFileName = "";
        public static string activeFileNameDataSniffer = "";
        public static bool MatrixDataContainsActualData;
        public static int[][] MatrixData;

        /// <summary>
        /// Clears the file names and allocates an empty matrix. The overlay is left as it is.
        /// </summary>
        public static void Initialize()
        {
            activeMetricsFileName = "";
            selectedMetricsFileToDisplay = "";
            activeFileName = "";
            activeFileNameDataSniffer = "";
            MatrixData = new int[25][];
            for (int row = 0; row < MatrixData.Length; row++)
            {
                MatrixData[row] = new int[4];
            }
        }
    }

    /// <summary>
    /// A plain control laid over the tab header row.
    /// </summary>
    public class OverlayControl : Control
    {
    }

    /// <summary>
    /// The field of a grid row that a recording is writing.
    /// </summary>
    public enum LoggingOrderEnum
    {
        LoggingNotStarted,
        LoggingID,
        LoggingVoltage,
        LoggingCurrent,
        LoggingTemp,
        LoggingSerialNr,
        LoggingFW,
        LoggingProdID,
        LoggingBootloaderID
    }

    public delegate void AddItemToListboxDelegate(string item);
}
