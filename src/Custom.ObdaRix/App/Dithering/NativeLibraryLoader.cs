using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace App.Dithering
{
    /// <summary>
    /// Windows libraries management
    /// </summary>
    sealed class NativeLibraryLoader
    {
        /// <summary>
        /// System error returned when a module or one of its dependencies cannot be found
        /// </summary>
        private const int ErrorModuleNotFound = 126;

        /// <summary>
        /// Windows import, LoadLibrary
        /// </summary>
        /// <param name="AssemblyName">Library path</param>
        /// <returns>Library handle</returns>
        [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Ansi, SetLastError = true)]
        extern static private IntPtr LoadLibrary(string AssemblyName);

        /// <summary>
        /// Windows import, GetProcAddress
        /// </summary>
        /// <param name="dllModule">Library handle</param>
        /// <param name="FunctionName">Exported function name</param>
        /// <returns>Function address</returns>
        [DllImport("Kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        extern static private IntPtr GetProcAddress(IntPtr dllModule, string FunctionName);

        /// <summary>
        /// Windows import, FreeLibrary
        /// </summary>
        /// <param name="dllModule">Library handle</param>
        /// <returns>True when the library was freed</returns>
        [DllImport("Kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Ansi)]
        extern static private bool FreeLibrary(IntPtr dllModule);

        /// <summary>
        /// Windows import, RtlZeroMemory
        /// </summary>
        /// <param name="memoryPtrAddress">Start of the memory block</param>
        /// <param name="Length">Number of bytes to clear</param>
        [DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")]
        internal static extern void RtlZeroMemory(IntPtr memoryPtrAddress, int Length);

        // Define how to use native functionality
        /// <summary>
        /// Get an Inherited function from original DS API exposed as flat functions
        /// </summary>
        /// <param name="libraryName">Library holding the flat functions</param>
        /// <param name="functionName">Exported function name</param>
        /// <returns>Delegate bound to the exported function</returns>
        public static System.Delegate LoadFunction<TDelegate>(string libraryName, string functionName)
        {
            // The handle is static and shared by every caller, so the library is loaded once and
            // later calls only resolve functions from it, whatever library name they pass.
            if (libraryHandle == IntPtr.Zero)
            {
                libraryHandle = NativeLibraryLoader.LoadLibrary(libraryName);
            }
            if (libraryHandle == IntPtr.Zero)
            {
                // Read the last error right after LoadLibrary, before logging or other calls can
                // overwrite it.
                int Win32ErrorCode = Marshal.GetLastWin32Error();

                // Error 126 while the file itself exists means a dependency of the library is
                // missing rather than the library.
                if (Win32ErrorCode == ErrorModuleNotFound && System.IO.File.Exists(libraryName))
                {//Main if

                    ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError,
                        string.Format("LoadLibrary() failed with system last error code : {0:x8}", Win32ErrorCode));
                    throw new Custom.ObdaRix.BraraRiaException(
                        Custom.ObdaRix.BraraRiaException.ScannerError.ERR_MISSING_CPP_REDISTRIBUABLE_PACKAGE,
                        "DS API library loading failure. Did you install Custom Scanner CPP Runtime?");
                }//Main if

                // Any other load failure, or 126 with no file at the given path, is reported as
                // the library itself not loading.
                ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError,
                    string.Format("LoadLibrary({0}) failed with system last error code : {1:x8}", libraryName, Win32ErrorCode));
                throw new Custom.ObdaRix.BraraRiaException(
                    Custom.ObdaRix.BraraRiaException.ScannerError.ERR_LIBRARY_NOT_LOADED,
                    string.Format("DS API library {0} loading failure - system last error code : {1:x8}", libraryName, Win32ErrorCode));

            }//Library import

            // A handle is non-zero here, so only the function lookup can still fail.
            System.IntPtr functionAddress = NativeLibraryLoader.GetProcAddress(libraryHandle, functionName);
            if (functionAddress != IntPtr.Zero)
            {//Ptr resolution OK
                // TDelegate must be a delegate type whose signature matches the export, otherwise
                // the call through it is undefined.
                return Marshal.GetDelegateForFunctionPointer(functionAddress, typeof(TDelegate));
            }//Ptr resolution OK

            // The library stays loaded after a lookup failure, so later calls can still resolve
            // other functions. The last error is read before logging can overwrite it.
            int lookupErrorCode = Marshal.GetLastWin32Error();
            ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, string.Format("GetProcAddress() failed for function : {0}", functionName));
            throw new Custom.ObdaRix.BraraRiaException(
                Custom.ObdaRix.BraraRiaException.ScannerError.ERR_LIBRARY_MISALIGNMENT,
                string.Format("DS API flat function resolution failure - Unable to retrieve {0} : {1:x8}", functionName, lookupErrorCode));

        }

        /// <summary>
        /// Free handle to DS API library. where all flat function reside.
        /// </summary>
        public static bool UnloadLibrary()
        {
            // Returns false when no library was loaded, as well as when FreeLibrary fails.
            bool libraryHandleFreeingResult = false;

            if (libraryHandle != IntPtr.Zero)
            {
                // Any delegate obtained from LoadFunction points into this library and must not be
                // called after it is freed.
                libraryHandleFreeingResult = NativeLibraryLoader.FreeLibrary(libraryHandle);
            }

            // Reset reference as the library is no more in memory
            libraryHandle = System.IntPtr.Zero;

            return libraryHandleFreeingResult;
        }

        /// <summary>
        /// Handle of the loaded DS API library
        /// </summary>
        static IntPtr libraryHandle = System.IntPtr.Zero;

    }
}
