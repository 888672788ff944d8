namespace App.Dithering
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;

	/// <summary>
	/// Provides extension methods for various (sometimes internal) types.
	/// </summary>
	internal static class FolderSizer
	{
		/// <summary>
		/// Produces a human-readable representation of an <see cref="Enum"/>
		/// member.
		/// </summary>
		/// <param name="value">
		/// The <see cref="Enum"/> member being converted.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="value"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// The human-readable value of <paramref name="value"/>. If a
		/// <see cref="DescriptionAttribute"/> is applied to the field in question,
		/// its value is returned; otherwise, the return value of a call to
		/// <see cref="Enum.ToString()"/> on <paramref name="value"/> is returned.
		/// </returns>
		/// <seealso cref="Enum.ToString()"/>
		/// <seealso cref="DescriptionAttribute.Description"/>
		/// <seealso cref="DescriptionAttribute"/>
		public static string GetDescription(
			this Enum value)
		{
			// The field lookup uses the member name, so a value with no single named member, such
			// as combined flags or an undefined number, has no field and gives its ToString text.
			var f = value.GetType().GetField(value.ToString());
			if (f == null)
			{
				return value.ToString();
			}
			var d =
				(DescriptionAttribute[]) f.GetCustomAttributes(
					typeof(DescriptionAttribute),
					false);
			// Only the first DescriptionAttribute is used; inherited attributes are not searched,
			// because false is passed above.
			return d.Length > 0 ? d[0].Description : value.ToString();
		}

		
		/// <summary>
		/// Calculates the size of a directory and all of its sub-directories, in
		/// bytes.
		/// </summary>
		/// <param name="path">
		/// The relative or absolute path to the directory whose cumulative size is
		/// being calculated.
		/// </param>
		/// <returns>
		/// The size of <paramref name="path"/> plus the size of all of the
		/// directories in <paramref name="path"/> (including the child directories'
		/// children) combined.
		/// </returns>
		/// <seealso cref="DirectoryInfo"/>
		public static long GetDirectorySize(
			string path)
		{
			var sz = 0L;
			// Every file under the tree is enumerated before summing, so one unreadable subfolder
			// throws and no partial total is returned.
			foreach (var fn in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
			{
				var f = new FileInfo(fn);
				// Only file lengths are added; directory entries themselves count as zero.
				sz += f.Length;
			}

			return sz;
		}

		
		/// <summary>
		/// Checks whether a sequence of bytes ends a larger sequence of bytes.
		/// </summary>
		/// <param name="haystack">
		/// The larger sequence of bytes to search.
		/// </param>
		/// <param name="needle">
		/// The smaller sequence of bytes to find at the end of
		/// <paramref name="haystack"/>.
		/// </param>
		/// <returns>
		/// The index of <paramref name="needle"/> in <paramref name="haystack"/>
		/// if <paramref name="haystack"/> ends with <paramref name="needle"/>;
		/// otherwise, -1 is returned.
		/// </returns>
		public static int IndexOfTrailing(
			byte[] haystack,
			byte[] needle)
		{
			int p;
			// A needle longer than the haystack can never trail it; an empty needle passes and
			// returns haystack.Length.
			if (haystack.Length < needle.Length)
			{
				return -1;
			}

			var l = needle.Length;
			for (p = 0; p < l; p++)
			{
				// Bytes are compared from the aligned tail start, so any mismatch fails fast with
				// -1.
				if (haystack[haystack.Length - l + p] == needle[p])
				{
					continue;
				}

				return -1;
			}

			return haystack.Length - l;
		}

		
		/// <summary>
		/// Reads entire files into byte arrays.
		/// </summary>
		/// <param name="path">
		/// The path of the file to read.
		/// </param>
		/// <returns>
		/// An array of bytes containing <paramref name="path"/>'s contents if it
		/// was able to be read, or <see langword="null" /> if reading
		/// <paramref name="path"/> failed.
		/// </returns>
		public static byte[] ReadAllBytes(
			string path)
		{
			FileStream f = null;
			BinaryReader r = null;
			var b = default(byte[]);
			try
			{
				f = new FileStream(path, FileMode.Open, FileAccess.Read);
				r = new BinaryReader(f);
				// This array is replaced by ReadBytes below; the cast to int limits a single read
				// to files under 2 GB.
				b = new byte[r.BaseStream.Length];

				b = r.ReadBytes((int) r.BaseStream.Length);

				// The reader is closed before the stream, and the stream close is then a repeat
				// call that does nothing.
				if (r != null)
				{
					r.Close();
				}

				if (f != null)
				{
					f.Close();
				}

				return b;
			}
			catch (Exception)
			{
				if (r != null)
				{
					r.Close();
				}

				if (f != null)
				{
					f.Close();
				}

				return null;
			}
		}

		
		/// <summary>
		/// Write the contents of a byte array to a file.
		/// </summary>
		/// <param name="path">
		/// The path of the file to write. This file will be overwritten if it
		/// exists already.
		/// </param>
		/// <param name="data">
		/// The data to write.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if the data was successfully written;
		/// <see langword="false"/> if an
		/// <see cref="System.Exception">Exception</see> occurred (permissions
		/// issues, directory does not exist, etc.).
		/// </returns>
		public static bool WriteAllBytes(
			string path,
			byte[] data)
		{
			try
			{
				// FileMode.Create truncates an existing file, so on failure partway the old
				// contents may already be lost.
				using (var w = new BinaryWriter(new FileStream(path, FileMode.Create)))
				{
					// A null data array throws here and is turned into false.
					w.Write(data);
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		#region SLURP (read/write values in fixed-length binary structure)

		
		/// <summary>
		/// Writes a 32-bit unsigned integer to the binary structure stored in
		/// <paramref name="data"/> that begins at <paramref name="offset"/>, and
		/// spans <paramref name="length"/> bytes.
		/// </summary>
		/// <param name="data">
		/// A byte array containing a binary structure to write to.
		/// </param>
		/// <param name="offset">
		/// The byte index of the first byte of the structure described by
		/// <paramref name="data"/> to write.
		/// </param>
		/// <param name="value">
		/// The value to write.
		/// </param>
		/// <param name="length">
		/// The total number of bytes to write. Any bits beyond the size of
		/// <paramref name="value"/> will be written as 0x00.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if the value was written;
		/// <see langword="false" /> if <paramref name="data"/> is
		/// <see langword="null" /> or too short.
		/// </returns>
		public static bool WriteUInt32(
			byte[] data,
			uint offset,
			uint value,
			uint length = 4)
		{
			if (data == null)
			{
				return false;
			}

			// The sum is unsigned, so offset + length can wrap past uint.MaxValue and pass this
			// check; with valid sizes, offset 8 and length 4 need at least 12 bytes.
			if (data.Length < (offset + length))
			{
				return false;
			}

			for (var i = 0; i < length; i++)
			{
				// Bytes are written least significant first, so 0x12345678 at offset 0 gives 78 56
				// 34 12; index 4 and above of a longer field become zero.
				if (i < 4)
				{
					data[offset + i] = (byte) ((value >> (i * 8)) & 0xFF);
				}
				else
				{
					data[offset + i] = 0;
				}
			}

			return true;
		}

		
		/// <summary>
		/// Writes a 16-bit unsigned integer to the binary structure stored in
		/// <paramref name="data"/> that begins at <paramref name="offset"/>, and
		/// is 2 bytes long (a WORD).
		/// </summary>
		/// <param name="data">
		/// A byte array containing a binary structure to write to.
		/// </param>
		/// <param name="offset">
		/// The byte index of the first byte of the structure described by
		/// <paramref name="data"/> to write.
		/// </param>
		/// <param name="value">
		/// The value to write.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if the value was written successfully;
		/// <see langword="false" /> otherwise.
		/// </returns>
		public static bool WriteUInt16(
			byte[] data,
			uint offset,
			ushort value)
		{
			if (data == null)
			{
				return false;
			}

			if (data.Length < (offset + 2))
			{
				return false;
			}

			data[offset] = (byte) (value & 0xFF);
			data[offset + 1] = (byte) ((value >> 8) & 0xFF);

			return true;
		}

		
		/// <summary>
		/// Writes a 32-bit signed integer to the binary structure stored in
		/// <paramref name="data"/> that begins at <paramref name="offset"/>,
		/// overwriting <paramref name="data"/>'s contents.
		/// </summary>
		/// <param name="data">
		/// A byte array containing a binary structure to write to.
		/// </param>
		/// <param name="offset">
		/// The byte index of the first byte of the structure described by
		/// <paramref name="data"/> to write.
		/// </param>
		/// <param name="value">
		/// The value to write.
		/// </param>
		/// <param name="length">
		/// The total number of bytes to write. Any bits beyond the size of
		/// <paramref name="value"/> will be written as 0x00.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if the value was written;
		/// <see langword="false" /> if <paramref name="data"/> is
		/// <see langword="null" /> or too short.
		/// </returns>
		public static bool WriteInt32(
			byte[] data,
			uint offset,
			int value,
			uint length = 4)
		{
			if (data == null)
			{
				return false;
			}

			if (data.Length < (offset + length))
			{
				return false;
			}

			for (var i = 0; i < length; i++)
			{
				// The shift is arithmetic on a signed int, so -2 writes FE FF FF FF; bytes past
				// the fourth are still zero, so a wider field does not carry the sign.
				if (i < 4)
				{
					data[offset + i] = (byte) ((value >> (i * 8)) & 0xFF);
				}
				else
				{
					data[offset + i] = 0;
				}
			}

			return true;
		}

		
		/// <summary>
		/// Reads a 16-bit value from <paramref name="data"/>; a word is 2
		/// bytes long.
		/// </summary>
		/// <param name="data">
		/// A byte array containing a binary structure to read from.
		/// </param>
		/// <param name="offset">
		/// The byte index of the first byte of the structure described by
		/// <paramref name="data"/> to read.
		/// </param>
		/// <param name="value">
		/// The value that was read.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if the value was read successfully;
		/// <see langword="false" /> otherwise.
		/// </returns>
		public static bool ReadUInt16(
			byte[] data,
			uint offset,
			out ushort value)
		{
			value = 0;

			// There is no null check here, unlike the write methods, so a null array throws
			// instead of returning false.
			if (data.Length < (offset + 2))
			{
				return false;
			}

			// The high byte sits second, giving little-endian order: bytes 34 12 read as 0x1234.
			value = (ushort) (data[offset + 1] << 8);
			value |= (ushort) (data[offset]);

			return true;
		}

		
		/// <summary>
		/// Reads a 32-bit value from <paramref name="data"/>.
		/// </summary>
		/// <param name="data">
		/// A byte array containing a binary structure to read from.
		/// </param>
		/// <param name="offset">
		/// The byte index of the first byte of the structure described by
		/// <paramref name="data"/> to read.
		/// </param>
		/// <param name="value">
		/// The value that was read.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if the value was read successfully;
		/// <see langword="false" /> otherwise.
		/// </returns>
		public static bool ReadUInt32(
			byte[] data,
			uint offset,
			out uint value)
		{
			value = 0;

			// There is no null check here, so a null array throws; the length test has the same
			// unsigned wraparound as the writers.
			if (data.Length < (offset + 4))
			{
				return false;
			}

			// Assembly starts from the highest byte and shifts left, so bytes 78 56 34 12 yield
			// 0x12345678.
			value = (uint) data[offset + 3];
			value = value << 8;
			value = value | (uint) data[offset + 2];
			value = value << 8;
			value = value | (uint) data[offset + 1];
			value = value << 8;
			value = value | (uint) data[offset];
			return true;
		}

		
		/// <summary>
		/// Retrieves an ASCII string from a byte array.
		/// </summary>
		/// <param name="data">
		/// The byte array to retrieve the string from.
		/// </param>
		/// <param name="offset">
		/// The offset in <paramref name="data"/> of the start of the string to be
		/// read.
		/// </param>
		/// <returns>
		/// A non-<see langword="null"/> instance of <see cref="string"/> that
		/// begins with <paramref name="offset"/> in <paramref name="data"/> and
		/// continues to the end of <paramref name="data"/>.
		/// </returns>
		public static string ReadString(
			byte[] data,
			int offset)
		{
			var s = "";
			// An offset at or past the end gives an empty string, but a negative offset throws on
			// the first index.
			for (var i = offset; i < data.Length; i++)
			{
				// Each byte maps straight to the char with the same code, so bytes above 0x7F
				// become Latin-1 code points and not ASCII; zero bytes are kept and do not end the
				// string.
				s += (char) data[i];
			}

			return s;
		}

		#endregion

		#region MARSHAL (read/write C structures directly to/from bytes)

		
		/// <summary>
		/// Reads data structures from <paramref name="data"/> at a specified
		/// offset, by rendering the structure of the specified type.
		/// </summary>
		/// <param name="data">
		/// The byte array to read the data from.
		/// </param>
		/// <param name="offset">
		/// The offset in <paramref name="data"/> of the start of the data to be
		/// read.
		/// </param>
		/// <param name="t">
		/// The <see cref="Type"/> of the structure to return. This type must be
		/// successfully marshable as Win32/C type.
		/// </param>
		/// <returns>
		/// <see langword="null"/> if <paramref name="data"/> contains fewer
		/// bytes after <paramref name="offset"/> than a data type of type
		/// <paramref name="t"/> is; otherwise,
		/// the bytes between <paramref name="offset"/> and the size of
		/// <paramref name="t"/> in <paramref name="data"/> are rendered as-if
		/// they were contiguous data in memory of type <paramref name="t"/>, and
		/// that region of memory is returned.
		/// </returns>
		public static object ReadStructure(
			byte[] data,
			int offset,
			Type t)
		{
			var size = Marshal.SizeOf(t);
			// The subtraction keeps a too-short tail from being copied; an offset past the end
			// makes the right side negative, so null is returned.
			if (size > data.Length - offset)
			{
				return null;
			}

			// Unmanaged memory is needed because PtrToStructure reads from a pointer and not from
			// a managed array.
			var ptr = Marshal.AllocHGlobal(size);
			try
			{
				Marshal.Copy(data, offset, ptr, size);

				// The buffer is freed also when marshalling throws.
				object o = Marshal.PtrToStructure(ptr, t);
				return o;
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		#endregion
	}
}
