/*
 * Keeps one integer setting that moves between the registry and memory. Value starts as a copy of
 * the shared static StoredValue, which defaults to 0. LoadFromRegistry resets to StoredValue and
 * then replaces it with what the registry helper returns, passing StoredValue as the fallback, and
 * SaveToRegistry writes Value back as a DWORD. ReadStoredValue reads a value without touching
 * Value and reports -1 when nothing usable comes back. GetRegistrySubkeys is a separate static
 * utility that lists the child key names under a path in a chosen hive.
 */
using App.Dithering;
namespace App.Dithering {
    internal sealed class RegistrySettings {
        private const string RootKeyName = "HKEY_CURRENT_USER";
        private const string SubKeyPath = "SOFTWARE\\Custom\\DalvoVio\\App. settings";
        private const string SectionName = "Settings";
        private const string ValueName = "LogVerbosity";
        private const string FullKeyPath = "HKEY_CURRENT_USER\\SOFTWARE\\Custom\\DalvoVio\\App. settings";
        /// <summary>
        /// Shared by every instance and writable from anywhere; instances copy it only in the
        /// constructor, ResetToStored and LoadFromRegistry, so later changes do not reach an
        /// existing Value until one of those runs.
        /// </summary>
        public static int StoredValue;
        private int currentValue;
        public int Value {
            get {
                return currentValue;
            }
            set {
                currentValue = value;
            }
        }
        public RegistrySettings() {
            ResetToStored();
        }
        public void ResetToStored() {
            Value = StoredValue;
        }
        public void LoadFromRegistry() {
            // Resetting first means a failed read leaves Value at StoredValue rather than at
            // whatever it held before.
            ResetToStored();
            try {
                // Any exception is swallowed, including an InvalidCastException or
                // NullReferenceException when the returned object is not a boxed int, so this
                // method never reports failure.
                Value = (int)StringDecoder.DecoderHelpers.ReadRegistryValue<object, string, string>(StringDecoder.DecodeCachedBytes(4, 2, 0, 932569859), StringDecoder.DecodeCachedString(7, null, 10L, 17531895), StoredValue, '3', 11);
            } catch (System.Exception) {
            }
        }
        public int ReadStoredValue() {
            try {
                // -1 marks both a null result and any exception, so a stored -1 cannot be told
                // apart from a missing or unreadable entry.
                object stored = StringDecoder.DecoderHelpers.ReadRegistryValue<object, string, string>(StringDecoder.DecodeCachedBytes(14, 11, 2, 932569857), StringDecoder.DecoderHelpers.DecodeStringAlt(null, 2105269463, 0, 'L'), -1, 'Ǩ', 464);
                if (stored == null) {
                    return -1;
                }
                return (int)stored;
            } catch (System.Exception) {
                return -1;
            }
        }
        public void SaveToRegistry() {
            // There is no catch here, so failures writing the registry reach the caller.
            Utilities.ResourceDecoder.SetRegistryValue<object, string, string>(StringDecoder.DecodeCachedBytes(28, 11, 6, 932569861), StringDecoder.DecodeCachedString(0, null, 5L, 17531888), Value, Microsoft.Win32.RegistryValueKind.DWord, 971, 'Λ');
        }
        /// <summary>
        /// Returns the names collected before any failure, so a missing key or an access error
        /// yields an empty or partial array rather than an exception.
        /// </summary>
        public static string[] GetRegistrySubkeys(Microsoft.Win32.RegistryHive hive, string path) {
            Microsoft.Win32.RegistryKey key = null;
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            try {
                // Hives other than LocalMachine, CurrentUser and ClassesRoot, for example
                // CurrentConfig, all fall through to Registry.Users.
                if (hive == Microsoft.Win32.RegistryHive.LocalMachine) {
                    key = Utilities.OpenSubKey<string, Microsoft.Win32.RegistryKey>(Microsoft.Win32.Registry.LocalMachine, path, '͖', 855);
                } else if (hive == Microsoft.Win32.RegistryHive.CurrentUser) {
                    key = Utilities.OpenSubKey<string, Microsoft.Win32.RegistryKey>(Microsoft.Win32.Registry.CurrentUser, path, 'ƶ', 439);
                } else if (hive == Microsoft.Win32.RegistryHive.ClassesRoot) {
                    key = Utilities.OpenSubKey<string, Microsoft.Win32.RegistryKey>(Microsoft.Win32.Registry.ClassesRoot, path, '\u000F', 14);
                } else {
                    key = Utilities.OpenSubKey<string, Microsoft.Win32.RegistryKey>(Microsoft.Win32.Registry.Users, path, '¤', 165);
                }
                string[] subKeyNames = Utilities.GetSubKeyNames<Microsoft.Win32.RegistryKey>(key, 586, 589);
                for (int i = 0; i < subKeyNames.Length; i++) {
                    Microsoft.Win32.RegistryKey subKey = Utilities.OpenSubKey<string, Microsoft.Win32.RegistryKey>(key, subKeyNames[i], '\u0344', 837);
                    string name = Utilities.GetKeyName<Microsoft.Win32.RegistryKey>(subKey, 956, 915);
                    subKey.Close();
                    // The child's own name starts one character past the end of path inside the
                    // full key name, skipping the separator. For example, with the full name
                    // HKEY_CURRENT_USER\A\B\C and path A\B, path is found at 18, 18 + 3 + 1 = 22,
                    // and Substring(22) gives C.
                    int index = StringDecoder.DecoderHelpers.IndexOfString<string, string>(name, path, 'ϭ', 909);
                    index += Utilities.ResourceDecoder.GetStringLength<string>(path, 911, 990) + 1;
                    name = name.Substring(index);
                    result.Add(name);
                }
                // Each subKey is closed once its name is read, and the key on success and failure.
            } catch (System.Exception) {
            } finally {
                // key is still null if opening the root throws before assignment, so it is checked
                // before closing.
                if (key != null) {
                    key.Close();
                }
            }
            return result.ToArray();
        }
        static RegistrySettings() {
        }
    }
}
