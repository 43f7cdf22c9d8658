/*
 * Computes the table-driven CRC32 whose low 16 bits BeginUpdate stores in update frames.
 */
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;

using System.Management;

using System.Windows.Forms;

namespace ESMConfigurator
{
	public static class X21Tools
	{
		/// <summary>
		/// Builds the 256-entry table for a right-shifting CRC. Entry i is the register after eight
		/// shifts driven by the bits of i, with the polynomial XORed in whenever the low bit of
		/// value XOR c is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static UInt32[] InitCRC32TempTable()
		{
			const UInt32 polynomial = 0x4C11DB7;
			const int tableSize = 256;

			var table = new UInt32[tableSize];
			for (UInt32 i = 0; i < tableSize; i++)
			{
				UInt32 value = 0;
				UInt32 c = i;
				for (UInt32 j = 0; j < 8; j++)
				{
					if (0 != ((value ^ c) & 0x1))
					{
						value = ((value >> 1) ^ polynomial);
					}
					else
					{
						value >>= 1;
					}
					c >>= 1;
				}
				table[i] = value;
			}

			return table;
		}

		/// <summary>
		/// Builds a fresh table on every call. The register starts at 0xFFFFFFFF and is returned
		/// without a final XOR, so a zero length returns 0xFFFFFFFF.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UInt32 CRC32(Byte[] data, Int32 offset, Int32 length)
		{
			var tempTable = InitCRC32TempTable();
			const UInt32 initialValue = 0xFFFFFFFF;

			var crc = initialValue;
			for (var i = offset; i < offset + length; i++)
			{
				crc = tempTable[(crc ^ data[i]) & 0xff] ^ (crc >> 8);
			}

			return crc;
		}
	}
}
