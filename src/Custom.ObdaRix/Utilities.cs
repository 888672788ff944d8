// Helpers that the library calls through small wrappers. The trailing char and int arguments of
// every member carry nothing. DecodeStringTable stands for the library's hidden string table:
// the project does not decode its own hidden strings, so it returns an empty string.
using System;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

/// <summary>
/// Each member passes its arguments to one .NET call and returns that call's result unchanged. No
/// method body uses the generic type parameters, so callers may supply any types for them.
/// </summary>
internal static class Utilities
{
    internal static string FormatText<TFormat, TArgument>(string format, object argument, int unusedA, int unusedB)
    {
        // The argument replaces {0}; for example, "{0} is not supported" with "Brightness" yields
        // "Brightness is not supported".
        return string.Format(format, argument);
    }

    internal static string ConcatThree<TFirst, TSecond, TThird>(string first, string second, string third, char unusedA, int unusedB)
    {
        return string.Concat(first, second, third);
    }

    internal static string JoinStrings(string[] parts, int unusedA, int unusedB)
    {
        // Null elements in parts count as empty strings, but a null array throws
        // ArgumentNullException.
        return string.Concat(parts);
    }

    internal static bool AreStringsEqual<TFirst, TSecond>(string first, string second, char unusedA, char unusedB)
    {
        // The comparison is ordinal and case-sensitive, and two nulls compare equal.
        return string.Equals(first, second);
    }

    internal static RegistryKey OpenSubKey<TName, TKey>(RegistryKey key, string name, char unusedA, int unusedB)
    {
        // The subkey opens read-only, and the method returns null when no subkey has that name.
        return key.OpenSubKey(name);
    }

    internal static string[] GetSubKeyNames<TKey>(RegistryKey key, int unusedA, int unusedB)
    {
        return key.GetSubKeyNames();
    }

    internal static string GetKeyName<TKey>(RegistryKey key, int unusedA, int unusedB)
    {
        return key.Name;
    }

    internal static object ReadStructure<TType>(IntPtr pointer, Type structureType, int unusedA, int unusedB)
    {
        // The result is a new boxed instance of structureType, filled from the memory at pointer,
        // so callers must cast it.
        return Marshal.PtrToStructure(pointer, structureType);
    }

    /// <summary>
    /// The format of raw, header-less pixel data.
    /// </summary>
    internal static ImageFormat ResolveImageFormat(int unusedA, int unusedB)
    {
        return ImageFormat.MemoryBmp;
    }

    internal static class ResourceDecoder
    {
        /// <summary>
        /// Hidden string table: decodes nothing and returns an empty string.
        /// </summary>
        internal static string DecodeStringTable(int unusedA, int unusedB, int unusedC, object unusedD)
        {
            return string.Empty;
        }

        internal static int GetStringLength<TText>(string text, int unusedA, int unusedB)
        {
            return text.Length;
        }

        internal static void SetRegistryValue<TValue, TKey, TName>(string keyName, string valueName, object value, RegistryValueKind kind, int unusedA, char unusedB)
        {
            // keyName must begin with a registry root such as HKEY_CURRENT_USER, and a missing key
            // is created.
            Registry.SetValue(keyName, valueName, value, kind);
        }

        internal static void SleepThread(int milliseconds, char unusedA, char unusedB)
        {
            // This blocks the calling thread, and a value of 0 only gives up the rest of its time
            // slice.
            Thread.Sleep(milliseconds);
        }

        internal static class TextHelpers
        {
            internal static bool CompareStrings<TFirst, TSecond>(string first, string second, char unusedA, int unusedB)
            {
                return string.Equals(first, second);
            }

            internal static string ConcatObjects(object[] values, int unusedA, char unusedB)
            {
                // Each value is turned into text with ToString, and null entries become empty.
                return string.Concat(values);
            }

            internal static string ObjectToString<TValue>(object value, char unusedA, char unusedB)
            {
                // A null value throws NullReferenceException.
                return value.ToString();
            }

            internal static AssemblyName GetAssemblyName<TAssembly>(Assembly assembly, char unusedA, int unusedB)
            {
                return assembly.GetName();
            }

            internal static int GetMarshalSize<TType>(Type structureType, char unusedA, int unusedB)
            {
                // This is the unmanaged, marshaled size, which can differ from the managed layout,
                // and a type that cannot be marshaled throws ArgumentException.
                return Marshal.SizeOf(structureType);
            }
        }
    }
}
