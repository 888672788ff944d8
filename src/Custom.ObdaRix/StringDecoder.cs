// Helpers that the library calls through small wrappers. The trailing char and int arguments of
// every member carry nothing. DecodeCachedString, DecodeCachedBytes, DecodeStringAlt,
// DecodeEnumerableString and DecodeTypeString stand for the library's hidden strings: the project
// does not decode its own hidden strings, so each returns an empty string.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

internal static class StringDecoder
{
    /// <summary>
    /// Hidden string: decodes nothing and returns an empty string.
    /// </summary>
    internal static string DecodeCachedString(int unusedA, object unusedB, long unusedC, int unusedD)
    {
        return string.Empty;
    }

    /// <summary>
    /// Hidden string: decodes nothing and returns an empty string.
    /// </summary>
    internal static string DecodeCachedBytes(int unusedA, int unusedB, int unusedC, int unusedD)
    {
        return string.Empty;
    }

    internal static string DecodeFormatted<TFormat, TFirst, TSecond>(string format, object first, object second, char unusedA, int unusedB)
    {
        return string.Format(format, first, second);
    }

    internal static Assembly GetCurrentAssembly(int unusedA, int unusedB)
    {
        return typeof(StringDecoder).Assembly;
    }

    /// <summary>
    /// Unmanaged memory of the given size; the caller frees it with Marshal.FreeHGlobal.
    /// </summary>
    internal static IntPtr AllocateNativeBuffer(int size, int unusedA, char unusedB)
    {
        return Marshal.AllocHGlobal(size);
    }

    internal static class DecoderHelpers
    {
        /// <summary>
        /// Hidden string: decodes nothing and returns an empty string.
        /// </summary>
        internal static string DecodeStringAlt(string unusedA, int unusedB, int unusedC, char unusedD)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hidden string: decodes nothing and returns an empty string.
        /// </summary>
        internal static string DecodeEnumerableString(int unusedA, char unusedB, int unusedC, Type unusedD)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hidden string: decodes nothing and returns an empty string.
        /// </summary>
        internal static string DecodeTypeString(int unusedA, Type unusedB, int unusedC)
        {
            return string.Empty;
        }

        internal static IntPtr AddPointer(IntPtr pointer, int offset, int unusedA, char unusedB)
        {
            return IntPtr.Add(pointer, offset);
        }

        internal static bool ConvertToBool(uint value, int unusedA, int unusedB)
        {
            return Convert.ToBoolean(value);
        }

        internal static int IndexOfString<TText, TValue>(string text, string value, char unusedA, int unusedB)
        {
            return text.IndexOf(value);
        }

        internal static object ReadRegistryValue<TValue, TKey, TName>(string keyName, string valueName, object defaultValue, char unusedA, int unusedB)
        {
            return Registry.GetValue(keyName, valueName, defaultValue);
        }
    }
}
