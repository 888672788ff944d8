/*
 * Sets up the logging worker the first time it is called while logging is on. Under syncRoot, it
 * builds the log and image folder paths under the chosen special folder and creates both folders.
 * If no queue exists yet, it takes the queue lock, creates the queue and resets both stop events.
 * It then starts LogLoop on a background thread at the lowest priority before releasing the lock.
 * Last, it logs the running executable's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace App.Dithering
{
    internal static partial class ScannerController
    {
        /// <summary>
        /// Starts the log worker, as ScanBridge.Start does for ScanBridge: the log and image
        /// folders are made under dataFolder, and the LogLoop thread is started once.
        /// </summary>
        public static void StartWorker()
        {
            // A logState of 0 or an earlier successful start makes the call return at once, so
            // repeated calls do nothing.
            if (logState == 0) return;
            if (workerStarted) return;

            lock (syncRoot)
            {
                LogFolder = Environment.GetFolderPath(dataFolder) + CustomFolderName + ScannerApiFolderName + LogFolderName;
                Directory.CreateDirectory(LogFolder);
                ImageFolder = LogFolder + ImagesFolderName;
                Directory.CreateDirectory(ImageFolder);
            }

            LogFilePath = LogFolder + "\\" + CommLogFileName;

            if (logQueue == null)
            {
                // The queue lock is held until the queue exists and the thread is started, and is
                // released by writing 0 back to queueLock.
                SpinWait.SpinUntil(TryAcquireLock);
                logQueue = new List<ConfigBase>();
                // Both events are left unsignaled for the new thread, so a signal from an earlier
                // stop does not carry over.
                stopEvent.Reset();
                stoppedEvent.Reset();
                workerThread = new Thread(new ThreadStart(LogLoop));
                workerThread.IsBackground = true;
                workerThread.Priority = ThreadPriority.Lowest;
                workerThread.Start();
                Interlocked.Exchange(ref queueLock, 0);
            }

            workerStarted = true;

            StringBuilder moduleName = new StringBuilder(260);
            // When GetModuleFileName is given a null module, it returns the running executable's
            // path, and it returns 0 on failure; in that case nothing is logged.
            if (GetModuleFileName(IntPtr.Zero, moduleName, moduleName.Capacity) != 0)
            {
                LogMessage("", DefaultMode, Path.GetFullPath(moduleName.ToString()));
            }
        }
    }
}
