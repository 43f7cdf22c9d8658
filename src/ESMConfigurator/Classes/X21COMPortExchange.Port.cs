/*
 * Handles the serial exchange with the X21. The constructor applies one timeout to reads and
 * writes, takes the port name from the X21Port app setting and connects. Under Mono it then starts
 * a 10 ms poll, because the port is read from a timer there. Received bytes collect in
 * unprocessedData, which is shared under its own lock. Exchange writes one framed request and,
 * when an answer is wanted, takes one whole message off the front of that list. ReadData instead
 * takes everything once the line goes quiet, and DownloadProvider turns settings text into the
 * bytes that are sent.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace ESMConfigurator
{
	public partial class X21COMPortExchange
	{
		public delegate void SendDataProgress(double progress);

		Timer monoPortReader; // Mono never raises DataReceived: the port is read from here

		[MethodImpl(MethodImplOptions.NoInlining)]
		public X21COMPortExchange(int timeout) : this()
		{
			// The same value bounds each single read and each single write; the tests pass 1000.
			comPort.ReadTimeout = timeout;
			comPort.WriteTimeout = timeout;
			name = ConfigurationManager.AppSettings["X21Port"];

			// Connect runs first, so the poll starts only when connecting succeeds and the
			// Mono.Runtime type can be loaded.
			if (Connect(name) && Type.GetType("Mono.Runtime") != null)
			{
				// A due time of 0 polls at once, then every 10 ms on pool threads.
				monoPortReader = new Timer(ReadPortOnMono, null, 0, 10);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ReadPortOnMono(object state)
		{
			// Ticks that overlap run one at a time, and no poll can append while Exchange or
			// EnableHCI works on the list.
			lock (unprocessedData)
			{
				try
				{
					// Once the port is closed the timer stops itself; a late tick that gets here
					// again just disposes it again.
					if (!comPort.IsOpen)
					{
						monoPortReader.Dispose();
					}
					else if (comPort.BytesToRead > 0)
					{
						// Calls the receive handler with the port as sender and no event data,
						// only when bytes are waiting.
						OnDataReceived(comPort, null);
					}
				}
				catch (Exception)
				{
					// the port was closed while it was read
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] Exchange(MessageType messageType, Byte[] request, Int32 requestHeaderLength, double timeout, bool noResponse)
		{
			var header = new MessageHeader();
			// With a 4-byte header and a 17-byte request, length is 21. A total above 65535 wraps
			// in the cast, which leaves the frame too short for the copy below.
			header.length = (UInt16)(messageHeaderLength + (request == null ? 0 : request.Length));
			header.type = (UInt16)messageType;

			var frame = new Byte[header.length];
			Utils.StructToData(header).CopyTo(frame, 0);
			// A null request sends the header alone.
			request?.CopyTo(frame, messageHeaderLength);
			comPort.Write(frame, 0, frame.Length);

			if (noResponse)
			{
				// Any answer stays in unprocessedData for a later read.
				return null;
			}

			var timer = Stopwatch.StartNew();
			// The do-while checks at least once, even with a timeout of 0; the timeout is in
			// seconds.
			do
			{
				lock (unprocessedData)
				{
					if (unprocessedData.Count >= messageHeaderLength)
					{
						// The first two bytes give the length, low byte first: 15 00 gives 21. A
						// smaller value is raised to the header size, so the header is still
						// consumed.
						var length = Math.Max(unprocessedData[0] | unprocessedData[1] << 8, messageHeaderLength);
						if (unprocessedData.Count >= length)
						{
							var response = unprocessedData.GetRange(0, length).ToArray();
							unprocessedData.RemoveRange(0, length);
							// The message leaves the buffer even when null is returned. For
							// example, a 21-byte answer has 17 payload bytes, fewer than the 100
							// asked for, so the result is null.
							return length - messageHeaderLength < requestHeaderLength ? null : response;
						}
					}
				}
				// Sleeping outside the lock lets received bytes be appended.
				Thread.Sleep(1);
			} while (timer.ElapsedMilliseconds < timeout * 1000);

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDataAvailable()
		{
			return unprocessedData.Count > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] ReadData(int seconds)
		{
			var timer = Stopwatch.StartNew();
			while (timer.ElapsedMilliseconds < seconds * 1000)
			{
				// the answer is whole once the line has been quiet for a moment
				if (IsDataAvailable() && TimeFromLastReceivedData() > 0.05)
				{
					// The whole buffer is returned at once, whether it holds one message or
					// several.
					return GetUnprocessedData();
				}
				Thread.Sleep(5);
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnableHCI()
		{
			// Both the port's own input and the list are emptied under the lock, so no bytes can
			// slip in between and the next answer starts at a message boundary.
			lock (unprocessedData)
			{
				comPort.DiscardInBuffer();
				ClearUnprocessedData();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SendData(byte[] data, bool waitAck)
		{
			if (data != null)
			{
				SendRawData(data);
			}

			// With waitAck the result comes from the one-argument SendData overload; without it,
			// the result is always true.
			return waitAck ? SendData(data) : true;
		}
	}

	public static class DownloadProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ProtoDataGet(string settings)
		{
			// "A=1" becomes 41 3D 31 00. A character outside ASCII is encoded as '?'.
			return Encoding.ASCII.GetBytes(settings + "\0");
		}
	}
}
