/*
 * Buffers log text, images and raw byte blocks from any thread in a shared queue, and a background
 * worker writes them to disk. The public methods that log or queue return early when logState is 0
 * or the level is above logThreshold. Otherwise they call StartWorker if workerStarted is false,
 * then add entries through Enqueue under a spin lock on queueLock. LogLoop swaps the queue out
 * under the same lock, sorts the entries by type and passes them to WriteTextRecords, SaveImages
 * and SaveBinaries, which rotate the log file or clear the image folder once these pass their size
 * limits. StopWorker lets the queue drain, then signals stopEvent and waits for LogLoop to set
 * stoppedEvent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;

using Custom.ObdaRix;

using DecoderHelpers = StringDecoder.DecoderHelpers;
using ResourceDecoder = Utilities.ResourceDecoder;

namespace App.Dithering
{
    internal static partial class ScannerController
    {
        public const string CustomFolderName = "\\VENDOR";
        public const string ScannerApiFolderName = "\\DalvoVio";  //Backend's folder name for log and image saving.

        public const string LogFolderName = "\\Log";          //Folder name to put log file.
        public const string ImagesFolderName = "\\Images";     //Folder name to put image files.

        public const string CommLogFileName = "comm.log";         //Log file name.
        public const string CommLobFileName = "comm.lob";          //Old log file name.

        public const byte OptionOff = 0;
        public const byte OptionOn = 1;
        public const byte OptionBoth = 2;

        public const int MaxPayloadBytes = 20971520;    //Size in bytes at which the log file is archived (20MB).
        public const int MaxFolderBytes = 104857600;    //Size in bytes at which the image folder is emptied (100MB).

        public const int NoResultCode = -2;

        public const string Separator = "--";

        /// <summary>
        /// Also bounds StopWorker's final wait at three times this value, 1500 ms at the default.
        /// LogLoop reads it once when it starts, so later changes don't affect a loop that is
        /// already running.
        /// </summary>
        public static int PollDelayMs = 500;    //Milliseconds to wait for each log loop.

        public static byte DefaultMode = 0;
        public static byte ErrorLogLevel = 2;
        public static byte WarnLogLevel = 1;
        public static byte ArchiveKind = 2;
        public static byte SlotA = 4;
        public static byte SlotB = 3;
        public static byte SlotC = 5;
        public static byte SlotD = 6;
        public static byte DefaultThreshold = 0;
        public static byte TextKind = 3;

        private static List<ConfigBase> logQueue = null;        //Log list for putting log data by other threads.
        /// <summary>
        /// 0 means free and 1 means held. TryAcquireLock takes it with a compare-and-swap, and the
        /// holder releases it with Interlocked.Exchange back to 0.
        /// </summary>
        private static int queueLock = 0;                       //Flag to prevent list sync error while inserting.
        private static Thread workerThread = null;              //Log saving thread.

        /// <summary>
        /// Manual reset, so once set it stays set and every WaitOne(1) check in LogLoop returns
        /// true from then on.
        /// </summary>
        private static EventWaitHandle stopEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Set by LogLoop as its last step; StopWorker waits on it to know the loop has left.
        /// </summary>
        private static EventWaitHandle stoppedEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// 0 makes every logging and queuing method return early. LogMessage queues only when this
        /// is 1, but the image, binary and hex-dump paths queue for any non-zero value.
        /// </summary>
        private static byte logState = 1;
        private static byte logThreshold = DefaultThreshold;
        private static object syncRoot = new object();
        private static bool workerStarted = false;
        private static Environment.SpecialFolder dataFolder = Environment.SpecialFolder.Personal;

        private static string logFolder;
        private static string logFilePath;
        private static string imageFolder;

        /// <summary>
        /// Win32 call that fills the StringBuilder with the full path of the given module; with
        /// IntPtr.Zero it names the running executable. SetLastError keeps the error code for
        /// Marshal.GetLastWin32Error when the call fails.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern uint GetModuleFileName([In] IntPtr module, [Out] StringBuilder fileName, [In] [MarshalAs(UnmanagedType.U4)] int size);

        public static string LogFolder
        {
            get
            {
                return logFolder;
            }
            set
            {
                logFolder = value;
            }
        }

        public static string LogFilePath
        {
            get
            {
                return logFilePath;
            }
            set
            {
                logFilePath = value;
            }
        }

        public static string ImageFolder
        {
            get
            {
                return imageFolder;
            }
            set
            {
                imageFolder = value;
            }
        }

        /// <summary>
        /// See logState for how each value is treated; the setter applies at once to every later
        /// call from any thread.
        /// </summary>
        public static byte LogState
        {
            get
            {
                return logState;
            }
            set
            {
                logState = value;
            }
        }

        /// <summary>
        /// A message passes only when its level is less than or equal to this value, so raising it
        /// lets more levels through.
        /// </summary>
        public static byte LogThreshold
        {
            get
            {
                return logThreshold;
            }
            set
            {
                logThreshold = value;
            }
        }

        /// <summary>
        /// Polls every 50 ms while the worker is alive and stops waiting as soon as the queue is
        /// empty. At that point the worker has taken the last entries but may still be writing
        /// them. The wait on stoppedEvent gives that write up to 3 × PollDelayMs to finish, because
        /// LogLoop checks stopEvent only after a batch is done. Exceptions are ignored, and
        /// workerThread is cleared even if the loop did not stop in time.
        /// </summary>
        public static void StopWorker()
        {
            if (workerThread != null)
            {
                try
                {
                    while (workerThread.IsAlive)
                    {
                        Thread.Sleep(50);
                        if (logQueue.Count <= 0)
                        {
                            break;
                        }
                    }
                    stopEvent.Set();
                    stoppedEvent.WaitOne(PollDelayMs * 3);
                }
                catch (Exception)
                {
                }
                workerThread = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread until stopEvent is set, handling at most one batch per pass
        /// and then pausing for about PollDelayMs.
        /// </summary>
        private static void LogLoop()
        {
            int waitPeriod = PollDelayMs;
            List<ConfigBase> pending = new List<ConfigBase>();
            List<TextConfig> texts = new List<TextConfig>();
            List<ImageConfig> images = new List<ImageConfig>();
            List<BufferConfig> buffers = new List<BufferConfig>();

            while (!stopEvent.WaitOne(1))
            {
                if (logQueue.Count > 0)
                {
                    // The whole list is swapped for a new one while the lock is held, so producers
                    // wait only for the copy and not for any disk writes.
                    SpinWait.SpinUntil(TryAcquireLock);
                    pending.AddRange(logQueue.ToArray());
                    logQueue = new List<ConfigBase>();
                    Interlocked.Exchange(ref queueLock, 0);

                    // Types are compared exactly, so an entry whose type is a subclass of these,
                    // or any other type, matches none of them and is dropped with the batch.
                    foreach (ConfigBase entry in pending)
                    {
                        if (entry.GetType() == typeof(TextConfig))
                        {
                            texts.Add((TextConfig)entry);
                        }
                        else if (entry.GetType() == typeof(ImageConfig))
                        {
                            images.Add((ImageConfig)entry);
                        }
                        else if (entry.GetType() == typeof(BufferConfig))
                        {
                            buffers.Add((BufferConfig)entry);
                        }
                    }

                    // Within a batch, text is written first, then images, then byte blocks, each
                    // in queue order.
                    if (texts.Count > 0)
                    {
                        WriteTextRecords(texts.ToArray());
                        texts = new List<TextConfig>();
                    }
                    if (images.Count > 0)
                    {
                        SaveImages(images.ToArray());
                        images = new List<ImageConfig>();
                    }
                    if (buffers.Count > 0)
                    {
                        SaveBinaries(buffers.ToArray());
                        buffers = new List<BufferConfig>();
                    }
                    pending = new List<ConfigBase>();
                }

                // Sleeps in 25 ms steps and checks stopEvent between them. A stop is therefore
                // seen within about 26 ms, not after the full 500 ms pause.
                DateTime waitStart = DateTime.Now;
                while (!stopEvent.WaitOne(1))
                {
                    try
                    {
                        Thread.Sleep(25);
                    }
                    catch (Exception)
                    {
                    }
                    if (DateTime.Now.Subtract(waitStart).TotalMilliseconds >= waitPeriod)
                    {
                        break;
                    }
                }
            }
            stoppedEvent.Set();
        }

        //Delete archived log files created over 2 days ago.
        private static void DeleteOldLogs()
        {
            // Age is judged by each file's last write time. Only files in LogFolder that match the
            // search pattern are removed.
            DirectoryInfo logDir = new DirectoryInfo(LogFolder);
            FileInfo[] logFiles = logDir.GetFiles(DecoderHelpers.DecodeEnumerableString(3, '{', 208321381, typeof(ScannerHelpers.ScanImageType)));

            for (int i = 0; i < logFiles.Length; i++)
            {
                FileInfo oldFile = logFiles[i];

                if (oldFile.LastWriteTime < DateTime.Now.AddDays(-2))
                {
                    oldFile.Delete();
                }
            }
        }

        /// <summary>
        /// Frame 1 of the new stack trace is the method that called GetCallerName. The result joins
        /// a formatted thread id, that method's reflected type name, a separator and the method
        /// name. While logging is off, the stack is never walked.
        /// </summary>
        public static string GetCallerName()
        {
            if (logState == 0)
            {
                return ResourceDecoder.DecodeStringTable(1083017274, 7, 3, null);
            }

            string threadText = string.Format(StringDecoder.DecodeCachedString(6, null, 11L, 17531760), Thread.CurrentThread.ManagedThreadId.ToString());
            StackTrace stackTrace = new StackTrace();
            string typeName = stackTrace.GetFrame(1).GetMethod().ReflectedType.Name;
            return string.Concat(threadText, typeName, StringDecoder.DecodeCachedString(6, null, 13L, 17531726), stackTrace.GetFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// Levels 0 to 2 log the exception type, message, stack trace and target site. Level 3 and
        /// above log only the type and message. Both paths pass through LogMessage's own filters.
        /// </summary>
        public static void LogException(string source, byte level, Exception exception)
        {
            if (level < 3)
            {
                object[] details = new object[4];
                details[0] = exception.GetType().FullName;
                details[1] = exception.Message;
                details[2] = exception.StackTrace;
                details[3] = exception.TargetSite;
                LogMessage(source, level, string.Format(ResourceDecoder.DecodeStringTable(1083017860, 8, 4, null), details));
                return;
            }

            LogMessage(source, level, string.Format(StringDecoder.DecodeCachedString(5, null, 2L, 17531713), exception.GetType().FullName, exception.Message));
        }

        public static void LogMessage(string source, byte level, string message)
        {
            // The indent grows by one piece for each level above 1. The loop runs level − 1 times,
            // so levels 0 and 1 add nothing and level 3 adds two pieces.
            string indent = ResourceDecoder.DecodeStringTable(1083017269, 8, 13, null);
            if (logState == 0)
            {
                return;
            }
            // Only levels at or below logThreshold are logged. With logThreshold at DefaultThreshold (0),
            // only level 0 messages pass.
            if (level > logThreshold)
            {
                return;
            }
            if (!workerStarted)
            {
                StartWorker();
            }

            for (int i = 0; i < level - 1; i++)
            {
                indent = indent + DecoderHelpers.DecodeStringAlt(source, 2105269457, 3, '[');
            }
            // The text and its timestamp are formatted before the logState check below. A state
            // other than 0 or 1 does this work but queues nothing.
            string text = string.Format(ResourceDecoder.DecodeStringTable(1083017923, 1, 13, null), source, indent + message);
            string timeText = string.Format(StringDecoder.DecodeCachedString(0, null, 14L, 17531065), DateTime.Now);

            if (logState != 1)
            {
                return;
            }
            Enqueue(CreateTextRecord(level, timeText, text));
        }

        /// <summary>
        /// The returned value is the file path the image will be saved to, or a status string when
        /// logging is off or the level is filtered. The path is built from ImageFolder, the
        /// timestamp and the name, so two calls with the same name and timestamp share a path and
        /// SaveImages skips the second.
        /// </summary>
        public static string QueueImage(byte level, Bitmap bitmap, string name, ImageFormat format)
        {
            if (logState == 0)
            {
                return ResourceDecoder.DecodeStringTable(1083017269, 8, 2, null);
            }
            if (level > logThreshold)
            {
                return ResourceDecoder.DecodeStringTable(1083017279, 2, 14, null);
            }
            if (!workerStarted)
            {
                StartWorker();
            }

            string timeText = string.Format(StringDecoder.DecodeCachedString(6, null, 10L, 17531071), DateTime.Now);
            string[] pathParts = new string[5];
            pathParts[0] = ImageFolder;
            pathParts[1] = StringDecoder.DecodeCachedString(3, null, 8L, 17531129);
            pathParts[2] = timeText;
            pathParts[3] = DecoderHelpers.DecodeStringAlt(name, 2105269445, 3, ' ');
            pathParts[4] = name;
            string saveFile = string.Concat(pathParts);

            ImageConfig entry = new ImageConfig();
            entry.Level = level;
            entry.Time = timeText;
            // A clone is queued so the caller keeps ownership of its own bitmap and may dispose it
            // right away. The worker disposes the clone in SaveImages.
            entry.Image = (Bitmap)bitmap.Clone();
            entry.FilePath = saveFile;
            entry.Format = format;
            Enqueue(entry);
            return saveFile;
        }

        /// <summary>
        /// Works like QueueImage, but for raw bytes that SaveBinaries later writes unchanged.
        /// </summary>
        public static string QueueBinary(byte level, byte[] data, string name)
        {
            if (logState == 0)
            {
                return ResourceDecoder.DecodeStringTable(1083017278, 3, 8, null);
            }
            if (level > logThreshold)
            {
                return ResourceDecoder.DecodeStringTable(1083017273, 4, 0, null);
            }
            if (!workerStarted)
            {
                StartWorker();
            }

            string timeText = string.Format(StringDecoder.DecodeCachedString(3, null, 10L, 17531066), DateTime.Now);
            string[] pathParts = new string[5];
            pathParts[0] = ImageFolder;
            pathParts[1] = StringDecoder.DecodeCachedString(4, null, 4L, 17531134);
            pathParts[2] = timeText;
            pathParts[3] = DecoderHelpers.DecodeStringAlt(null, 2105269447, 1, '\u00B3');
            pathParts[4] = name;
            string saveFile = string.Concat(pathParts);

            BufferConfig entry = new BufferConfig();
            entry.Level = level;
            entry.Time = timeText;
            // The caller's array itself is held, not a copy, so it must not be changed until the
            // worker has written it.
            entry.Data = data;
            entry.FilePath = saveFile;
            Enqueue(entry);
            return saveFile;
        }

        /// <summary>
        /// Builds a Bitmap from the data and passes it to QueueImage. One format is treated as raw
        /// pixels; every other format is decoded from its encoded bytes. Disabled, filtered or null
        /// input returns a status string without building anything.
        /// </summary>
        public static string EncodeImage(byte level, byte[] data, string name, int width, int height, ImageFormat format, PixelFormat pixelFormat)
        {
            if (logState == 0)
            {
                return ResourceDecoder.DecodeStringTable(1083017273, 4, width, null);
            }
            if (level > logThreshold)
            {
                return ResourceDecoder.DecodeStringTable(1083017269, 8, height, null);
            }
            if (data == null)
            {
                return ResourceDecoder.DecodeStringTable(1083017273, 4, width, null);
            }
            if (!workerStarted)
            {
                StartWorker();
            }

            string saveFile;
            Bitmap bitmap = null;
            try
            {
                if (format == Utilities.ResolveImageFormat(836, 811))
                {
                    bitmap = new Bitmap(width, height, pixelFormat);
                    Rectangle area = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    BitmapData bits = bitmap.LockBits(area, ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    // Copies data.Length bytes straight into the pixel buffer. The data must
                    // already be laid out row by row in the bitmap's stride and must be no longer
                    // than stride × height.
                    Marshal.Copy(data, 0, bits.Scan0, data.Length);
                    bitmap.UnlockBits(bits);

                    if (pixelFormat == PixelFormat.Format8bppIndexed && format == Utilities.ResolveImageFormat(801, 846))
                    {
                        ColorPalette palette = bitmap.Palette;
                        // Builds a grey ramp in which entry i is (i, i, i), so index 0 shows black
                        // and index 255 white, instead of the default indexed palette.
                        for (int i = 0; i < 256; i++)
                        {
                            palette.Entries[i] = Color.FromArgb(i, i, i);
                        }
                        bitmap.Palette = palette;
                    }
                }
                else
                {
                    // The stream is left open because GDI+ may need it for as long as the decoded
                    // bitmap lives; here that bitmap is disposed after QueueImage clones it.
                    MemoryStream stream = new MemoryStream(data);
                    bitmap = (Bitmap)Image.FromStream(stream);
                }
                // The returned path can be a status string from QueueImage, since QueueImage
                // re-checks logState and the level.
                saveFile = QueueImage(level, bitmap, name, format);
            }
            catch (Exception ex)
            {
                ScanBridge.WriteLog(ResourceDecoder.DecodeStringTable(1083017277, 0, 1, null), ErrorLogLevel, string.Format(StringDecoder.DecodeCachedBytes(16, 6, 2, 932569723), ex.ToString()));
                return ResourceDecoder.DecodeStringTable(1083017272, 5, height, null);
            }
            finally
            {
                // QueueImage queues a clone, so this bitmap is no longer needed.
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
            }
            return saveFile;
        }

        /// <summary>
        /// Writes a hex dump of data[offset] to data[offset + length − 1] as one header record and
        /// then rows of hex and character columns. offset + length must not exceed data.Length.
        /// </summary>
        public static void QueueTextRecord(string source, byte level, string text, byte[] data, int offset, int length)
        {
            string indent = ResourceDecoder.DecodeStringTable(1083017269, 8, offset, null);
            // A row is emitted as soon as the character column reaches 16 characters.
            int bytesPerLine = 16;

            if (logState == 0)
            {
                return;
            }
            if (data == null)
            {
                return;
            }
            if (level > logThreshold)
            {
                return;
            }
            if (!workerStarted)
            {
                StartWorker();
            }

            for (int i = 0; i < level - 1; i++)
            {
                indent = indent + DecoderHelpers.DecodeStringAlt(text, 2105269456, 2, ';');
            }

            string timeText = string.Format(StringDecoder.DecodeCachedBytes(27, length, 6, 932569665), DateTime.Now);
            string hexPart = ResourceDecoder.DecodeStringTable(1083017279, 2, length, null);
            string charPart = ResourceDecoder.DecodeStringTable(1083017272, 5, 11, null);

            UTF8Encoding encoding = new UTF8Encoding();
            text = string.Format(DecoderHelpers.DecodeStringAlt(text, 2105269554, 8, '1'), text, length);
            string header = string.Format(ResourceDecoder.DecodeStringTable(1083017920, 2, length, null), source, indent + text);
            Enqueue(CreateTextRecord(level, timeText, header));

            string gap = StringDecoder.DecodeCachedBytes(level, 14, 5, 932569507);
            for (int i = 0; i < length; i++)
            {
                byte value = data[i + offset];
                string hexText = string.Format(DecoderHelpers.DecodeTypeString(0, typeof(ColorGammaCurvesSetting), 720268463), value);
                string charText;
                // Values below 32 or above 127 are shown with a fixed placeholder, so control
                // bytes and non-ASCII bytes never reach the log as raw characters.
                if (value < 32 || value > 127)
                {
                    charText = StringDecoder.DecodeCachedString(5, null, 3L, 17531725);
                }
                else
                {
                    charText = string.Format(DecoderHelpers.DecodeEnumerableString(5, '\u00CF', 208320527, typeof(ScannerNative.ReadBlockNative)), encoding.GetString(data, i + offset, 1));
                }

                hexPart = string.Concat(hexPart, hexText, StringDecoder.DecodeCachedString(8, null, 5L, 17531134));
                charPart = charPart + charText;
                if (charPart.Length == bytesPerLine)
                {
                    Enqueue(CreateTextRecord(level, timeText, string.Concat(hexPart, gap, charPart)));
                    // Both columns are reset after each full row, and the next row reuses the same
                    // timestamp and level.
                    hexPart = ResourceDecoder.DecodeStringTable(1083017273, 4, 5, null);
                    charPart = ResourceDecoder.DecodeStringTable(1083017277, 0, offset, null);
                }
            }

            if (hexPart.Length <= 0)
            {
                return;
            }
            // A final short row has its gap padded once for each missing character, so its
            // character column lines up with the full rows above it.
            for (int i = charPart.Length; i < bytesPerLine; i++)
            {
                gap += DecoderHelpers.DecodeEnumerableString(1, '\u00D0', 208320525, typeof(ScannerNative.SetGammaCurveNative));
            }
            Enqueue(CreateTextRecord(level, timeText, string.Concat(hexPart, gap, charPart)));
        }

        //Empty the image folder when it grows too large, then save queued images.
        private static void SaveImages(ImageConfig[] outData)
        {
            // When the folder reaches MaxFolderBytes (104857600 bytes, 100 MB), every file and
            // subfolder in the image folder is removed before this batch is saved. Files that
            // other code placed in the folder are removed too. A file that can't be deleted, for
            // example one in use, ends the clearing and is reported; the batch is still saved.
            try
            {
                // The size check runs once per batch, before any of the batch's images are saved.
                if (FolderSizer.GetDirectorySize(ImageFolder) >= MaxFolderBytes)
                {
                    DirectoryInfo imageDir = new DirectoryInfo(ImageFolder);

                    FileInfo[] files = imageDir.GetFiles();
                    for (int i = 0; i < files.Length; i++)
                    {
                        files[i].Delete();
                    }

                    DirectoryInfo[] folders = imageDir.GetDirectories();
                    for (int i = 0; i < folders.Length; i++)
                    {
                        folders[i].Delete(true);
                    }
                }
            }
            catch (Exception ex)
            {
                ScanBridge.WriteLog("", WarnLogLevel, string.Format("An exception occurred: {0}", ex.ToString()));
            }

            foreach (ImageConfig outFormat in outData)
            {
                // An existing file is never overwritten; the entry is dropped instead.
                if (!File.Exists(outFormat.FilePath))
                {
                    try
                    {
                        outFormat.Image.Save(outFormat.FilePath, outFormat.Format);
                    }
                    catch (Exception ex)
                    {
                        ScanBridge.WriteLog(ResourceDecoder.DecodeStringTable(1083017277, 0, 6, null), WarnLogLevel, string.Format(DecoderHelpers.DecodeEnumerableString(5, '\u009E', 208320563, typeof(ScannerNative.FreeBufferNative)), ex.ToString()));
                    }
                }
                // The queued clone is released once saved or skipped.
                outFormat.Image.Dispose();
            }
        }

        private static void SaveBinaries(BufferConfig[] outData)
        {
            foreach (BufferConfig outFormat in outData)
            {
                // As with images, a file that already exists is left as it is and the entry is
                // skipped.
                if (!File.Exists(outFormat.FilePath))
                {
                    // Like the image save, a write failure is reported and the rest are still
                    // tried.
                    try
                    {
                        File.WriteAllBytes(outFormat.FilePath, outFormat.Data);
                    }
                    catch (Exception ex)
                    {
                        ScanBridge.WriteLog("", WarnLogLevel, string.Format("An exception occurred: {0}", ex.ToString()));
                    }
                }
            }
        }

        private static void WriteTextRecords(TextConfig[] records)
        {
            DateTime now = DateTime.Now;

            // When the log reaches MaxPayloadBytes (20971520 bytes, 20 MB), archives older than 2
            // days are removed first, then the current log is renamed to a name built from
            // LogFolder and the current time. The next block then starts a fresh log with a
            // header line.
            if (File.Exists(LogFilePath))
            {
                FileInfo logFile = new FileInfo(LogFilePath);
                if (logFile.Length >= MaxPayloadBytes)
                {
                    // If an old log can't be deleted or the archive name already exists, the log
                    // is kept as it is and this batch is still appended to it.
                    try
                    {
                        DeleteOldLogs();
                        string archivePath = string.Format(DecoderHelpers.DecodeStringAlt(null, 2105269550, 5, 'V'), LogFolder, now, StringDecoder.DecodeCachedString(5, null, 14L, 17531127));
                        File.Move(LogFilePath, archivePath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Runs after a successful rename or on first use, so every new log file starts with a
            // timestamped header line.
            if (!File.Exists(LogFilePath))
            {
                using (StreamWriter writer = File.AppendText(LogFilePath))
                {
                    string header = string.Format(StringDecoder.DecodeCachedString(8, null, 14L, 17531057), now);
                    writer.WriteLine(header + StringDecoder.DecodeCachedString(5, null, 5L, 17531074));
                }
            }

            // Each record becomes one line made of its timestamp followed by its text. A write
            // failure drops the rest of the batch without any report.
            try
            {
                using (StreamWriter writer = File.AppendText(LogFilePath))
                {
                    foreach (TextConfig record in records)
                    {
                        writer.WriteLine(string.Concat(record.Time, record.Text));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every line of text on the queue is wrapped this way, one TextConfig per line.
        /// </summary>
        private static TextConfig CreateTextRecord(byte level, string timeText, string text)
        {
            TextConfig record = new TextConfig();
            record.Level = level;
            record.Time = timeText;
            record.Text = text;
            return record;
        }

        /// <summary>
        /// Called from any thread. It spins until queueLock is free, adds the entry and releases
        /// the lock; LogLoop takes the same lock before swapping the list.
        /// </summary>
        private static void Enqueue(ConfigBase entry)
        {
            SpinWait.SpinUntil(TryAcquireLock);
            logQueue.Add(entry);
            Interlocked.Exchange(ref queueLock, 0);
        }

        /// <summary>
        /// Returns true only for the caller that changed queueLock from 0 to 1. Every other caller
        /// keeps spinning in SpinWait.SpinUntil.
        /// </summary>
        private static bool TryAcquireLock()
        {
            return Interlocked.CompareExchange(ref queueLock, 1, 0) == 0;
        }
    }
}
