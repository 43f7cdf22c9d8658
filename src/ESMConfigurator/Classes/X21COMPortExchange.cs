/*
 * Drives a device over a serial port with binary frames that start with a 2-byte length, which
 * counts the header, and a 2-byte type, packed with no padding in the machine's byte order. The
 * port's DataReceived handler appends incoming bytes to a locked buffer and restarts a stopwatch,
 * so other threads can drain that buffer or ask how long the line has been quiet. The public
 * operations go through Exchange and treat a null result as no reply, usually retrying a fixed
 * number of times. These cover the version query, fragment-by-fragment settings download, update
 * start and commit, restart, diagnostic mode and GSM update polling. Connect must succeed first,
 * because writing to a closed SerialPort throws.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Linq;

using System.Management;

using System.Windows.Forms;

namespace ESMConfigurator
{
	public partial class X21COMPortExchange
	{
		#region enums

		/// <summary>
		/// Values go into the 16-bit type field of a frame header; GetSettings, for one, accepts
		/// only replies whose type is MSG_TYPE_DATA_FRAGMENT (192).
		/// </summary>
		public enum MessageType
		{
			MSG_TYPE_NULL = 0, // не используется

			//Universal commands
			MSG_TYPE_REQUEST_DEVICE_ID = 10, // запрос ID устройства
			MSG_TYPE_DEVICE_ID = 11, // ID устройства, общий для всех устройств
			MSG_TYPE_REQUEST_VERSION = 14, // запрос версии прошивки
			MSG_TYPE_RESTART = 15, // рестарт устройства

			MSG_TYPE_TEXT = 150, // текстовое сообщение, которое должно быть выведено на экран. Оно заканчивается нулем

			//Firmware update commands
			MSG_TYPE_COMMIT_UPDATE = 190,
			MSG_TYPE_COMMIT_UPDATE_ACK = 191,
			MSG_TYPE_DATA_FRAGMENT = 192,
			MSG_TYPE_DATA_FRAGMENT_ACK = 193,
			MSG_TYPE_BEGIN_UPDATE_ACK = 194,
			MSG_TYPE_BEGIN_FIRMWARE_UPDATE = 195,
			MSG_TYPE_BEGIN_WAVE_UPDATE = 196,
			MSG_TYPE_BEGIN_SETTINGS_UPDATE = 197,
			MSG_TYPE_REQUEST_SETTINGS = 200,
			MSG_TYPE_SETTINGS = 201,

			//GSM commands
			MSG_TYPE_DIAGNOSTIC_MODE = 100,
			MSG_TYPE_GSM_START_UPDATE = 101,
			MSG_TYPE_GSM_GET_UPDATE_STATUS = 102,
			MSG_TYPE_GSM_SEND_UPDATE_DATA = 103,
			MSG_TYPE_GSM_UPDATE_ACK = 104,
		}

		#endregion

		#region structures

		#pragma warning disable 0169

		/// <summary>
		/// Pack = 1 keeps the marshalled size at exactly 4 bytes, matching messageHeaderLength;
		/// GSMConfirmUpdateData marshals it into a 4-byte array to build a bare request.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		struct MessageHeader
		{
			[MarshalAs(UnmanagedType.U2)]
			public UInt16 length; // длина сообщения, включая заголовок
			[MarshalAs(UnmanagedType.U2)]
			public UInt16 type; // тип сообщения
		}

		/// <summary>
		/// Marshals to 8 bytes, matching fragmentHeaderLength; GetSettings requires position to
		/// equal the number of payload bytes already collected.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		struct FragmentHeader
		{
			[MarshalAs(UnmanagedType.U2)]
			public UInt16 length; // длина сообщения, включая заголовок
			[MarshalAs(UnmanagedType.U2)]
			public UInt16 type; // тип сообщения
			[MarshalAs(UnmanagedType.U4)]
			public UInt32 position; // позиция без учета заголовка
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct PackedUInt32
		{
			[MarshalAs(UnmanagedType.U4)]
			public UInt32 position;
		}

		/// <summary>
		/// Marshals to 6 bytes; BeginUpdate places it at the start of an 8-byte block whose last 2
		/// bytes receive the CRC.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct UpdateHeader
		{
			[MarshalAs(UnmanagedType.U4)]
			public UInt32 dataLength;
			[MarshalAs(UnmanagedType.U2)]
			public UInt16 messageType;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct UIntPair
		{
			[MarshalAs(UnmanagedType.U4)]
			public UInt32 first;
			[MarshalAs(UnmanagedType.U4)]
			public UInt32 second;
		}

		#pragma warning restore 0169

		#endregion

		#region public fields

		public const uint waveDataMaxLength = 1664 * 1024; // 1664k=1703936
		public const uint settingsDataMaxLength = 65536;

		public string name;

		#endregion

		#region private fields

		SerialPort comPort;

		/// <summary>
		/// Restarted under the unprocessedData lock for every received chunk, and not running until
		/// the first one, so TimeFromLastReceivedData returns 0 before any byte arrives.
		/// </summary>
		Stopwatch timeFromReceive; // время с момента последнего получения данных
		/// <summary>
		/// The list is also the lock object shared by OnDataReceived, which SerialPort raises on a
		/// worker thread, and by GetUnprocessedData and ClearUnprocessedData.
		/// </summary>
		List<Byte> unprocessedData; // принятные из порта и пока не разобранные байты

		const int messageHeaderLength = 4; // header.length + header.type
		const int fragmentHeaderLength = 8; // fragmentHeader.length + fragmentHeader.type + fragmentHeader.position

		/// <summary>
		/// GetSettings and SendData call it with a fraction between 0 and 1; when it is null, no
		/// progress is reported.
		/// </summary>
		public SendDataProgress SendDataProgressCallback;

		double sendFragmentTimeout;
		UInt16 fragmentDataLength;

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public X21COMPortExchange()
		{
			// The handler is attached before the port opens, so bytes arriving right after Connect
			// already land in unprocessedData.
			comPort = new SerialPort();
			comPort.DataReceived += OnDataReceived;
			timeFromReceive = new Stopwatch();
			unprocessedData = new List<Byte>();
		}

		/// <summary>
		/// Discarding both buffers right after opening keeps leftover traffic from being read as a
		/// reply; any exception from Open or the discards yields false instead of propagating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Connect(string comPortName)
		{
			comPort.PortName = comPortName;
			try
			{
				comPort.Open();
				comPort.DiscardInBuffer();
				comPort.DiscardOutBuffer();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsConnected()
		{
			return comPort.IsOpen;
		}
		/// <summary>
		/// The SerialPort discard calls throw InvalidOperationException on a closed port, so this
		/// needs a port that is still open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Disconnect()
		{
			comPort.DiscardInBuffer();
			comPort.DiscardOutBuffer();
			comPort.Close();
		}

		/// <summary>
		/// BytesToRead is only a snapshot and Read may return fewer bytes, so the array is trimmed
		/// to the count actually read; the append and the stopwatch restart share one lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			int pendingBytesCount = comPort.BytesToRead;

			var receiveData = new byte[pendingBytesCount];
			Array.Resize(ref receiveData, comPort.Read(receiveData, 0, pendingBytesCount));
			lock (unprocessedData)
			{
				unprocessedData.AddRange(receiveData);

				timeFromReceive.Restart();
			}
		}

		/// <summary>
		/// Writes the bytes exactly as given, with no header added, so the caller supplies any
		/// framing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendRawData(byte[] data)
		{
			comPort.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Copies and empties the buffer in one locked step, so bytes arriving meanwhile go to the
		/// next call's result instead of being dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetUnprocessedData()
		{
			lock (unprocessedData)
			{
				var result = unprocessedData.ToArray();
				unprocessedData.Clear();
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ClearUnprocessedData()
		{
			lock (unprocessedData)
			{
				unprocessedData.Clear();
			}
		}

		/// <summary>
		/// Converts milliseconds to seconds, e.g. 1500 ms gives 1.5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double TimeFromLastReceivedData()
		{
			return (double)(timeFromReceive.ElapsedMilliseconds) / 1000;
		}

		/// <summary>
		/// Makes up to 5 version requests, each with a timeout of 1. The text is read from just
		/// after the 4-byte header up to, but not including, the reply's last byte, so an 8-byte
		/// reply yields 3 ASCII characters. The method returns null when no try gets a reply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFWVersion()
		{
			var retryCount = 5;
			for (var i = 0; i < retryCount; ++i)
			{
				var response = Exchange(MessageType.MSG_TYPE_REQUEST_VERSION, null, 0, 1);
				if (response != null)
				{
					return Encoding.ASCII.GetString(response, messageHeaderLength, response.Length - messageHeaderLength - 1);
				}
			}

			return null;
		}

		/// <summary>
		/// Requests the settings, then collects them as a chain of MSG_TYPE_DATA_FRAGMENT replies,
		/// answering each with MSG_TYPE_DATA_FRAGMENT_ACK to get the next. A fragment counts only
		/// if its type matches, its length field equals the reply length and its position equals
		/// the bytes gathered so far; after a 108-byte first fragment (100 payload bytes at
		/// position 0), the next must have position 100. A mismatch, an overrun or a missing reply
		/// starts the whole request again, up to 3 times, after which both outputs are null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetSettings(out string settingsStr, out byte[] settingsDatabase)
		{
			const int exchangeTimeout = 2;
			const int sendRequestRetryCount = 3;

			settingsStr = null;
			settingsDatabase = null;

			for (var sendRequestIndex = 0; sendRequestIndex < sendRequestRetryCount; ++sendRequestIndex)
			{
				// Drops bytes still waiting in the driver's receive buffer before each attempt, so
				// a failed attempt's traffic is not mixed into the new one.
				comPort.DiscardInBuffer();

				var response = Exchange(MessageType.MSG_TYPE_REQUEST_SETTINGS, null, 0, 1);
				var allFragmentsData = new List<Byte>();

				while (response != null && response.Length >= fragmentHeaderLength)
				{
					// Pins the reply so Marshal.PtrToStructure can read its first 8 bytes as a
					// FragmentHeader; the loop condition already guarantees at least 8 bytes.
					var hptrHeader = GCHandle.Alloc(response, GCHandleType.Pinned);
					var fragmentHeader = (FragmentHeader)Marshal.PtrToStructure(hptrHeader.AddrOfPinnedObject(), typeof(FragmentHeader));
					hptrHeader.Free();

					if (fragmentHeader.type != (UInt16)MessageType.MSG_TYPE_DATA_FRAGMENT
						|| fragmentHeader.length != response.Length
						|| fragmentHeader.position != allFragmentsData.Count)
					{
						break;
					}

					int currentFragmentDataLength = fragmentHeader.length - fragmentHeaderLength;
					// Caps the transfer at 65536 bytes; a fragment at position 65500 carrying 100
					// bytes would end at 65600 and is rejected.
					if (fragmentHeader.position + currentFragmentDataLength > settingsDataMaxLength)
					{
						break;
					}

					var currentFragmentData = new byte[currentFragmentDataLength];
					Buffer.BlockCopy(response, fragmentHeaderLength, currentFragmentData, 0, currentFragmentDataLength);
					allFragmentsData.AddRange(currentFragmentData);

					// A fragment with no payload, or whose last byte is zero, ends the transfer;
					// the ASCII text excludes that final byte, and the text is passed to
					// DownloadProvider.ProtoDataGet.
					if (currentFragmentDataLength == 0 || currentFragmentData[currentFragmentDataLength - 1] == 0)
					{
						var allFragmentsDataLength = allFragmentsData.Count;
						settingsStr = Encoding.ASCII.GetString(allFragmentsData.ToArray(), 0, Math.Max(allFragmentsDataLength - 1, 0));
						settingsDatabase = DownloadProvider.ProtoDataGet(settingsStr);
						return true;
					}

					// Progress is measured against the 65536-byte maximum rather than the real
					// size, so 100 received bytes report about 0.0015.
					SendDataProgressCallback?.Invoke((double)allFragmentsData.Count / settingsDataMaxLength);
					response = Exchange(MessageType.MSG_TYPE_DATA_FRAGMENT_ACK, null, 0, exchangeTimeout);
				}
			}
			settingsStr = null;
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginFWUpdate(byte[] data) => BeginUpdate(data, MessageType.MSG_TYPE_BEGIN_FIRMWARE_UPDATE);
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginWaveUpdate(byte[] data) => BeginUpdate(data, MessageType.MSG_TYPE_BEGIN_WAVE_UPDATE);
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginSettingsUpdate(byte[] data) => BeginUpdate(data, MessageType.MSG_TYPE_BEGIN_SETTINGS_UPDATE);

		/// <summary>
		/// Builds one frame and writes it in a single call without waiting for a reply. Bytes 0–3
		/// hold the data length and bytes 4–5 the message type. Bytes 6–7 hold the CRC, and the
		/// data follows from byte 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BeginUpdate(byte[] data, MessageType messageType)
		{
			var updatingDataLength = (UInt32)(data.Length);

			const Int32 headerSize = 8; // 4 max possible data length + 2 messageType + 2 crc
			var header = new Byte[headerSize];
			var hptrHeader = GCHandle.Alloc(header, GCHandleType.Pinned);

			var headerObject = new UpdateHeader();
			headerObject.dataLength = updatingDataLength;
			headerObject.messageType = (UInt16)messageType;

			Marshal.StructureToPtr(headerObject, hptrHeader.AddrOfPinnedObject(), false);
			hptrHeader.Free();

			var frame = new byte[data.Length + headerSize];

			header.CopyTo(frame, 0);
			data.CopyTo(frame, headerSize);

			var hptrFrame = GCHandle.Alloc(frame, GCHandleType.Pinned);

			// The CRC covers bytes 0 to frame.Length - 3 while bytes 6–7 are still zero, and only
			// its low 16 bits are stored at offset 6; 10 data bytes give an 18-byte frame and a
			// CRC over bytes 0–15.
			var crc = X21Tools.CRC32(frame, 0, data.Length + headerSize - 2);
			Marshal.WriteInt16(hptrFrame.AddrOfPinnedObject() + headerSize - 2, (Int16)crc);

			hptrFrame.Free();

			comPort.Write(frame, 0, frame.Length);
		}

		/// <summary>
		/// Adds a fixed half unit plus 10% to the expected transfer time, e.g. 2.0 gives 0.5 + 2.2
		/// = 2.7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSendFragmentTimeout(double transferTime)
		{
			sendFragmentTimeout = 0.5 + transferTime * 1.1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetFragmentDataLengthByDataTypeDefault()
		{
			fragmentDataLength = 100;
		}

		/// <summary>
		/// Runs up to 3 Exchanges of type MSG_TYPE_BEGIN_UPDATE_ACK, each with a timeout of 10, and
		/// reports progress 0, 1/3 and 2/3 before them; the first non-null reply returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SendData(byte[] data)
		{
			const int tryCount = 3;
			for (var i = 0; i < tryCount; ++i)
			{
				SendDataProgressCallback?.Invoke((double)i / tryCount);
				var response = Exchange(MessageType.MSG_TYPE_BEGIN_UPDATE_ACK, null, 0, 10);
				if (response != null)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Passes the data to Exchange as MSG_TYPE_COMMIT_UPDATE with a 0.01 timeout and the extra
		/// flag set. It then sleeps 100 ms at most twice (i goes 0, 1, 2) while the port stays
		/// open, about 200 ms in all.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CommitUpdate(byte[] data)
		{
			var i = 0;
			Exchange(MessageType.MSG_TYPE_COMMIT_UPDATE, data, 0, 0.01, true);

			while (comPort.IsOpen && i++ < 2)
			{
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// After a reply to MSG_TYPE_RESTART, within 3 tries, the method watches the line in
		/// 5-second windows that each start with a cleared buffer. Any byte received in a window
		/// calls EnableHCI, switches to diagnostic mode and returns true. An empty window calls
		/// SendData(null, false) and opens another until timeout seconds have passed since the
		/// restart reply. The method returns false when there is no restart reply or when time runs
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Reboot(Int32 timeout)
		{
			const int tryCount = 3;
			for (var i = 0; i < tryCount; ++i)
			{
				var response = Exchange(MessageType.MSG_TYPE_RESTART, null, 0, 1);
				if (response == null)
				{
					continue;
				}

				const double waitTime = 5;

				var timer = new Stopwatch();
				timer.Start();

				do
				{
					ClearUnprocessedData();
					var passTimer = Stopwatch.StartNew();
					// An empty buffer makes the loop sleep the whole 5 s at once, while a
					// non-empty one spins until 5 s pass, so each window lasts about 5 s either
					// way.
					while ((double)passTimer.ElapsedMilliseconds / 1000 < waitTime)
					{
						if (unprocessedData.Count == 0)
						{
							Thread.Sleep((int)(waitTime * 1000));
						}
					}

					if (unprocessedData.Count != 0)
					{
						EnableHCI();
						Exchange(MessageType.MSG_TYPE_DIAGNOSTIC_MODE, null, 0, 0);
						return true;
					}

					SendData(null, false);
				} while ((double)timer.ElapsedMilliseconds / 1000 < timeout);

				return false;
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoToDiagnosticMode()
		{
			Exchange(MessageType.MSG_TYPE_DIAGNOSTIC_MODE, null, 0, 0);
		}

		/// <summary>
		/// Sends with a request header length of 7 and a timeout of 120. Success needs a reply with
		/// at least one byte after the 4-byte header, and that byte must be non-zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GSMStartUpdate(byte[] data)
		{
			var response = Exchange(MessageType.MSG_TYPE_GSM_START_UPDATE, data, 7, 120);
			return response != null && response.Length > messageHeaderLength && response[messageHeaderLength] != 0;
		}

		/// <summary>
		/// The timeout is the time to send packetLength bytes at 10 bits per byte and 9600 bit/s,
		/// plus 1; 960 bytes give 2.0. With no reply, the method waits 15 s before returning false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GSMSendUpdateData(byte[] data, UInt16 packetLength)
		{
			comPort.DiscardInBuffer();
			var response = Exchange(MessageType.MSG_TYPE_GSM_SEND_UPDATE_DATA, data, 2, packetLength * 10.0 / 9600.0 + 1.0);
			if (response == null)
			{
				Thread.Sleep(15000);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Polls the update status by writing a bare 4-byte MSG_TYPE_GSM_GET_UPDATE_STATUS header
		/// straight to the port, then awaits MSG_TYPE_GSM_UPDATE_ACK with a timeout of 30. A
		/// non-zero last reply byte writes a bare MSG_TYPE_GSM_SEND_UPDATE_DATA header and returns
		/// true. A zero byte waits 15 s, resets the failure count and polls again. The ninth
		/// missing reply in a row, when repeatCount is 8 at the &gt; 7 test, returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GSMConfirmUpdateData()
		{
			int repeatCount = 0;
			while (true)
			{
				ClearUnprocessedData();
				comPort.DiscardInBuffer();

				// The pinned array serves only as the target of Marshal.StructureToPtr and is read
				// back through Target, giving the header's 4 bytes in marshalled order.
				var hptrHeader = GCHandle.Alloc(new byte[messageHeaderLength], GCHandleType.Pinned);

				var header = new MessageHeader();
				header.length = messageHeaderLength;
				header.type = (UInt16)MessageType.MSG_TYPE_GSM_GET_UPDATE_STATUS;

				Marshal.StructureToPtr(header, hptrHeader.AddrOfPinnedObject(), false);
				var data = (Byte[])hptrHeader.Target;
				hptrHeader.Free();

				comPort.Write(data, 0, data.Length);

				var response = Exchange(MessageType.MSG_TYPE_GSM_UPDATE_ACK, null, 1, 30);
				if (response == null)
				{
					if (repeatCount++ > 7)
					{
						return false;
					}
					continue;
				}

				if (response[response.Length - 1] != 0)
				{
					var hptrConfirmHeader = GCHandle.Alloc(new byte[messageHeaderLength], GCHandleType.Pinned);

					var confirmHeader = new MessageHeader();
					confirmHeader.length = messageHeaderLength;
					confirmHeader.type = (UInt16)MessageType.MSG_TYPE_GSM_SEND_UPDATE_DATA;

					Marshal.StructureToPtr(confirmHeader, hptrConfirmHeader.AddrOfPinnedObject(), false);
					var confirmData = (Byte[])hptrConfirmHeader.Target;
					hptrConfirmHeader.Free();

					comPort.Write(confirmData, 0, confirmData.Length);
					return true;
				}

				Thread.Sleep(15000);
				repeatCount = 0;
			}
		}

		/// <summary>
		/// Passes false as the final flag; CommitUpdate is the caller here that sets it to true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] Exchange(MessageType messageType, Byte[] request, Int32 requestHeaderLength, double timeout)
		{
			return Exchange(messageType, request, requestHeaderLength, timeout, false);
		}
	}
}
