using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IxdaFen
{
	// The UDP socket of one module conversation. It receives in the background from Bind until Close,
	// and raises its events through the SynchronizationContext it was made on, where there is one.
	public class clsSckUDP
	{
		public delegate void DataArrivalEventHandler(int len, byte[] dat, IPEndPoint remoteEP, int index);
		public delegate void SocketErrorEventHandler(Exception err, int index);

		public event DataArrivalEventHandler DataArrival;
		public event SocketErrorEventHandler SocketError;

		public int Index;
		public bool isBroadcast;
		public IPEndPoint RemoteEP;

		private Socket sck;
		private readonly SynchronizationContext ctx = SynchronizationContext.Current;

		public bool isBound
		{
			get
			{
				return sck != null;
			}
		}

		// Port 0 takes any free port; a bound socket stays as it is. Broadcast is allowed as isBroadcast says.
		public void Bind(int port)
		{
			if (sck != null)
			{
				return;
			}
			try
			{
				Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				s.EnableBroadcast = isBroadcast;
				s.Bind(new IPEndPoint(IPAddress.Any, port));
				sck = s;
				Thread t = new Thread(Receive);
				t.IsBackground = true;
				t.Start(s);
			}
			catch (Exception ex)
			{
				RaiseSocketError(ex);
			}
		}

		public void SendTo(byte[] dat, IPEndPoint remoteEP)
		{
			try
			{
				sck.SendTo(dat, remoteEP);
			}
			catch (Exception ex)
			{
				RaiseSocketError(ex);
			}
		}

		public void Close()
		{
			Socket s = sck;
			sck = null;
			if (s != null)
			{
				s.Close();
			}
		}

		private void Receive(object o)
		{
			Socket s = (Socket)o;
			byte[] buf = new byte[65536];
			while (true)
			{
				EndPoint ep = new IPEndPoint(IPAddress.Any, 0);
				int len;
				try
				{
					len = s.ReceiveFrom(buf, ref ep);
				}
				catch (Exception ex)
				{
					if (s == sck)
					{
						RaiseSocketError(ex);
					}
					return;
				}
				byte[] dat = new byte[len];
				Buffer.BlockCopy(buf, 0, dat, 0, len);
				IPEndPoint remoteEP = (IPEndPoint)ep;
				Raise(delegate
				{
					if (DataArrival != null)
					{
						DataArrival(len, dat, remoteEP, Index);
					}
				});
			}
		}

		private void RaiseSocketError(Exception err)
		{
			Raise(delegate
			{
				if (SocketError != null)
				{
					SocketError(err, Index);
				}
			});
		}

		private void Raise(SendOrPostCallback d)
		{
			if (ctx != null)
			{
				ctx.Post(d, null);
			}
			else
			{
				d(null);
			}
		}
	}
}
