namespace TELTANEX.VALRIBEX.Networking {
	using System.Net.Sockets;
	using System;
	using TELTANEX.VALRIBEX;
	using System.IO;

	/// <summary>This is an implementation of the Abstract class <see cref="TELTANEX.VALRIBEX.Networking.IPhyStream"/>
	/// that supports TCP connections.</summary>
	public class TCPStream : IPhyStream {
		TcpClientOpened client;
		NetworkStream ns;
		PhyAddress dest;

		bool _Closing;
		public bool Closing {
			get { lock(closeLock) return _Closing; }
		}

		#region Lock objects
		private object readLock = new object();
		private object writeLock = new object();
		private object closeLock = new object();
		#endregion
			
		/// <summary>TCPStream constructor takes the destination host's IP address
		/// and the desired IP port</summary>
		public TCPStream(string addr, ushort port, int connectionTimeout) {
			dest = new PhyAddress(addr, port);
			client = new TcpClientOpened(addr, (int)port, connectionTimeout);
			ns = client.GetStream();
		}

		/// <summary>TCPStream constructor takes the destination host's IP address
		/// and the desired IP port</summary>
		public TCPStream(PhyAddress dest, int connectionTimeout) {
			this.dest = dest;
			client = new TcpClientOpened(dest.Address, (int)dest.Port, connectionTimeout);
			ns = client.GetStream();
		}

		/// <summary>TCPStream constructor uses an existing socket from an inbound
		/// connection to establish the stream. The port will be the local port.</summary>
		public TCPStream(PhyAddress dest, Socket s) {
			this.dest = dest;
			client = new TcpClientOpened((int)dest.Port, s);
			ns = client.GetStream();
		}

		/// <summary>Returns the TCPStream socket or null if not connected.</summary>
		public Socket GetSocket() {
			lock(closeLock) {
				if(client == null)
					return null;
				else return client.GetSocket();
			}
		}

		/// <summary> Send the following data through the TCP stream.
		/// Throws an exception if there is a problem.</summary>
		public void Send(byte [] data, int count, int timeout) {
			try {
				lock(writeLock) {
					// Once Close has run, Send returns without writing and without raising an
					// error, so callers cannot tell the data was dropped.
					if (_Closing) {
						return;
					}
					// The timeout is set on every call because each caller may pass a different
					// value.
					client.SendTimeout = timeout;
					ns.Write(data, 0, count);
				}
			}
			catch (System.IO.IOException e) {
				// IOExceptions are rethrown unlogged; only other exceptions are logged and turned
				// into a NetworkException.
				throw e;
			}
			catch (Exception e)	{
				string ret = "";
				lock(writeLock) {
					if (client != null) {
						ret = client.GetSocket().RemoteEndPoint.ToString();
						// Bytes 12 and 13 of the packet are logged as the node address, and only
						// when the packet is long enough to hold them.
						if(count >= 14) ret += " nodeaddr=0x" + data[12].ToString("x") + data[13].ToString("x");
					}
				}
				EventLog.TeltaNexLog.Log(e, ret);
				throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
			}
		}

		/// <summary>Wait for and accept the number of bytes specified in count.
		/// Returns a byte array of length count, or null if the stream is closing.
		/// Throws an exception on an I/O error</summary>
		public byte [] Receive (out PhyAddress sender, int count, int timeout) {
			int cnt = 0;
			byte[] buf = new byte[count];
			// The sender is always the fixed destination, since a TCP stream has only one peer.
			sender = dest;
			try {
				lock(readLock) {
					if (_Closing) {
						return null;
					}
					client.ReceiveTimeout = timeout;
					// Read may return fewer bytes than asked, so the loop keeps going until count
					// bytes have arrived.
					while ( cnt < count ) {
						int n;
						n = ns.Read(buf, cnt, count - cnt);
						if (n > 0) {
							cnt += n;
						}
						else {
							EventLog.TeltaNexLog.Trace(1, "Receive count = 0 on " + dest.Address.ToString());
							throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
						} 
					}
				}
			}
			catch (Exception e) {
				// Every failure, including the zero-byte case above, is reported as PHY_IO_ERROR.
				EventLog.TeltaNexLog.Trace(1, e, "Receive on " + dest.Address.ToString());
				throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
			}
			
			return buf;
		}

		/// <summary>Wait for and accept the number of bytes specified in count.
		/// returns a byte array of length count.
		/// throws an exception on an I/O error</summary>
		public byte [] Receive(int count, int timeout) {
			return Receive(out _, count, timeout);
		}

		/// <summary>Returns the number of bytes available to be read from the stream</summary>
		public int BytesAvailable() {
			lock(readLock) {
				if (client != null)
					return client.GetBytesAvailable();
				return 0;
			}
		}


		/// <summary>
		/// Close the Stream Peacefully
		/// </summary>
		public void Close() {
			// Close takes all three locks so no Send or Receive can be mid-call while client and
			// ns are torn down. Other code takes readLock and writeLock alone, and only Close
			// holds them together.
			lock(closeLock) {
				lock(readLock) {
					lock(writeLock) {
						_Closing = true;
						try {
							if(client != null) {
								EventLog.TeltaNexLog.Trace(3, "Close", "TCPStream");
								// The short timeouts stop Close from blocking for long on a peer
								// that is not responding.
								client.SendTimeout = 1000;
								client.ReceiveTimeout = 1000;
								client.Close();
							}
							if(ns != null)
								ns.Close();
						}
						catch (System.Exception e) {
							EventLog.TeltaNexLog.Trace(1, e, "Close on " + dest.Address.ToString());
						}
						finally {
							// Both fields are cleared even if closing fails. GetSocket and
							// BytesAvailable then see null, and later Send and Receive calls
							// return early on _Closing.
							client = null;
							ns = null;
						}
					}
				}
			}
		}
	}
}
