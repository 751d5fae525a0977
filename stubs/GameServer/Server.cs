// Stand-in for the game server (the real one cannot be had): sockets, framing and sessions.
// It listens on 127.0.0.1, sends the connection reply as soon as a client connects, frames each
// request by the size in its header and answers every request that is not send-only with exactly
// one reply in one write (PROTOCOL.md §0). Pushes (match and game) go out one per write, at least
// PushGapSeconds after the previous write to that client, and never while that client waits for
// a reply. One lock guards the whole world (accounts, lobby, push queues).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	/// <summary>One connected client.</summary>
	class Connection
	{
		public ulong SocketId;
		public Socket Socket;
		public Account User;                 // session user, set by login (10) or guest (32)
		public bool Closed;

		// Writes: guarded by SendLock.
		public readonly object SendLock = new object();
		public bool Awaiting;                // a non-send-only request is being answered
		public double LastWrite;             // server clock, seconds

		// Pushes waiting to go out: guarded by the world lock.
		public readonly Queue<byte[]> Pushes = new Queue<byte[]>();

		// Lobby state: guarded by the world lock.
		public double QueuedAt = -1;         // >= 0 while waiting for an opponent
		public Match Match;                  // opponent found, not yet both confirmed
		public Room Room;                    // in a game

		public uint UNO { get { return User != null ? User.UNO : 0; } }
		public override string ToString() { return "#" + SocketId + (User != null ? "(" + User.Nick + ")" : ""); }
	}

	public class Server
	{
		/// <summary>Version sent in the connection reply; the client accepts 1.0 and 1.1 only.</summary>
		public byte MajorVersion = 1, MinorVersion = 1;
		/// <summary>When above 0, the next request that needs a reply gets none (then decremented).</summary>
		public int SilentOnce;
		/// <summary>A lone match applicant gets MatchSuccessNobody after this many seconds.</summary>
		public float NobodySeconds = 10;
		/// <summary>Optional log sink.</summary>
		public Action<string> Log;

		/// <summary>Minimum time between two writes to one client before a push may go.</summary>
		public const double PushGapSeconds = 0.6;

		public int Port { get; private set; }

		internal readonly object mLock = new object();
		internal readonly Accounts mAccounts = new Accounts();
		internal readonly Lobby mLobby;
		readonly Handlers mHandlers;
		readonly List<Connection> mConnections = new List<Connection>();
		readonly Stopwatch mClock = Stopwatch.StartNew();
		readonly TcpListener mListener;
		Thread mAcceptThread, mTickThread;
		volatile bool mRunning;
		ulong mNextSocketId = 1;

		/// <summary>Binds 127.0.0.1:port now (0 = a free port), so Port is known before Start.</summary>
		public Server(int port = 0)
		{
			mLobby = new Lobby(this);
			mHandlers = new Handlers(this);
			mListener = new TcpListener(IPAddress.Loopback, port);
			mListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			mListener.Start();
			Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
		}

		internal double Now { get { return mClock.Elapsed.TotalSeconds; } }

		internal void Say(string s)
		{
			Action<string> l = Log;
			if (l != null) l(s);
		}

		/// <summary>Starts accepting clients in a background thread.</summary>
		public void Start()
		{
			if (mRunning) return;
			mRunning = true;
			mAcceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
			mTickThread = new Thread(TickLoop) { IsBackground = true, Name = "GameServer tick" };
			mAcceptThread.Start();
			mTickThread.Start();
			Say("listening on 127.0.0.1:" + Port + ", version " + MajorVersion + "." + MinorVersion);
		}

		/// <summary>Stops listening and closes every connection.</summary>
		public void Stop()
		{
			mRunning = false;
			try { mListener.Stop(); } catch (Exception) { }
			List<Connection> all;
			lock (mLock) { all = new List<Connection>(mConnections); }
			foreach (Connection c in all) CloseSocket(c);
			if (mTickThread != null) mTickThread.Join(1000);
			if (mAcceptThread != null) mAcceptThread.Join(1000);
			Say("stopped");
		}

		void AcceptLoop()
		{
			while (mRunning)
			{
				Socket s;
				try { s = mListener.AcceptSocket(); }
				catch (Exception) { break; }   // listener stopped
				s.NoDelay = true;
				Connection c = new Connection { Socket = s };
				lock (mLock)
				{
					c.SocketId = mNextSocketId++;
					mConnections.Add(c);
				}
				// The server speaks first: u64 socket id, u8 major, u8 minor.
				byte[] hello = new PacketWriter(Pid.ConnectionResp, 0).U64(c.SocketId).U8(MajorVersion).U8(MinorVersion).ToArray();
				lock (c.SendLock) { Write(c, hello); }
				Say(c + " connected, version " + MajorVersion + "." + MinorVersion + " sent");
				new Thread(() => ReadLoop(c)) { IsBackground = true, Name = "GameServer client " + c.SocketId }.Start();
			}
		}

		/// <summary>Frames requests by the header's size and answers them one by one.</summary>
		void ReadLoop(Connection c)
		{
			try
			{
				byte[] header = new byte[PacketWriter.HeaderSize];
				while (mRunning)
				{
					if (!ReadExactly(c.Socket, header, header.Length)) break;
					int size = BitConverter.ToUInt16(header, 0);
					ushort pid = BitConverter.ToUInt16(header, 2);
					uint uno = BitConverter.ToUInt32(header, 4);
					if (size < PacketWriter.HeaderSize) { Say(c + " bad size " + size + " (PID " + pid + "), closing"); break; }
					byte[] body = new byte[size - PacketWriter.HeaderSize];
					if (!ReadExactly(c.Socket, body, body.Length)) break;
					Serve(c, pid, uno, body);
				}
			}
			catch (Exception e)
			{
				if (mRunning && !(e is SocketException) && !(e is ObjectDisposedException)) Say(c + " read error: " + e);
			}
			Disconnect(c);
		}

		void Serve(Connection c, ushort pid, uint headerUno, byte[] body)
		{
			bool sendOnly = Pid.IsSendOnly(pid);
			if (!sendOnly) lock (c.SendLock) { c.Awaiting = true; }

			byte[] reply = null;
			lock (mLock)
			{
				try { reply = mHandlers.Handle(c, pid, new PacketReader(body)); }
				catch (Exception e) { Say(c + " PID " + pid + " failed: " + e); }
				if (!sendOnly && reply != null && SilentOnce > 0)
				{
					SilentOnce--;
					Say(c + " PID " + pid + ": reply withheld (SilentOnce)");
					reply = null;
				}
			}
			Say(c + " <- PID " + pid + " (" + body.Length + " B" + (sendOnly ? ", send-only" : "") + ")" +
				(reply != null ? " -> PID " + BitConverter.ToUInt16(reply, 2) + " (" + reply.Length + " B)" : ""));
			if (reply != null && reply.Length > 1024) Say("warning: reply to PID " + pid + " is " + reply.Length + " B (> 1024)");

			if (!sendOnly)
			{
				lock (c.SendLock)
				{
					if (reply != null) Write(c, reply);
					c.Awaiting = false;
				}
			}
		}

		/// <summary>Queues a push for a client; the tick thread sends it when allowed.</summary>
		internal void Push(Connection c, byte[] msg)
		{
			if (c == null || c.Closed) return;
			c.Pushes.Enqueue(msg);
		}

		void TickLoop()
		{
			while (mRunning)
			{
				Thread.Sleep(20);
				lock (mLock)
				{
					double now = Now;
					mLobby.Tick(now);
					foreach (Connection c in mConnections)
					{
						if (c.Pushes.Count == 0 || c.Closed) continue;
						lock (c.SendLock)
						{
							if (c.Awaiting || now - c.LastWrite < PushGapSeconds) continue;
							byte[] msg = c.Pushes.Dequeue();
							Say(c + " push PID " + BitConverter.ToUInt16(msg, 2) + " (" + msg.Length + " B)");
							Write(c, msg);
						}
					}
				}
			}
		}

		/// <summary>One message in one write. Caller holds c.SendLock.</summary>
		void Write(Connection c, byte[] msg)
		{
			try
			{
				int sent = 0;
				while (sent < msg.Length) sent += c.Socket.Send(msg, sent, msg.Length - sent, SocketFlags.None);
			}
			catch (Exception e)
			{
				if (!c.Closed) Say(c + " write failed: " + e.Message);
				CloseSocket(c);
			}
			c.LastWrite = Now;
		}

		static bool ReadExactly(Socket s, byte[] buf, int n)
		{
			int got = 0;
			while (got < n)
			{
				int r = s.Receive(buf, got, n - got, SocketFlags.None);
				if (r <= 0) return false;
				got += r;
			}
			return true;
		}

		void CloseSocket(Connection c)
		{
			c.Closed = true;
			try { c.Socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
			try { c.Socket.Close(); } catch (Exception) { }
		}

		void Disconnect(Connection c)
		{
			CloseSocket(c);
			lock (mLock)
			{
				mLobby.Leave(c, "disconnect");
				mConnections.Remove(c);
			}
			Say(c + " disconnected");
		}

		/// <summary>Connections with a session user (for the game stat).</summary>
		internal int UsersOnline
		{
			get { int n = 0; foreach (Connection c in mConnections) if (c.User != null && !c.Closed) n++; return n; }
		}

		internal IEnumerable<Connection> Connections { get { return mConnections; } }
	}
}
