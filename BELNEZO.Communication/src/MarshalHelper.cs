/*
 * Moves strings, structures, byte arrays, 32-bit integers and GUIDs between managed values and raw
 * unmanaged memory. The CharSet argument picks the text encoding: Unicode means two-byte UTF-16
 * characters, and any other value means Encoding.Default with one-byte characters. The returned
 * byte counts let a caller walk a packed buffer field by field.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BELNEZO.Communication
{
	/// <summary>
	/// Reads and writes DCP message fields in unmanaged buffers. Every reader and writer returns
	/// the number of bytes it consumed or wrote, so callers can advance their pointer.
	/// </summary>
	public static class MarshalHelper
	{
		private static Encoding GetEncoding(CharSet charSet)
		{
			return charSet == CharSet.Unicode ? Encoding.Unicode : Encoding.Default;
		}

		public static int AlignBy4(int size)
		{
			// Adding 3 and then clearing the low two bits rounds up to a multiple of 4: 5 becomes
			// 8, 8 stays 8, and 0 stays 0.
			return (size + 3) & ~3;
		}

		public static int GetCharSize(CharSet charSet)
		{
			return charSet == CharSet.Unicode ? 2 : 1;
		}

		public static string ToSZString(string value)
		{
			// StringToPtr writes no terminator of its own, so this appended NUL is what
			// PtrToString later stops at.
			return value + "\0";
		}

		public static int SizeOf(string value, CharSet charSet)
		{
			// Counts only the characters given, so the terminator is included only when the string
			// came from ToSZString.
			return GetEncoding(charSet).GetByteCount(value);
		}

		public static int StringToPtr(CharSet charSet, string value, IntPtr ptr)
		{
			byte[] bytes = GetEncoding(charSet).GetBytes(value);
			// There is no bounds check, so the buffer at ptr must hold at least SizeOf(value,
			// charSet) bytes.
			Marshal.Copy(bytes, 0, ptr, bytes.Length);
			return bytes.Length;
		}

		/// <summary>
		/// Reads a NUL-terminated string; returns the bytes consumed including the terminator.
		/// </summary>
		public static int PtrToString(IntPtr ptr, CharSet charSet, ref string value)
		{
			int charSize = GetCharSize(charSet);
			int length = 0;
			// Scans in character-sized steps until it finds a zero unit. For example, Unicode "AB"
			// followed by NUL gives length 4 and returns 6.
			while ((charSize == 2 ? Marshal.ReadInt16(ptr, length) : Marshal.ReadByte(ptr, length)) != 0)
			{
				length += charSize;
			}
			byte[] bytes = new byte[length];
			Marshal.Copy(ptr, bytes, 0, length);
			value = GetEncoding(charSet).GetString(bytes);
			return length + charSize;
		}

		public static int StructureToPtr(object structure, IntPtr ptr)
		{
			Marshal.StructureToPtr(structure, ptr, false);
			return Marshal.SizeOf(structure);
		}

		public static int PtrToStructure(IntPtr ptr, object structure)
		{
			// This overload fills the given object in place, so structure must be a class
			// instance.
			Marshal.PtrToStructure(ptr, structure);
			return Marshal.SizeOf(structure);
		}

		public static int ArrayToPtr(byte[] array, int length, IntPtr ptr)
		{
			// A length of 0 copies nothing and returns 0.
			if (length > 0)
			{
				Marshal.Copy(array, 0, ptr, length);
			}
			return length;
		}

		public static int PtrToArray(IntPtr ptr, ref byte[] array, int length)
		{
			array = new byte[length];
			Marshal.Copy(ptr, array, 0, length);
			return length;
		}

		public static int PtrToUInt32(IntPtr ptr, out uint value)
		{
			// The cast keeps the bits, so a stored -1 reads as 4294967295.
			value = (uint)Marshal.ReadInt32(ptr);
			return 4;
		}

		public static int PtrToInt32(IntPtr ptr, out int value)
		{
			value = Marshal.ReadInt32(ptr);
			return 4;
		}

		public static int PtrToGuid(IntPtr ptr, out Guid value)
		{
			byte[] bytes = new byte[16];
			Marshal.Copy(ptr, bytes, 0, 16);
			value = new Guid(bytes);
			return 16;
		}
	}
}
