using System;
using System.Linq;
using System.ComponentModel;
using App.Dithering;

namespace Custom.ObdaRix
{
    /* Wraps information about an error. */
    public class BraraRiaException : Exception // In .NET, all exception types must extend System.Exception.
    {
        /* Define error code for our custom scanner exception mapping 1-to-1 with
         * original enum declared in DalvoVio (enumDscCallResult)  
         */
        public enum ScannerError
        {
            /// <summary>
            /// Values must stay equal to the scanner library's numbered result codes, since a raw
            /// code is cast straight to this enum. Each Description text is what
            /// FolderSizer.GetDescription returns when the message is built.
            /// </summary>
            [Description("No error")]
            ERR_NO = 0,                             // No error
            [Description("Library initialization error")]
            ERR_INIT = 1,                           // Library initialization error
            [Description("Open device error")]
            ERR_OPEN_DEVICE = 2,                    // Open device error
            [Description("Invalid device ID")]
            ERR_INVALID_DEVICE_ID = 3,              // Invalid device ID
            [Description("Device not initialized in library. Did you forget ConnectScanner()?")]
            ERR_DEVICE_NOT_INITIALIZED = 4,         // Device not initialized in library. Did you forget ConnectScanner()?
            [Description("NULL or invalid parameter")]
            ERR_NULL_OR_INVALID_PARAM = 5,          // NULL or invalid parameter  
            [Description("Data size is bigger than the allocated memory space")]
            ERR_SMALL_BUFFER = 6,                   // Data size is bigger than the allocated memory space
            [Description("No scanner found")]
            ERR_NO_DEVICE_CONNECTED = 7,            // No CXa50 found
            [Description("Scanner not found in scanners list")]
            ERR_DEVICE_NOT_FOUND = 8,               // Device not found in the actual scanners list. Check DscGetConnectedDevices(), maybe the device has been disconnected
            [Description("No paper/document to be scanned")]
            ERR_NO_DOCUMENT_TO_BE_SCANNED = 9,      // No stack in feeder
            [Description("No document has been scanned for this side")]
            ERR_NO_SCANNED_DOCUMENT = 10,           // Attempt to get a not scanned side data, command not available anymore
            [Description("Invalid command")]
            ERR_INVALID_COMMAND = 11,               // Invalid command
            [Description("Scan job does not match the current job")]
            ERR_SCAN_JOB_DOES_NOT_MATCH = 12,       // Data or scan job does not match the current scan job ID
            [Description("Impossible to open/close a job ID")]
            ERR_SCAN_JOB_OPEN_ERROR = 13,           // Cannot open/close the device ?                   
            [Description("A unsupported option has been selected")]
            ERR_UNSUPPORTED_OPTION = 14,            // One or more options added to the scan job, or options itself, are not supported  
            [Description("The request is not supported by the current device. Request not available")]
            ERR_REQUEST_NOT_SUPPORTED = 15,         // Request not supported by current device. Request not available.
            [Description("Scanner Communication Error")]
            ERR_COMMUNICATION = 16,                 // Generic communication error
            [Description("Unknown scanner answer")]
            ERR_SCAN_UNKNOWN_ANSWER = 17,           // Unknown scanner answer
            [Description("The scanner device doesn't answer. Scanner could be offline")]
            ERR_SCAN_DOES_NOT_ANSWER = 18,          // Scanner is not answering, dettach? Sudden detach?
            [Description("Scanner answer is an error code, or the scanner is in an error state")]
            ERR_SCANNER_ERROR = 19,                 // Err response from scanner device
            [Description("Write error")]
            ERR_WRITE = 20,                         // Write error on the specified device
            [Description("Communication unknown error")]
            ERR_COMMUNICATION_UNKNOWN_ERROR = 21,   // Communication error
            [Description("Unknown scanner error")]
            ERR_SCAN_UNKNOWN_ERROR = 22,            // Generic error 
            [Description("Paper jam during scan job")]
            ERR_PAPER_JAM = 23,                     // Paper jam on scanner
            [Description("The sheet has been held back during scan job")]
            ERR_PAPER_HELD_BACK = 24,               // Sheet held back on scanner
            [Description("It is not possible to perform or complete the current operation. Scanner jam state")]
            ERR_SCANNER_JAM = 25,                   // Scanner is in error state
            [Description("It is not possible to perform or complete the current operation. Scanner found double sheet")]
            ERR_SCAN_DOUBLE_SHEET = 26,             // Double sheet found. or scanner is in error state
            [Description("Communication synchronization error")]
            ERR_COMMUNICATION_SYNCHRONIZATION = 27, // Communication synchronization error
            [Description("The library has already been initialized. Please deinitialize and reinitialize library")]
            ERR_LIBRARY_ALREADY_INITIALIZED = 28,   // The library has been already initialized. Please deinitialize and reinitialize library
            [Description("Library function not found. There is a misalignment between libraries. Please update your libraries")]
            ERR_LIBRARY_MISALIGNMENT = 29,          // Library function not found. There is a misalignment between libraries, please update your libraries
            [Description("Library not loaded")]
            ERR_LIBRARY_NOT_LOADED = 30,            // Library not loaded
            [Description("Missing \"Visual C++ Redistributable Package for Visual Studio 2013\"!")]
            ERR_MISSING_CPP_REDISTRIBUABLE_PACKAGE = 31, // A needed library not found: msvcr120.dll is missing!
            [Description("Scanner busy. Probably a scan job is in progress")]
            ERR_SCANNER_BUSY = 32,                  // Scanner busy
            [Description("Impossible to perform the requested operation. The scanner cover is open")]
            ERR_COVER_OPEN = 33,                    // Cannot perform the requested operation, scanner cover open
            [Description("Data returned by the last/current scan job are inconsistent")]
            ERR_SCAN_INCONSISTENT_DATA = 34,        // Scanned data are inconsistent, for example images missing or wrong number of images          
            [Description("A trouble impeded to perform a correct scan. (Scan timeout or power supply error)")]
            ERR_SCAN_IMPEDED = 35,                  // A trouble has impede the scan. Scan timeout or power supply error
            [Description("Magnetic ink character recognition failed. Data not found or not detected")]
            ERR_SCAN_MICR_NOT_FOUND = 36,           // Ink character recognition failed
            [Description("Magnetic ink character recognition in progress")]
            ERR_MICR_DETECT_IN_PROGRESS = 37,       // Magnetic ink character recognition in progress
            [Description("Upgrade error: upgrade file not found")]
            ERR_UPG_OPEN_FILE = 38,                 // Upgrade error: upgrade file not found
            [Description("Upgrade error: boot image tag missed")]
            ERR_UPG_BOOT_IMAGE_TAG_MISSED = 39,     // Upgrade error: boot image tag missed
            [Description("Upgrade error: upgrade file accept length not match")]
            ERR_UPG_FILE_LEN_NOT_MATCH = 40,        // Upgrade error: upgrade file accept length not match
            [Description("Upgrade error: error in writing upgrade data on scanner")]
            ERR_UPG_WRITE_DATA = 41,                // Upgrade error: error in writing upgrade data on scanner
            [Description("Upgrade error: checksum error")]
            ERR_UPG_WRONG_CHECKSUM = 42,            // Upgrade error: checksum error
            [Description("Upgrade error: file inconsistent. Wrong file format")]
            ERR_UPG_FILE_WRONG_FORMAT = 43,         // Upgrade error: file inconsistent
            [Description("Void ticket: paper not present on print head. Cannot continue")]
            ERR_VOID_TICKET_NOT_PRESENT = 44,       // There isn't a ticket that can be voided
            [Description("Void ticket: print head is down. This situation will cause troubles during the next scan job")]
            ERR_VOID_PRINT_HEAD_ERROR = 45,         // A fake ticket is present (in the print head) but it has not been voided
            [Description("The data requested are no longer available")]
            ERR_DATA_REQ_NO_LONGER_AVAILABLE = 46,  // The data that would be provided by the library command, are no longer available
            [Description(" Impossible to open a parameter object, or impossible to allocate memory")]
            ERR_OBJECT_OR_MEMORY_ERROR = 47,         // A memory allocation error occurred, or it's not possible to open a library object 
        }

        /// <summary>
        /// Never null: it defaults to "GeneralError" and every constructor either keeps it or
        /// overwrites it with formatted or copied text.
        /// </summary>
        public string ErrorDescription { get { return m_sErrorDescription; } }
        public ScannerError ErrorCode { get { return m_eErrorCode; } }
        /// <summary>
        /// Left at its default (ERR_NO) by the constructors that take no ScannerError, so ERR_NO on
        /// a caught exception can mean "no code given" rather than success.
        /// </summary>
        private ScannerError m_eErrorCode;
        private string m_sErrorDescription = "GeneralError";

        /// <summary>
        /// These three constructors set no error code and write no log entry, unlike the ones that
        /// take a ScannerError.
        /// </summary>
        internal BraraRiaException() : base() { }
        internal BraraRiaException(string message)
            : base(message)
        {
            m_sErrorDescription = "GeneralError";
        }

        internal BraraRiaException(string message, Exception inner)
            : base(message, inner)
        {
            m_sErrorDescription = "GeneralError";
        }

        /// <summary>
        /// The caller's message becomes the description as is; the code's Description text is not
        /// used here.
        /// </summary>
        internal BraraRiaException(string message, Exception inner, ScannerError error)
            : base(message, inner)
        {
            // This assignment is overwritten by the copy of message below, so the description ends
            // up as the message.
            m_sErrorDescription = "GeneralError"; // here there's no error code enum-to-string relation
            m_eErrorCode = error;

            // simply copy input error very little more information
            m_sErrorDescription = message;
            // The log line puts the code in brackets before the message, for example
            // "[ERR_PAPER_JAM]Feeder stopped".
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, string.Format("BraraRiaException(): [{0}]{1}", error, m_sErrorDescription));
        }

        /// <summary>
        /// Calls the parameterless Exception base, so Message holds only the framework's default
        /// text; the readable text is in ErrorDescription.
        /// </summary>
        internal BraraRiaException(ScannerError error)
        {
            // For ERR_PAPER_JAM this gives "Paper jam during scan job (code ERR_PAPER_JAM)".
            // Because {1} formats the enum name, an undefined numeric code shows as its number.
            m_sErrorDescription = string.Format("{0} (code {1})", FolderSizer.GetDescription(error), error);

            m_eErrorCode = error;

            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, string.Format("BraraRiaException({0},\"{1}\")", error, FolderSizer.GetDescription(error)));
        }

        /// <summary>
        /// Puts the extra text between the Description and the code, for example "Scanner busy.
        /// Probably a scan job is in progress: page 3 (code ERR_SCANNER_BUSY)".
        /// </summary>
        internal BraraRiaException(ScannerError error, string messageToAppend)
        {
            m_sErrorDescription = string.Format("{1}: {0} (code {2})", messageToAppend, FolderSizer.GetDescription(error), error);

            m_eErrorCode = error;

            // The log line carries only the code and its Description, without messageToAppend.
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, string.Format("BraraRiaException({0},\"{1}\")", error, FolderSizer.GetDescription(error)));
        }

        /// <summary>
        /// Copies only the code and description; Message, InnerException and stack trace start
        /// fresh, and no log line is written, so the error is not logged a second time.
        /// </summary>
        internal BraraRiaException(BraraRiaException braraRiaException)
        {
            // A null argument throws NullReferenceException here.
            m_sErrorDescription = braraRiaException.ErrorDescription;
            m_eErrorCode = braraRiaException.ErrorCode;
        }
    }
}
