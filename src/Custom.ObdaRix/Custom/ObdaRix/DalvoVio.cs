/*
 * Wraps a native scanner library to list the attached scanners, open and close connections to
 * them, and report version strings. A native enumeration fills an unmanaged buffer, which
 * LoadScannerList copies into a cached list of ScanBatchHeader records. EnumScanner turns that
 * list into display names, and ConnectScanner looks up a requested label in it to build and open a
 * CuScanner. Open scanners are tracked by name in the scanners list. The two flags,
 * libraryInitialized and scannerConnected, set the order of calls: after a connect, a fresh
 * LoadScannerList throws until Disconnect clears both flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using App.Dithering;
using ScanBatchHeader = App.Dithering.ScannerHelpers.ScanBatchHeader;

namespace Custom.ObdaRix
{
	/// <summary>
	/// Description of DalvoVio.
	/// </summary>
	public class DalvoVio
	{
		/// <summary>
		/// Computed once, when the type is first used, from the Version of the assembly returned by
		/// GetAssemblyName, and reused by every GetAPIVersion call.
		/// </summary>
		private static string apiVersion = Utilities.ResourceDecoder.TextHelpers.GetAssemblyName<System.Reflection.Assembly>(StringDecoder.GetCurrentAssembly(923, 937), 'Þ', 200).Version.ToString();
		
		public DalvoVio()
		{
			try
			{
				scannerNative = new ScannerNative();
			}
			catch (BraraRiaException exception)
			{
				throw exception;
			}
			// Uses the field's default LogSetting instance, because this constructor receives no
			// settings.
			ApplyLogSettings(logSettings);
		}

		public DalvoVio(LogSetting logSettings)
		{
			try
			{
				scannerNative = new ScannerNative();
			}
			catch (System.Exception)
			{
				// Any failure to create ScannerNative is reported as ERR_LIBRARY_NOT_LOADED, and
				// the original exception is dropped.
				throw new BraraRiaException(BraraRiaException.ScannerError.ERR_LIBRARY_NOT_LOADED);
			}
			ApplyLogSettings(logSettings);
		}

		private void ApplyLogSettings(LogSetting settings)
		{
			logSettings = settings;
			int verbosity = 0;
			RegistrySettings registry = new RegistrySettings();
			int stored = registry.ReadStoredValue();
			if (stored >= 0)
			{
				verbosity = stored;
			}
			// Only the low four bits of the stored value count, so the level is in 0–15 before the
			// cap; a stored value of 35 gives 35 & 15 = 3. A negative stored value leaves the
			// verbosity at 0.
			int level = verbosity & 15;
			if (level > ScanBridge.DefaultLevel)
			{
				level = ScanBridge.DefaultLevel;
			}
			ScanBridge.LogThreshold = (byte)level;
			if (settings.LogFilePath != null)
			{
				// The base path is assigned only when CompareStrings returns false for the given
				// path against the string-table value; a null path leaves BasePath as it was.
				if (!Utilities.ResourceDecoder.TextHelpers.CompareStrings<string, string>(settings.LogFilePath, Utilities.ResourceDecoder.DecodeStringTable(1083017272, 5, 14, null), '\u0014', 40))
					ScanBridge.BasePath = settings.LogFilePath;
			}
		}

		public string GetAPIVersion()
		{
			string libraryVersion;
			uint error = 0;

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeEnumerableString(2, 'Ý', 208321040, typeof(ScannerNative.ReadImageNative)));
			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, Utilities.FormatText<string, object>(StringDecoder.DecodeCachedString(0, null, 7L, 17531902), apiVersion, 988, 1021));

			// Which message is logged depends on HasError, but the method returns the managed
			// assembly version either way.
			error = scannerNative.GetLibraryVersion(out libraryVersion);
			if (ScannerErrorHelper.HasError(error))
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, Utilities.FormatText<string, object>(StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269248, 5, '§'), libraryVersion, 919, 950));
			else
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, StringDecoder.DecoderHelpers.DecodeEnumerableString(2, '.', 208321388, typeof(ScannerHelpers.ScanCompression)));

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269788, 5, '\u009E'));
			return apiVersion;
		}

		public string GetAPIVersionHwLibrary()
		{
			string libraryVersion;
			uint error = 0;

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeEnumerableString(8, '÷', 208321050, typeof(ScannerHelpers.ScanImageHeader)));

			error = scannerNative.GetLibraryVersion(out libraryVersion);
			if (ScannerErrorHelper.HasError(error))
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, Utilities.FormatText<string, object>(StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269254, 3, 'ø'), libraryVersion, 485, 452));
			else
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, StringDecoder.DecoderHelpers.DecodeEnumerableString(8, '2', 208321382, typeof(ScannerNative.QueryNative)));

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, Utilities.FormatText<string, object>(Utilities.ResourceDecoder.DecodeStringTable(1083017829, 8, 14, null), libraryVersion, 210, 243));
			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269791, 6, 'ó'));
			// Returns whatever GetLibraryVersion wrote to libraryVersion, whichever branch was
			// logged.
			return libraryVersion;
		}

		/// <summary>
		/// Builds one display name per header, in input order, by joining VendorId, a separator,
		/// ProductId, a second separator and Label. Each name is logged with a 1-based index, so
		/// the third header is logged as 3. An empty list gives an empty result.
		/// </summary>
		private List<string> FormatScannerNames(List<ScanBatchHeader> headers)
		{
			List<string> ret = new List<string>();
			uint i = 0;

			foreach (ScanBatchHeader d in headers)
			{
				string[] parts = {
					Utilities.FormatText<string, object>(StringDecoder.DecodeCachedString(4, null, 0L, 17531860), d.VendorId, 614, 583),
					StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269335, 4, '\u0012'),
					Utilities.FormatText<string, object>(StringDecoder.DecodeCachedString(6, null, 10L, 17531862), d.ProductId, 858, 891),
					StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269335, 4, '\u007F'),
					d.Label
				};

				string name = Utilities.JoinStrings(parts, 562, 591);
				ret.Add(name);
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelInfo, Utilities.ResourceDecoder.TextHelpers.ConcatObjects(new object[]
				                                        {
					StringDecoder.DecodeCachedString(7, null, 2L, 17531658),
					i + 1,
					StringDecoder.DecoderHelpers.DecodeTypeString(2, typeof(CuScanner.PaperAction), 720269200),
					name
				}, 708, 'ʳ'));

				i++;
			}

			return ret;
		}


		private List<ScanBatchHeader> LoadScannerList()
		{
			List<ScanBatchHeader> ret = null;

			uint count = 0, getResult = 0;

			// On a repeat load, an open connection makes this throw
			// ERR_LIBRARY_ALREADY_INITIALIZED; otherwise the native library is initialized again
			// before it enumerates.
			if (libraryInitialized)
			{
				if (scannerConnected)
				{
					ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, StringDecoder.DecoderHelpers.DecodeTypeString(2, typeof(ScannerNative.SendDataNative), 720269219));
					throw new BraraRiaException(
						BraraRiaException.ScannerError.ERR_LIBRARY_ALREADY_INITIALIZED,
						StringDecoder.DecoderHelpers.DecodeTypeString(2, typeof(ScannerHelpers.ScanCompression), 720269139));
				}

				getResult = scannerNative.Initialize();
				if (!ScannerErrorHelper.HasError(getResult))
					ScannerErrorHelper.RaiseErrorCode(getResult, true);
				libraryInitialized = false;
			}

			ret = new List<ScanBatchHeader>();

			int entrySize = Utilities.ResourceDecoder.TextHelpers.GetMarshalSize<System.Type>(typeof(ScanBatchHeader), 'Ǘ', 421);
			// The native buffer holds MaxScannerEntries entries of the marshalled ScanBatchHeader size.
			// If entrySize were 40, it would be 40 * 6 = 240 bytes.
			IntPtr foundScanners = StringDecoder.AllocateNativeBuffer(entrySize * MaxScannerEntries, 589, 'ɟ');

			// count goes in as the buffer's capacity and comes back as the number of entries the
			// native call wrote.
			count = MaxScannerEntries;
			getResult = scannerNative.EnumerateScanners(logSettings, foundScanners, ref count);
			if (getResult == 0)
			{
				// Entry i is read at byte offset i * entrySize, so with entrySize 40 the third
				// entry starts at 80.
				for (int i = 0; i < count; i++)
					ret.Add((ScanBatchHeader)Utilities.ReadStructure<System.Type>(StringDecoder.DecoderHelpers.AddPointer(foundScanners, i * entrySize, 86, 'U'), typeof(ScanBatchHeader), 209, 247));
			}
			else
			{
				Marshal.FreeHGlobal(foundScanners);
				ScannerErrorHelper.RaiseErrorCode(getResult, true);
			}

			Marshal.FreeHGlobal(foundScanners);
			// Marks the cached list as loaded, so a later ConnectScanner skips reloading it.
			libraryInitialized = true;
			return ret;
		}


		public string[] EnumScanner()
		{
			List<string> r = null;

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeEnumerableString(5, 'ä', 208321047, typeof(ScannerNative)));

			// Replaces the cached scannerInfos on every call, which is the list ConnectScanner
			// later searches.
			scannerInfos = LoadScannerList();
			r = FormatScannerNames(scannerInfos);

			if (r.Count == 0)
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, StringDecoder.DecodeCachedBytes(21, 11, 5, 932569756));
				// No scanners found returns an empty array, not null.
				return new string[0];
			}

			return r.ToArray();
		}

		/// <summary>
		/// Pairs an open CuScanner with a connected flag, as kept in the scanners list.
		/// </summary>
		private sealed class ScannerEntry
		{
			private CuScanner scanner;
			private bool connected;
			public CuScanner Scanner { get { return scanner; } set { scanner = value; } }
			public bool Connected { get { return connected; } set { connected = value; } }
			public ScannerEntry(CuScanner scanner, bool connected) { Scanner = scanner; Connected = connected; }
		}

		/// <summary>
		/// Capacity, in entries, of the unmanaged buffer passed to EnumerateScanners.
		/// </summary>
		internal const int MaxScannerEntries = 6;

		private ScannerNative scannerNative;


		private List<ScanBatchHeader> scannerInfos;
		
		internal LogSetting logSettings = new LogSetting();
		
		private List<ScannerEntry> scanners = new List<ScannerEntry>();

		/// <summary>
		/// Both flags are cleared by Disconnect and set again by LoadScannerList and
		/// ConnectScanner, and together they decide whether LoadScannerList may run.
		/// </summary>
		private bool libraryInitialized = false, scannerConnected = false;

		public CuScanner ConnectScanner(string scannerDeviceUSBDeclaration)
		{
			bool subDeviceFound = false;
			string scannerName = null; uint deviceHandle = 0;

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeEnumerableString(5, '¢', 208321047, typeof(ScannerHelpers.ScanImageHeader)));

			// The cache loads only once until Disconnect clears libraryInitialized, so devices
			// attached later are not seen until then.
			if (!libraryInitialized)
				scannerInfos = this.LoadScannerList();

			ScannerEntry existing = null;

			foreach (ScannerEntry entry in scanners)
			{
				if (Utilities.AreStringsEqual<string, string>(scannerDeviceUSBDeclaration, entry.Scanner.ScannerName, 'ͽ', '͠'))
				{
					subDeviceFound = true;
					existing = entry;
					break;
				}
			}

			// Reconnecting a name that is already open first closes and drops the old entry.
			// Errors from Disconnect are swallowed, so a failed close does not stop the new
			// connection.
			if (subDeviceFound)
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, StringDecoder.DecodeCachedBytes(14, 4, 0, 932569741));

				try
				{
					Disconnect(existing.Scanner);
				}
				catch (BraraRiaException)
				{
				}

				// The old entry is also removed here, in case Disconnect did not remove it before
				// throwing.
				scanners.Remove(existing);
			}

			subDeviceFound = false;

			foreach (ScanBatchHeader info in scannerInfos)
			{
				// The requested declaration is matched against each entry's Label. The first match
				// supplies the name and the Handle that are passed to CuScanner.
				if (!(Utilities.ResourceDecoder.TextHelpers.CompareStrings<string, string>(scannerDeviceUSBDeclaration, info.Label, 'ʬ', 657)))
					continue;

				subDeviceFound = true;
				scannerName = info.Label;
				deviceHandle = info.Handle;
				break;
			}

			// A label missing from the cached list is logged and reported as ERR_DEVICE_NOT_FOUND.
			if (!subDeviceFound)
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, Utilities.ConcatThree<string, string, string>(StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269434, 1, '©'), scannerDeviceUSBDeclaration, StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269402, 2, '\u001F'), 'ȼ', 589));
				throw new BraraRiaException(BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND);
			}

			CuScanner channel = new CuScanner(scannerName, deviceHandle, scannerNative);

			// A scanner that fails to open is not added to the list, and the caller gets ERR_INIT.
			if (!channel.Open())
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, StringDecoder.DecodeCachedBytes(17, 14, 0, 932569797));
				throw new BraraRiaException(
					BraraRiaException.ScannerError.ERR_INIT,
					StringDecoder.DecodeCachedBytes(4, 7, 8, 932569805));
			}

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.StartupLevel, StringDecoder.DecoderHelpers.DecodeTypeString(1, typeof(ScannerHelpers.ScanImageType), 720269102));

			scanners.Add(new ScannerEntry(channel, true));

			// From here on, a LoadScannerList run with the library already initialized will throw
			// until Disconnect is called.
			scannerConnected = true;
			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeStringAlt(scannerDeviceUSBDeclaration, 2105269787, 2, '§'));

			return channel;
		}

		public void Disconnect(CuScanner scan)
		{
			bool subDeviceFound = false;
			string nameId = null;
			uint errorDL = 0;

			ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeEnumerableString(7, '\u0007', 208321045, typeof(ScannerNative)));

			subDeviceFound = false;

			// Both flags are cleared before the null check, so even a call that throws on a null
			// or unknown scanner resets the connection state and forces the next ConnectScanner to
			// reload the list.
			libraryInitialized = false;
			scannerConnected = false;

			if (scan == null)
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, StringDecoder.DecodeCachedBytes(0, 0, 3, 932569636));
				throw new BraraRiaException(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM);
			}

			nameId = scan.ScannerName;

			int index = 0;

			// The matching entry's position is counted by hand so that RemoveAt can drop it.
			foreach (ScannerEntry entry in scanners)
			{
				if (Utilities.AreStringsEqual<string, string>(nameId, entry.Scanner.ScannerName, 'J', 'W'))
				{
					// Close errors are swallowed so the entry is still removed from the list.
					try { entry.Scanner.Close(); } catch (BraraRiaException) {}

					scanners.RemoveAt(index);
					ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelNotice, StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269785, 0, 'J'));

					subDeviceFound = true;

					// The loop has to stop right after RemoveAt, since going on after changing the
					// list inside foreach would throw.
					break;
				}

				index++;
			}

			if (!subDeviceFound)
			{
				ScanBridge.WriteLog(ScanBridge.GetCallerMethodName(), ScanBridge.LevelError, Utilities.ConcatThree<string, string, string>(StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269436, 7, '¦'), nameId, StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269406, 6, 'n'), 'Ā', 369));
				throw new BraraRiaException(BraraRiaException.ScannerError.ERR_DEVICE_NOT_FOUND);
			}

			// After a successful removal the native library is initialized again, and the result
			// is checked with HasError as in LoadScannerList.
			errorDL = scannerNative.Initialize();
			if (!ScannerErrorHelper.HasError(errorDL))
				ScannerErrorHelper.RaiseErrorCode(errorDL, true);
		}

	}
}
