using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ESMConfigurator
{
	public static class Utils
	{
		/// <summary>
		/// Convert a data representation in byte array to structure from C++ code
		/// </summary>
		/// <typeparam name="T">Structure type</typeparam>
		/// <param name="data">Byte array with data</param>
		/// <param name="offset">The starting position in data</param>
		/// <returns>Filled structure</returns>
		public static T DataToStruct<T>(byte[] data, int offset)
		{
			object result; // Structure will be assigned to a temporary field and then returns result
			int structSize = Marshal.SizeOf(typeof(T));
			byte[] structData = new byte[structSize];
			// Throws if data holds fewer bytes than offset plus the marshalled size of T.
			Array.Copy(data, offset, structData, 0, structSize);
			IntPtr ptr = IntPtr.Zero;

			try
			{
				// Allocate memory under structure
				ptr = Marshal.AllocHGlobal(structSize);
				// Copy data to allocated memory
				Marshal.Copy(structData, 0, ptr, structSize);
				result = Marshal.PtrToStructure(ptr, typeof(T));
			}
			finally
			{
				// Free memory
				if (ptr != IntPtr.Zero)
					Marshal.FreeHGlobal(ptr);
			}

			return (T)result;
		}

		/// <summary>
		/// Convert structure from C synchronized with C++ code to byte array
		/// </summary>
		/// <typeparam name="T">Structure type</typeparam>
		/// <param name="str">Structure</param>
		/// <returns></returns>
		public static byte[] StructToData<T>(T str)
		{
			int structSize = Marshal.SizeOf(typeof(T));
			byte[] result = new byte[structSize];
			IntPtr ptr = IntPtr.Zero;

			try
			{
				// Allocate memory under structure
				ptr = Marshal.AllocHGlobal(structSize);
				// Copy structure to allocated memory
				Marshal.StructureToPtr(str, ptr, true);
				// Copy data in allocated memory to array
				Marshal.Copy(ptr, result, 0, structSize);
			}
			finally
			{
				// Free memory
				if (ptr != IntPtr.Zero)
					Marshal.FreeHGlobal(ptr);
			}
			return result;
		}

		/// <summary>
		/// Returns size of structure
		/// </summary>
		/// <typeparam name="T">Structure type</typeparam>
		/// <returns>Size of structure</returns>
		public static int GetStructSize<T>()
		{
			return Marshal.SizeOf(typeof(T));
		}

		/// <summary>
		/// Convert byte array to HEX string
		/// </summary>
		/// <param name="ba">Byte array</param>
		/// <returns>String, representation byte array</returns>
		public static string ByteArrayToString(byte[] ba)
		{
			if (ba == null)
				return String.Empty;

			// Gives two uppercase hex digits per byte, so {0x0A, 0xFF} becomes "0AFF".
			StringBuilder hex = new StringBuilder(ba.Length * 2);
			foreach (byte b in ba)
				hex.AppendFormat("{0:X2}", b);
			return hex.ToString();
		}

		/// <summary>
		/// Convert HEX string to byte array
		/// </summary>
		/// <param name="hex">String holding hex numbers</param>
		/// <returns>Byte array</returns>
		public static byte[] StringToByteArray(string hex)
		{
			// Checking for even length first keeps hex[i + 1] inside the string, because i is
			// always even at the digit check.
			if ((hex.Length % 2) != 0)
				throw new ArgumentException(String.Format("Incorrect string length: {0}", hex.Length));

			byte[] arr = new byte[hex.Length >> 1];

			for (int i = 0; i < hex.Length; ++i)
			{
				// An invalid digit shows a modal message box before throwing, so this call blocks
				// on the UI.
				if (!Uri.IsHexDigit(hex[i]) || !Uri.IsHexDigit(hex[i + 1]))
				{
					string errStr = String.Format("{0}: не корректно задан ключ для устройства ({1})", DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss"), hex);
					MessageBox.Show(errStr, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw new ArgumentException(errStr);
				}
				else
				{
					// i is advanced inside the expression, so each pass consumes two characters:
					// "1F" gives 0x1F.
					arr[i >> 1] = (byte)((Uri.FromHex(hex[i]) << 4) + (Uri.FromHex(hex[++i])));
				}
			}

			return arr;
		}

		/// <summary>
		/// Convert 2 byte array element of buffer to UINT16
		/// </summary>
		/// <param name="data">Input buffer</param>
		/// <param name="offset">The starting position in buffer</param>
		/// <returns>Converted value</returns>
		public static ushort GetUInt16LE(byte[] data, uint offset)
		{
			// The byte at offset is the high byte: {0x12, 0x34} gives 0x1234.
			return (ushort)(data[offset] << 8 | data[offset + 1]);
		}

		/// <summary>
		/// Convert 4 byte array element of buffer to UINT32
		/// </summary>
		/// <param name="data">Input buffer</param>
		/// <param name="offset">The starting position in buffer</param>
		/// <returns>Converted value</returns>
		public static uint GetUInt32LE(byte[] data, uint offset)
		{
			// The byte at offset is the most significant: {0x12, 0x34, 0x56, 0x78} gives
			// 0x12345678. A first byte of 0x80 or more makes the int negative, but the cast to
			// uint keeps the bits.
			return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
		}
	}
}
