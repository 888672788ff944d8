/*
 * Queues log text, hex dumps, images and raw byte files from any thread and writes them to disk on
 * one low-priority background thread. The public writers check LogState and LogThreshold and start
 * the logger on first use. They then append an entry to the shared colLog list while holding a
 * spin lock, taken through TryLockQueue and released by resetting lockFlag. ProcessQueue swaps
 * that list for an empty one about every PollIntervalMs, sorts the entries by exact type and hands
 * each group to a writer. Text goes to one log file that is archived at 20 MB; images and bytes go
 * to an images folder that is emptied at 600 MB. Stop should be called at shutdown: it waits for
 * the queue to drain before signalling the thread to end.
 */
namespace App.Dithering
{
	using System;
	using System.IO;
	using System.Text;
	using System.Diagnostics;
	using System.Threading;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security;

	internal static class ScanBridge
	{
		public const String CustomFolderName = @"\CUSTOM";
		public const String ApiFolderName = @"\DalvoVio";
		public const String LogFolderName = @"\Log";
		public const String ImagesFolderName = @"\Images";
		public const String LogFileName = "BraraRiaWrap.log";
		public const String DataFileName = "BraraRiaWrap.lob";

		public const byte StateIdle = 0;
		public const byte StateRunning = 1;
		public const byte StateStopped = 2;
		/// <summary>
		/// The size is checked only before each text batch, so the file can grow past it by up to
		/// one batch.
		/// </summary>
		public const int MaxLogFileBytes = 20971520; // 20MB
		public const int MaxStorageBytes = 629145600; // 600MB
		/// <summary>
		/// Used only by NewFile as a day offset, so files older than two days are deleted.
		/// </summary>
		public const int UnknownCode = -2;
		public const String Separator = @"--";
		private const byte LevelZero = 0;
		private const byte LevelOne = 1;
		private const byte LevelTwo = 2;
		private const byte LevelThree = 3;
		private const byte LevelFour = 4;
		private const byte LevelFive = 5;
		private const byte LevelSix = 6;
		private const int Locked = 1;
		private const int Unlocked = 0;

		/// <summary>
		/// Stop also waits up to three times this value for the thread to finish.
		/// </summary>
		public static int PollIntervalMs = 500;

		/// <summary>
		/// A message is kept only when its level is at or below LogThreshold. With the default
		/// threshold of 3, Debug, Info, Error and Fatal pass, while Notice, Warning, Verbose and
		/// Trace are dropped.
		/// </summary>
		public static byte LevelDebug = LevelZero, LevelError = LevelTwo, LevelInfo = LevelOne, LevelFatal = LevelTwo, LevelWarning = LevelFour;
		public static byte LevelNotice = LevelFour, LevelVerbose = LevelFive, LevelTrace = LevelSix, LevelMinimum = LevelThree, DefaultLevel = LevelTrace, StartupLevel = LevelThree;

		private static string basePath = null;
		private static List<ConfigBase> colLog = null;
		/// <summary>
		/// Spin-lock word guarding colLog: 0 when free, 1 when held. Every add to colLog and every
		/// swap in ProcessQueue happens between TryLockQueue succeeding and the exchange back to
		/// Unlocked.
		/// </summary>
		private static int lockFlag = Unlocked;
		private static Thread logThread = null;
		/// <summary>
		/// Manual-reset signals between Stop and ProcessQueue: stopEvent asks the loop to end, and
		/// stoppedEvent reports that it has.
		/// </summary>
		private static EventWaitHandle stopEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
		private static EventWaitHandle stoppedEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

		private static byte logState = StateRunning, logThreshold = LevelMinimum;
		private static object syncRoot = new object();
		private static bool isStarted, isBasePathSet;
		/// <summary>
		/// Root folder used when BasePath was not set before Start.
		/// </summary>
		private static Environment.SpecialFolder baseFolder = Environment.SpecialFolder.Personal;
		private static string logFilePath = null, imageFolderPath = null;

		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		private static extern uint GetModuleFileName([In] IntPtr hModule, [Out] StringBuilder lpFilename, [In][MarshalAs(UnmanagedType.U4)] int nSize);

		/// <summary>Gets or sets folder where will be placed log file.</summary>
		public static string BasePath { get { return basePath; } set { basePath = value; isBasePathSet = true; } }

		/// <summary>Gets or sets full pathname of the logging file.</summary>
		private static string DirectoryLogger { get { return logFilePath; } set { logFilePath = value; } }
		private static string DirectoryImage { get { return imageFolderPath; } set { imageFolderPath = value; } }
		public static byte LogState { get { return logState; } set { logState = value; } }
		public static byte LogThreshold { get { return logThreshold; } set { logThreshold = value; } }

		/// <summary>Start logging thread.
		/// 
		/// Начать отдельный поток.
		/// </summary>
		public static void Start()
		{
			// A LogState of StateIdle turns logging off entirely. Every public entry point
			// checks it first.
			if (LogState == StateIdle) return;
			// Quick check without the lock; it is repeated inside because another thread may
			// finish Start in between.
			if (isStarted) return;

			// The whole start runs under the lock, so a second thread that logs for the first
			// time meanwhile waits here and then finds the start done.
			lock (syncRoot)
			{
				if (isStarted) return;

				// A BasePath set by the caller is used as the root as given; otherwise the root is
				// the Personal folder plus \CUSTOM.
				if (isBasePathSet)
				{
					Directory.CreateDirectory(BasePath);
				}
				else
				{
					BasePath = Environment.GetFolderPath(baseFolder);
					BasePath = BasePath + CustomFolderName;
					Directory.CreateDirectory(BasePath);
				}

				// BasePath is extended in place, so after Start it names the log folder. For
				// example, a root of C:\Root gives C:\Root\DalvoVio\Log, the log file
				// C:\Root\DalvoVio\Log\BraraRiaWrap.log and the images folder
				// C:\Root\DalvoVio\Log\Images.
				BasePath = BasePath + ApiFolderName;
				Directory.CreateDirectory(BasePath);
				BasePath = BasePath + LogFolderName;
				Directory.CreateDirectory(BasePath);
				DirectoryImage = BasePath + ImagesFolderName;
				Directory.CreateDirectory(DirectoryImage);

				DirectoryLogger = BasePath + @"\" + LogFileName;

				// Only the first Start creates the queue and the thread. Both events are reset so
				// that an earlier stop signal does not end the new thread at once.
				if (colLog == null)
				{
					SpinWait.SpinUntil(TryLockQueue);
					colLog = new List<ConfigBase>();
					stopEvent.Reset();
					stoppedEvent.Reset();
					logThread = new Thread(new ThreadStart(ProcessQueue));
					logThread.IsBackground = true;
					logThread.Priority = ThreadPriority.Lowest;
					logThread.Start();
					Interlocked.Exchange(ref lockFlag, Unlocked);
				}

				// Set before the lines below, so their WriteLog calls do not re-enter Start.
				isStarted = true;
			}
			// The startup lines pass through the normal filter, so a threshold of 0 drops them.
			WriteLog("", LevelInfo, "");
			WriteLog("", LevelInfo, String.Format("{0}", LogThreshold));
			WriteLog("", LevelInfo, "");
			WriteLog("", LevelInfo, String.Format("{0}", Assembly.GetExecutingAssembly().Location));
			WriteLog("", LevelInfo, String.Format("{0}", Assembly.GetExecutingAssembly().GetName().Version.ToString()));

			// With a null module handle, GetModuleFileName gives the path of the process
			// executable in a 260-character buffer. A result of 0 means failure, and that line is
			// skipped.
			StringBuilder moduleName = new StringBuilder(260);
			if (GetModuleFileName(IntPtr.Zero, moduleName, moduleName.Capacity) != 0)
			{
				WriteLog("", LevelInfo, String.Format("{0}", Path.GetFullPath(moduleName.ToString())));
			}
		}

		/// <summary>
		/// Stop the thread.
		/// </summary>
		public static void Stop() // должен вызваться когда закроешь приложение, чтобы поток корректно закрыть.
		{
			if (logThread != null)
			{
				try
				{
					// Keeps polling while entries are still queued, so the last messages are
					// written before the thread is told to stop. Once the queue is empty it
					// signals and waits up to three poll intervals (1500 ms at the default 500).
					while (logThread.IsAlive)
					{
						Thread.Sleep(50); // подождать чтобы строка точно успела записаться

						if (colLog.Count > 0)
						{
							continue;
						}

						stopEvent.Set(); // signal to exit
						stoppedEvent.WaitOne(PollIntervalMs * 3);

						break;
					}
				}
				catch (Exception)
				{ }
				try
				{
					logThread = null;
				}
				catch (Exception)
				{ }
			}
		}

		/// <summary>
		/// Основной цикл логирования
		/// </summary>
		private static void ProcessQueue()
		{
			// Read once, so changing PollIntervalMs later does not change this loop's wait.
			var d = PollIntervalMs;

			List<ConfigBase> colReceived = new List<ConfigBase>();
			List<TextConfig> colMessage = new List<TextConfig>();
			List<ImageConfig> colReceiveBitmap = new List<ImageConfig>();
			List<BufferConfig> colReceiveBytes = new List<BufferConfig>();

			DateTime start;
			TimeSpan elapsed;

			while (!stopEvent.WaitOne(1))
			{
				if (colLog.Count > 0)
				{
					// The lock is held only to copy and replace the list; all file work below runs
					// without it, so producers never wait on disk writes.
					SpinWait.SpinUntil(TryLockQueue);

					colReceived.AddRange(colLog.ToArray());
					colLog = new List<ConfigBase>();
					Interlocked.Exchange(ref lockFlag, Unlocked);

					// Entries are matched by exact type, so any other ConfigBase type, subclasses
					// of these three included, is dropped. Kinds are written as separate groups,
					// so the order between text, images and bytes is not kept.
					foreach (ConfigBase message in colReceived)
					{
						if (message.GetType() == typeof(TextConfig))
						{
							colMessage.Add((TextConfig)message);
							continue;
						}

						if (message.GetType() == typeof(ImageConfig))
						{
							colReceiveBitmap.Add((ImageConfig)message);
							continue;
						}

						if (message.GetType() == typeof(BufferConfig))
						{
							colReceiveBytes.Add((BufferConfig)message);
							continue;
						}
					}

					if (colMessage.Count > 0)
					{
						PushDalvoVioMessages(colMessage.ToArray());
						colMessage = new List<TextConfig>();
					}

					if (colReceiveBitmap.Count > 0)
					{
						PushDalvoVioImageBitmaps(colReceiveBitmap.ToArray());
						colReceiveBitmap = new List<ImageConfig>();
					}

					if (colReceiveBytes.Count > 0)
					{
						PushDalvoVioImageBytes(colReceiveBytes.ToArray());
						colReceiveBytes = new List<BufferConfig>();
					}

					colReceived = new List<ConfigBase>();
				}

				// Waits d ms in steps of about 25 ms, checking stopEvent at each step. A stop is
				// therefore seen only between batches, and a batch already taken is always written
				// in full.
				start = DateTime.Now;
				while (!stopEvent.WaitOne(1))
				{
					try
					{
						Thread.Sleep(25);
					}
					catch (Exception)
					{ }

					elapsed = DateTime.Now.Subtract(start);
					if (elapsed.TotalMilliseconds >= d)
					{
						break;
					}
				}
			}

			stoppedEvent.Set();
		}

		/// <summary>
		/// Deletes each file directly in the log folder whose last write is more than two days old.
		/// Subfolders such as Images are not touched. It is called only during log rotation.
		/// </summary>
		private static void NewFile()
		{
			DateTime lastDate;

			DirectoryInfo folder = new DirectoryInfo(BasePath);

			FileInfo[] files = folder.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				FileInfo file = files[i];
				lastDate = file.LastWriteTime;
				DateTime d1 = DateTime.Now.AddDays(UnknownCode); // 2 суток
				if (lastDate < d1)
				{
					file.Delete(); // оставляем хоть лог за последние 2 дня.
				}
			}
		}

		/// <summary>
		/// Frame 0 is this method, so frame 1 is its caller. The result reads like "thread #7 -
		/// Worker.Run".
		/// </summary>
		public static string GetCallerMethodName()
		{
			if (LogState == StateIdle) return "";

			string t0 = "thread #" + Thread.CurrentThread.ManagedThreadId;

			StackTrace st = new StackTrace();

			string className = st.GetFrame(1).GetMethod().ReflectedType.Name;

			return t0 + " - " + className + "." + st.GetFrame(1).GetMethod().Name;
		}

		/// <summary>
		/// Log an exception
		/// </summary>
		public static void LogException(string source, byte level, Exception exception)
		{
			// Levels 3 and above log only the type and message; levels 0 to 2 also get the stack
			// trace and target site.
			if (level >= 3)
			{
				WriteLog(source, level, String.Format("Exception {0} Message: {1}", exception.GetType().FullName, exception.Message));
				return;
			}

			WriteLog(source, level, String.Format("Exception {0} Message: {1}\nStackTrace: {2}\nTarget Site: {3}", exception.GetType().FullName, exception.Message, exception.StackTrace, exception.TargetSite));
		}

		/// <summary>
		/// Log some output
		/// </summary>
		public static void WriteLog(string source, byte level, string text)
		{
			String prefixOfLogMessages = "";
			if (LogState == StateIdle) return;
			// Filtering happens before Start, so a dropped message never starts the logger.
			if (level > LogThreshold) return;
			if (!isStarted)
			{
				Start();
			}

			if (level != 0)
			{
				for (int i = 0; i < level - 1; i++)
				{
					prefixOfLogMessages += "";
				}
			}

			String line = String.Format("{0}{1}", source, prefixOfLogMessages + text);
			String dateTime = DateTime.Now.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff");

			// Any LogState other than StateIdle and StateRunning drops text here, after Start has
			// already run. SaveImage, SaveBinary, SaveBitmap and WriteBinaryEntry do not make this
			// check.
			if (LogState != StateRunning) return;

			TextConfig message = new TextConfig();
			message.Level = level;
			message.Time = dateTime;
			message.Text = line;

			SpinWait.SpinUntil(TryLockQueue);

			colLog.Add(message);

			Interlocked.Exchange(ref lockFlag, Unlocked);
		}

		public static string SaveImage(byte level, Bitmap bitmap, string extension, ImageFormat format)
		{
			if (LogState == StateIdle) return "";

			if (level > LogThreshold) return "";

			if (!isStarted)
			{
				Start();
			}

			String dateTime = DateTime.Now.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff");
			// The path is returned at once, but the file is written later by the background
			// thread. It is not written if a file of that name exists by then, as happens when two
			// saves share a timestamp and extension.
			String fileName = DirectoryImage + "\\" + dateTime + "." + extension;

			ImageConfig saveProcessing = new ImageConfig();
			saveProcessing.Level = level;
			saveProcessing.Time = dateTime;
			// A clone is queued so the caller may change or dispose its own bitmap; the background
			// thread disposes the clone.
			saveProcessing.Image = (Bitmap)bitmap.Clone();
			saveProcessing.FilePath = fileName;
			saveProcessing.Format = format;

			SpinWait.SpinUntil(TryLockQueue);

			colLog.Add(saveProcessing);

			Interlocked.Exchange(ref lockFlag, Unlocked);

			return fileName;
		}

		public static string SaveBinary(byte level, byte[] receivedBytes, string extension)
		{
			if (LogState == StateIdle) return "";

			if (level > LogThreshold) return "";

			if (!isStarted)
			{
				Start();
			}

			String dateTime = DateTime.Now.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff");
			String fileName = DirectoryImage + "\\" + dateTime + "." + extension;

			BufferConfig saveProcessing = new BufferConfig();
			saveProcessing.Level = level;
			saveProcessing.Time = dateTime;
			// The caller's array is queued by reference, so changes made to it before the
			// background write show up in the file.
			saveProcessing.Data = receivedBytes;
			saveProcessing.FilePath = fileName;

			SpinWait.SpinUntil(TryLockQueue);

			colLog.Add(saveProcessing);

			Interlocked.Exchange(ref lockFlag, Unlocked);

			return fileName;
		}

		public static string SaveBitmap(byte level, byte[] receivedBytes, string extension, int width, int height, ImageFormat format, PixelFormat pixelFormat)
		{
			if (LogState == StateIdle) return "";

			if (level > LogThreshold) return "";

			if (receivedBytes == null) return "";

			if (!isStarted)
			{
				Start();
			}

			Bitmap bitmap = null;
			try
			{
				// For this format, the raw rows, with no padding, are copied one by one into the
				// locked pixel memory at its stride. Bytes past height rows are not copied.
				if (format == Utilities.ResolveImageFormat(57, 86))
				{
					bitmap = new Bitmap(width, height, pixelFormat);
					Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

					BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, bitmap.PixelFormat);

					var ptr = bitmapData.Scan0;
					// Bytes per packed row, rounded up to whole bytes. For example, width 10 at 24
					// bits gives (240+7)/8 = 30, while the GDI+ stride is padded to 32. That
					// difference is why rows are copied one at a time.
					int rowBytes = (width * Image.GetPixelFormatSize(pixelFormat) + 7) / 8;
					for (int row = 0; row < height && (row + 1) * rowBytes <= receivedBytes.Length; row++)
					{
						Marshal.Copy(receivedBytes, row * rowBytes, ptr + row * bitmapData.Stride, rowBytes);
					}

					bitmap.UnlockBits(bitmapData);

					// An 8-bit indexed image gets a 256-entry grey ramp, so byte value i shows as
					// colour (i,i,i).
					if (pixelFormat == PixelFormat.Format8bppIndexed)
					{
						ColorPalette colorPalette = bitmap.Palette;

						for (int i = 0; i < 256; i++)
						{
							colorPalette.Entries[i] = Color.FromArgb(i, i, i);
						}

						bitmap.Palette = colorPalette;
					}
				}
				else
				{
					// Any other format is read as encoded image file bytes.
					MemoryStream stream = new MemoryStream(receivedBytes);
					bitmap = (Bitmap)Image.FromStream(stream);
				}

				// Returns the path SaveImage queued. On any failure the error is logged at
				// LevelError and "" is returned.
				return SaveImage(level, bitmap, extension, format);
			}
			catch (Exception ex)
			{
				WriteLog("", LevelError, String.Format("An exception occurred: {0}", ex.ToString()));
				return "";
			}
			finally
			{
				// SaveImage queues a clone, so this bitmap is no longer needed.
				if (bitmap != null)
				{
					bitmap.Dispose();
				}
			}
		}

		public static void ExportBuffer(string source, byte level, string title, IntPtr buffer, int offset, int length)
		{
			// The copy is made before any logging checks, so it happens even when the entry will
			// be dropped.
			byte[] allocated = new byte[length];

			// The length bytes from offset in the source buffer are copied to the start of the
			// array, and dumped from there.
			Marshal.Copy(buffer + offset, allocated, 0, length);

			WriteBinaryEntry(source, level, title, allocated, 0, length);
		}

		public static void WriteBinaryEntry(string source, byte level, string title, byte[] data, int offset, int length)
		{
			String prefixOfLogMessages = "";
			int bytesPerLine = 16;

			if (LogState == StateIdle) return;

			if (data == null) return;

			if (level > LogThreshold) return;

			if (!isStarted)
			{
				Start();
			}

			if (level != 0)
			{
				for (int i = 0; i < level - 1; i++)
				{
					prefixOfLogMessages += "";
				}
			}

			String dateTime = DateTime.Now.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff");
			String hexPart = "";
			String charPart = "";
			UTF8Encoding encoding = new UTF8Encoding();

			// The header text is the title followed directly by the length.
			title = String.Format("{0}{1}", title, length);

			TextConfig header = new TextConfig();
			header.Level = level;
			header.Time = dateTime;
			header.Text = String.Format("{0}{1}", source, prefixOfLogMessages + title);

			SpinWait.SpinUntil(TryLockQueue);

			colLog.Add(header);

			Interlocked.Exchange(ref lockFlag, Unlocked);

			String separator = "";

			// Each byte adds "0xHH" to the hex part, but only bytes 0x20 to 0x7F add a character.
			// A line is flushed when the character part reaches 16, so 16 printable bytes make one
			// line. Bytes that are all below 0x20 never fill it and stay together in the final
			// line.
			for (int i = 0; i < length; i++)
			{
				int c = (int)data[i + offset];

				String cs = "0x" + c.ToString("X2"); // шестнадцатиричное представление текущего символа
				hexPart += cs;

				String currentChar;
				if (c < 0x20 || c > 0x7f)
				{
					currentChar = "";
				}
				else
				{
					currentChar = encoding.GetString(data, i + offset, 1);
				}

				charPart += currentChar;

				if (charPart.Length == bytesPerLine)
				{
					TextConfig line = new TextConfig();
					line.Level = level;
					line.Time = dateTime;
					line.Text = hexPart + separator + charPart;

					// Each dump line takes the lock on its own, so entries from other threads can
					// fall between lines of one dump. All lines share the header's timestamp.
					SpinWait.SpinUntil(TryLockQueue);

					colLog.Add(line);

					Interlocked.Exchange(ref lockFlag, Unlocked);

					hexPart = "";
					charPart = "";
				}
			}

			// Writes any bytes left over as one last line.
			if (hexPart.Length > 0)
			{
				for (int l = charPart.Length; l < bytesPerLine; l++)
				{
					separator += "";
				}

				TextConfig lastLine = new TextConfig();
				lastLine.Level = level;
				lastLine.Time = dateTime;
				lastLine.Text = hexPart + separator + charPart;

				SpinWait.SpinUntil(TryLockQueue);

				colLog.Add(lastLine);

				Interlocked.Exchange(ref lockFlag, Unlocked);
			}
		}

		private static void PushDalvoVioImageBitmaps(ImageConfig[] messages)
		{
			// When the images folder reaches 600 MB (629145600 bytes), every file and subfolder in
			// it is deleted before the new batch is saved.
			// A file that can't be deleted, for example one in use, ends the clearing and is
			// logged; the batch is still saved.
			try
			{
				if (FolderSizer.GetDirectorySize(DirectoryImage) >= MaxStorageBytes)
				{
					DirectoryInfo directory = new DirectoryInfo(DirectoryImage);
					FileInfo[] files = directory.GetFiles();

					for (int i = 0; i < files.Length; ++i)
					{
						FileInfo file = files[i];
						file.Delete();
					}

					DirectoryInfo[] folders = directory.GetDirectories();
					for (int i = 0; i < folders.Length; ++i)
					{
						DirectoryInfo subDirectory = folders[i];
						subDirectory.Delete(true);
					}
				}
			}
			catch (Exception ex)
			{
				WriteLog("", LevelInfo, String.Format("An exception occurred: {0}", ex.ToString()));
			}

			foreach (ImageConfig message in messages)
			{
				// If a file of that name already exists, it is left as it is and this entry is
				// skipped.
				if (!File.Exists(message.FilePath))
				{
					try
					{
						message.Image.Save(message.FilePath, message.Format);
					}
					catch (Exception ex)
					{
						WriteLog("", LevelInfo, String.Format("An exception occurred: {0}", ex.ToString()));
					}
				}
				// The queued clone is released once saved or skipped.
				message.Image.Dispose();
			}
		}

		private static void PushDalvoVioImageBytes(BufferConfig[] messages)
		{
			foreach (BufferConfig message in messages)
			{
				if (File.Exists(message.FilePath)) continue;

				// A failed write is logged like a failed image save, and the rest are still tried.
				try
				{
					File.WriteAllBytes(message.FilePath, message.Data);
				}
				catch (Exception ex)
				{
					WriteLog("", LevelInfo, String.Format("An exception occurred: {0}", ex.ToString()));
				}
			}
		}

		private static void PushDalvoVioMessages(TextConfig[] messages)
		{
			DateTime d = DateTime.Now;

			// удалить все старые лог файлы и сделать новый файл
			// A file that can't be deleted or renamed leaves the log as it is until the next batch.
			try
			{
				// Rotation: files older than two days are deleted first. Then the current log is
				// renamed to a timestamp name with no extension in the same folder, so the next
				// step starts a fresh file.
				if (File.Exists(DirectoryLogger) && new FileInfo(DirectoryLogger).Length >= MaxLogFileBytes)
				{
					NewFile();
					String archiveName = BasePath + @"\" + d.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff");
					File.Move(DirectoryLogger, archiveName);
				}
			}
			catch (Exception)
			{ }

			// A new log file opens with a line holding the time of this batch.
			if (!File.Exists(DirectoryLogger))
			{
				using (StreamWriter headerWriter = new StreamWriter(DirectoryLogger, true))
				{
					headerWriter.WriteLine(d.ToString(new String('z', 10) + " " + new String('z', 8) + " fffffff"));
				}
			}

			StreamWriter streamWriter = null;
			try
			{
				streamWriter = new StreamWriter(DirectoryLogger, true);

				foreach (TextConfig message in messages)
				{
					// Time and text are joined with nothing between them. An error while writing
					// drops the rest of the batch without any log entry.
					streamWriter.WriteLine(message.Time + message.Text);
				}
			}
			catch (Exception)
			{ }
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Dispose();
				}
			}
		}

		/// <summary>
		/// Это нужно чтобы из рантайма не было исключений
		/// </summary>
		private static bool TryLockQueue()
		{
			// Succeeds only when the flag was 0, setting it to 1 in the same atomic step.
			// SpinWait.SpinUntil retries it until the lock is taken, and the holder releases it by
			// exchanging 0 back.
			return Interlocked.CompareExchange(ref lockFlag, Locked, Unlocked) == Unlocked;
		}
	}
}
