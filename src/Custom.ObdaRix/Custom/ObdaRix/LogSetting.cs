/*
 * Carries logging options as public fields. The constructor sets the defaults: error-level
 * verbosity, a log path taken from the string table, every logging and backup switch off, and both
 * limits at 20.
 */
using App.Dithering;
namespace Custom.ObdaRix {
    public class LogSetting {
        public LogSetting.LogVerbosityLevel LogVerbosity;
        public string LogFilePath;
        public bool LogScannedImages;
        public bool LogCommunicationData;
        public bool BackupLogFiles;
        public bool KeepAllLogImages;
        public uint MaxLogFileSize;
        public uint MaxImageFileNum;
        public LogSetting() {
            LogVerbosity = LogSetting.LogVerbosityLevel.DBGLVL_ERROR;
            LogFilePath = Utilities.ResourceDecoder.DecodeStringTable(1083017273, 4, 15, null);
            LogScannedImages = false;
            LogCommunicationData = false;
            BackupLogFiles = false;
            KeepAllLogImages = false;
            MaxLogFileSize = 20u;
            MaxImageFileNum = 20u;
        }
        /// <summary>
        /// Values are stored as one byte and are not contiguous: 5 has no name, so casting 5 gives
        /// an unnamed level between DBGLVL_INFO and DBGLVL_DEBUG.
        /// </summary>
        public enum LogVerbosityLevel : byte {
            DBGLVL_OFF = 0,
            DBGLVL_FATAL_ERROR = 1,
            DBGLVL_ERROR = 2,
            DBGLVL_WARNING = 3,
            DBGLVL_INFO = 4,
            DBGLVL_DEBUG = 6,
        }
    }
}
