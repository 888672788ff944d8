/*
 * Turns a numeric scanner status into a BraraRiaException, writes it to the ScanBridge log, and
 * optionally throws it. RaiseErrorCode casts the raw uint to the nested DeviceError enum and
 * passes it to RaiseError. In RaiseError, a switch picks the matching ScannerError value and falls
 * back to an unknown-error value for codes without a member. A success code returns at once, with
 * nothing logged or thrown. Every other code is logged first and is thrown afterwards only if the
 * flag is set. The enum numbers must match the device's own codes, because nothing translates
 * between the two.
 */
using Custom.ObdaRix;

namespace App.Dithering
{
    /// <summary>
    /// Maps the scanner's numeric status codes to BraraRiaException values, logs each failure,
    /// and throws only when the caller asks for it.
    /// </summary>
    internal sealed class ScannerErrorHelper
    {
        /// <summary>
        /// Entry point for raw status codes returned by the device. The code is handled exactly
        /// like the matching DeviceError member.
        /// </summary>
        internal static void RaiseErrorCode(uint errorCode, bool throwException)
        {
            // Any uint converts to DeviceError without a range check. Values with no member,
            // such as 17 or anything above 41, reach the default branch of the switch.
            RaiseError((DeviceError)errorCode, throwException);
        }

        /// <summary>
        /// Works in three steps: the switch builds one exception, the log call records it, and the
        /// flag decides whether to throw. With throwException false, the method returns normally
        /// after logging, so the caller gets no failure signal apart from the log entry. For
        /// example, RaiseError(DeviceError.CoverOpen, false) writes one error line and then
        /// returns.
        /// </summary>
        internal static void RaiseError(DeviceError error, bool throwException)
        {
            // Stays null until a case below assigns it. Every named failure member assigns its own
            // exception, and the default branch a generic one.
            BraraRiaException exception = null;

            // Each case pairs one DeviceError member with the
            // BraraRiaException.ScannerError of the same meaning. A member added to the enum
            // needs its own case here, or it falls into the default branch.
            switch (error)
            {
                // Success leaves the method before the log call, so a zero code writes nothing and
                // never throws, even when throwException is true. This early return also keeps
                // exception from ever reaching the log call while still null.
                case DeviceError.Success:
                    return;
                // Worked case: RaiseErrorCode(1, true) casts to DeviceNotFound, builds
                // ERR_DEVICE_NOT_FOUND, logs it, and throws it.
                case DeviceError.DeviceNotFound:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND);
                    break;
                case DeviceError.OpenDevice:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_OPEN_DEVICE);
                    break;
                case DeviceError.UnsupportedOption:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UNSUPPORTED_OPTION);
                    break;
                case DeviceError.SmallBuffer:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SMALL_BUFFER);
                    break;
                case DeviceError.NullOrInvalidParam:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM);
                    break;
                // The enum names and the ScannerError names do not always match word for word.
                // InitFailed pairs with ERR_INIT, and WriteFailed pairs with ERR_WRITE.
                case DeviceError.InitFailed:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_INIT);
                    break;
                case DeviceError.InvalidDeviceId:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_INVALID_DEVICE_ID);
                    break;
                case DeviceError.DeviceNotInitialized:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_DEVICE_NOT_INITIALIZED);
                    break;
                case DeviceError.ScanDoesNotAnswer:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_DOES_NOT_ANSWER);
                    break;
                case DeviceError.WriteFailed:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_WRITE);
                    break;
                case DeviceError.ScanJobDoesNotMatch:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_JOB_DOES_NOT_MATCH);
                    break;
                case DeviceError.ScanJobOpenError:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_JOB_OPEN_ERROR);
                    break;
                case DeviceError.InvalidCommand:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_INVALID_COMMAND);
                    break;
                // ScanUnknownAnswer, code 14, has its own ERR_SCAN_UNKNOWN_ANSWER. That keeps it
                // apart from ERR_SCAN_UNKNOWN_ERROR, which the default branch uses for unmapped
                // codes.
                case DeviceError.ScanUnknownAnswer:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_UNKNOWN_ANSWER);
                    break;
                case DeviceError.NoScannedDocument:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_NO_SCANNED_DOCUMENT);
                    break;
                case DeviceError.CommunicationSynchronization:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_COMMUNICATION_SYNCHRONIZATION);
                    break;
                case DeviceError.NoDocumentToBeScanned:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_NO_DOCUMENT_TO_BE_SCANNED);
                    break;
                case DeviceError.PaperJam:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_PAPER_JAM);
                    break;
                case DeviceError.PaperHeldBack:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_PAPER_HELD_BACK);
                    break;
                case DeviceError.ScannerJam:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCANNER_JAM);
                    break;
                // GenericScannerFault, code 22, maps to ERR_SCANNER_ERROR rather than the fallback
                // value. A fault the device reports as 22 therefore stays distinguishable in the
                // log from a code that has no member.
                case DeviceError.GenericScannerFault:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCANNER_ERROR);
                    break;
                case DeviceError.CommunicationUnknownError:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_COMMUNICATION_UNKNOWN_ERROR);
                    break;
                case DeviceError.RequestNotSupported:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_REQUEST_NOT_SUPPORTED);
                    break;
                // LibraryAlreadyInitialized is handled the same as any other failure: it is logged
                // and then thrown if asked. A caller that wants to tolerate it must pass
                // throwException false or catch the exception.
                case DeviceError.LibraryAlreadyInitialized:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_LIBRARY_ALREADY_INITIALIZED);
                    break;
                case DeviceError.ScannerBusy:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCANNER_BUSY);
                    break;
                case DeviceError.CoverOpen:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_COVER_OPEN);
                    break;
                case DeviceError.ScanInconsistentData:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_INCONSISTENT_DATA);
                    break;
                case DeviceError.ScanImpeded:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_IMPEDED);
                    break;
                case DeviceError.ScanMicrNotFound:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_MICR_NOT_FOUND);
                    break;
                case DeviceError.MicrDetectInProgress:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_MICR_DETECT_IN_PROGRESS);
                    break;
                case DeviceError.UpgOpenFile:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_OPEN_FILE);
                    break;
                case DeviceError.UpgBootImageTagMissed:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_BOOT_IMAGE_TAG_MISSED);
                    break;
                case DeviceError.UpgFileLenNotMatch:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_FILE_LEN_NOT_MATCH);
                    break;
                case DeviceError.UpgWriteData:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_WRITE_DATA);
                    break;
                case DeviceError.UpgWrongChecksum:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_WRONG_CHECKSUM);
                    break;
                case DeviceError.UpgFileWrongFormat:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_UPG_FILE_WRONG_FORMAT);
                    break;
                case DeviceError.VoidTicketNotPresent:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_VOID_TICKET_NOT_PRESENT);
                    break;
                case DeviceError.VoidPrintHeadError:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_VOID_PRINT_HEAD_ERROR);
                    break;
                case DeviceError.DataReqNoLongerAvailable:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_DATA_REQ_NO_LONGER_AVAILABLE);
                    break;
                case DeviceError.ScanDoubleSheet:
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_DOUBLE_SHEET);
                    break;
                // Codes without a named member end up here, as an unknown scanner error.
                default:
                    // Only the fixed unknown-error value reaches the exception and the log. The
                    // raw number that caused it, for example 17 or 42, is not passed on, so the
                    // log cannot tell apart different unmapped codes.
                    exception = new BraraRiaException(BraraRiaException.ScannerError.ERR_SCAN_UNKNOWN_ERROR);
                    break;
            }

            // Log the error with its code and description.
            ScanBridge.WriteLog(
                ScanBridge.GetCallerMethodName(),
                ScanBridge.LevelError,
                StringDecoder.DecodeFormatted<string, object, object>(
                    StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269823, 7, '\u0005'),
                    exception.ErrorCode,
                    FolderSizer.GetDescription(exception.ErrorCode),
                    'ď',
                    327));

            // When the flag is false, the exception object built above is only used for the log
            // message and is then dropped.
            if (throwException)
            {
                // The throw comes after the log write, so the failure is recorded even if a caller
                // catches the exception and carries on. The thrown object is the same instance
                // whose ErrorCode was logged.
                throw exception;
            }
        }

        /// <summary>
        /// Compares against 0, the value of DeviceError.Success. It returns true only for that
        /// code.
        /// </summary>
        internal static bool HasError(uint errorCode)
        {
            return errorCode == 0u;
        }

        /// <summary>
        /// Backed by uint so that RaiseErrorCode can cast a device code straight into it.
        /// Renumbering a member changes which exception a given raw code produces, so the numbers
        /// here must follow the device's code list.
        /// </summary>
        internal enum DeviceError : uint
        {
            /// <summary>
            /// Zero is the one value that RaiseError treats as "nothing to report". It is also the
            /// value HasError compares against.
            /// </summary>
            Success = 0u,
            DeviceNotFound = 1u,
            OpenDevice = 2u,
            UnsupportedOption = 3u,
            SmallBuffer = 4u,
            NullOrInvalidParam = 5u,
            InitFailed = 6u,
            InvalidDeviceId = 7u,
            DeviceNotInitialized = 8u,
            ScanDoesNotAnswer = 9u,
            WriteFailed = 10u,
            ScanJobDoesNotMatch = 11u,
            ScanJobOpenError = 12u,
            InvalidCommand = 13u,
            ScanUnknownAnswer = 14u,
            NoScannedDocument = 15u,
            CommunicationSynchronization = 16u,
            /// <summary>
            /// The numbering skips from 16 to 18. A code added in that gap needs both a member here
            /// and a case in RaiseError, or it keeps reaching the default branch.
            /// </summary>
            NoDocumentToBeScanned = 18u,
            PaperJam = 19u,
            PaperHeldBack = 20u,
            ScannerJam = 21u,
            GenericScannerFault = 22u,
            CommunicationUnknownError = 23u,
            RequestNotSupported = 24u,
            LibraryAlreadyInitialized = 25u,
            ScannerBusy = 26u,
            CoverOpen = 27u,
            ScanInconsistentData = 28u,
            ScanImpeded = 29u,
            ScanMicrNotFound = 30u,
            MicrDetectInProgress = 31u,
            /// <summary>
            /// Members 32 to 37 share the Upg prefix, and each one pairs with an ERR_UPG_ value of
            /// the same suffix in RaiseError.
            /// </summary>
            UpgOpenFile = 32u,
            UpgBootImageTagMissed = 33u,
            UpgFileLenNotMatch = 34u,
            UpgWriteData = 35u,
            UpgWrongChecksum = 36u,
            UpgFileWrongFormat = 37u,
            VoidTicketNotPresent = 38u,
            VoidPrintHeadError = 39u,
            DataReqNoLongerAvailable = 40u,
            /// <summary>
            /// 41 is the highest member. A new code added after it also needs a matching case in
            /// the switch, or it is reported as the unknown scanner error.
            /// </summary>
            ScanDoubleSheet = 41u,
        }
    }
}
