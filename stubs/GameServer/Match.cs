// Stand-in for the game server (the real one cannot be had): the lobby and the game rooms
// (PROTOCOL.md §3). Applicants wait in a queue; two of them make a match (push 101 to each, or
// 102 to one who waits alone for NobodySeconds); when both confirm, a room opens (push 106).
// In a room, each step is "ready" from both (push 110 to each) then a choice from both (push 113
// to each). Leaving drops the player and tells the other side (103 before the room, 115 in it).
// Callers hold the server's one lock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>Two players found for each other, not yet both confirmed.</summary>
	class Match
	{
		public uint Id;
		public Connection A, B;
		public bool ConfirmedA, ConfirmedB;
		public Connection Other(Connection c) { return c == A ? B : A; }
	}

	/// <summary>One player's choice for a step: direction 0..3, skill 0..3.</summary>
	class Choice
	{
		public byte Role, Direction, Skill;
	}

	/// <summary>A game between First (kick flag 1: kicks the first round) and Second.</summary>
	class Room
	{
		public const int RegularRounds = 10;   // five kicks each

		public uint Id;
		public Connection First, Second;
		public Account FirstUser, SecondUser;  // kept even if an account is removed meanwhile
		public readonly HashSet<Connection> Ready = new HashSet<Connection>();
		public readonly Dictionary<Connection, Choice> Choices = new Dictionary<Connection, Choice>();
		public int Rounds;                     // rounds decided so far
		public int WinsFirst, WinsSecond;      // rounds won by each side
		public int KicksFirst, KicksSecond;    // kicks taken by each side (rotates the kicker)
		public bool Over;

		public Connection Other(Connection c) { return c == First ? Second : First; }
		public Account UserOf(Connection c) { return c == First ? FirstUser : SecondUser; }

		/// <summary>First kicks in even rounds (0, 2, ...), Second in odd ones.</summary>
		public Connection Kicker { get { return Rounds % 2 == 0 ? First : Second; } }
		public Connection Defender { get { return Other(Kicker); } }
	}

	class Lobby
	{
		readonly Server mServer;
		readonly List<Connection> mWaiting = new List<Connection>();
		readonly List<Room> mRooms = new List<Room>();
		uint mNextMatch = 1;
		uint mNextRoom = 1;

		public Lobby(Server pServer) { mServer = pServer; }

		public int RoomCount { get { return mRooms.Count; } }

		// ---------------------------------------------------------------- queue and matches

		/// <summary>MatchingApplyReq (100) and MatchingApplyAnotherReq (104): leave whatever the
		/// player was in, then wait for an opponent.</summary>
		public void Apply(Connection c)
		{
			Leave(c, "new apply");
			c.QueuedAt = mServer.Now;
			mWaiting.Add(c);
			mServer.Say(c + " waits for an opponent");
			TryPair(c);
		}

		void TryPair(Connection c)
		{
			if (c.User == null) return;   // no account, nothing to show an opponent
			Connection other = mWaiting.FirstOrDefault(o => o != c && o.User != null && !o.Closed);
			if (other == null) return;
			mWaiting.Remove(c); mWaiting.Remove(other);
			c.QueuedAt = other.QueuedAt = -1;
			Match m = new Match { Id = mNextMatch++, A = other, B = c };
			other.Match = c.Match = m;
			mServer.Say("match " + m.Id + ": " + other + " vs " + c);
			mServer.Push(other, Found(other, c, m));
			mServer.Push(c, Found(c, other, m));
		}

		/// <summary>MatchSuccessOn (101) for pTo: the opponent's current player, the match number,
		/// the opponent's record and nick, then pTo's kit and the opponent's kit.</summary>
		byte[] Found(Connection pTo, Connection pOther, Match m)
		{
			Account me = pTo.User, him = pOther.User;
			byte[] nick = System.Text.Encoding.UTF8.GetBytes(him.Nick ?? "");
			if (nick.Length > 255) Array.Resize(ref nick, 255);
			PacketWriter w = new PacketWriter(Pid.MatchSuccessOn, pTo.UNO);
			Handlers.PlayerBlock(w, him, him.FirstKicker, 0);
			w.U32(m.Id).U8(nick.Length).I32(him.Win).I32(him.Lose)
				.I32(mServer.mAccounts.RankOf(him)).I32(him.Score).I32(him.Country)
				.Bytes(nick).Bytes(me.Kit).Bytes(him.Kit);
			return w.ToArray();
		}

		/// <summary>WaitConfirmGameReq (105): when both have confirmed, open a room.</summary>
		public void Confirm(Connection c, uint matchUno)
		{
			Match m = c.Match;
			if (m == null || m.Id != matchUno) { mServer.Say(c + " confirms match " + matchUno + ", not its match: ignored"); return; }
			if (c == m.A) m.ConfirmedA = true; else m.ConfirmedB = true;
			if (!(m.ConfirmedA && m.ConfirmedB)) return;

			Room r = new Room { Id = mNextRoom++, First = m.A, Second = m.B, FirstUser = m.A.User, SecondUser = m.B.User };
			m.A.Match = m.B.Match = null;
			m.A.Room = m.B.Room = r;
			mRooms.Add(r);
			mServer.Say("room " + r.Id + ": " + r.First + " kicks first, " + r.Second + " defends first");
			mServer.Push(r.First, new PacketWriter(Pid.PossibleToWait, r.First.UNO).U32(r.Id).U8(1).ToArray());
			mServer.Push(r.Second, new PacketWriter(Pid.PossibleToWait, r.Second.UNO).U32(r.Id).U8(2).ToArray());
		}

		/// <summary>Drops the player from the queue, its match or its room, telling the other side:
		/// MatchSuccessOff (103) to a found partner, GameFinish (115) to a room partner.</summary>
		public void Leave(Connection c, string why)
		{
			if (mWaiting.Remove(c)) mServer.Say(c + " leaves the queue (" + why + ")");
			c.QueuedAt = -1;

			Match m = c.Match;
			if (m != null)
			{
				Connection o = m.Other(c);
				m.A.Match = m.B.Match = null;
				mServer.Say(c + " leaves match " + m.Id + " (" + why + "); " + o + " gets MatchSuccessOff");
				mServer.Push(o, new PacketWriter(Pid.MatchSuccessOff, o.UNO).ToArray());
			}

			Room r = c.Room;
			if (r != null)
			{
				Connection o = r.Other(c);
				CloseRoom(r);
				if (!r.Over)
				{
					mServer.Say(c + " leaves room " + r.Id + " (" + why + "); " + o + " gets GameFinish");
					mServer.Push(o, new PacketWriter(Pid.GameFinish, o.UNO).ToArray());
				}
			}
		}

		/// <summary>MatchingCancelReq (107): leave the queue or the match (not a room).</summary>
		public void Cancel(Connection c, uint matchUno)
		{
			if (c.Room != null) return;
			Leave(c, "match cancel " + matchUno);
		}

		void CloseRoom(Room r)
		{
			mRooms.Remove(r);
			if (r.First.Room == r) r.First.Room = null;
			if (r.Second.Room == r) r.Second.Room = null;
		}

		/// <summary>Lone applicants who waited NobodySeconds get MatchSuccessNobody (102).</summary>
		public void Tick(double now)
		{
			foreach (Connection c in mWaiting.ToList())
			{
				if (c.QueuedAt >= 0 && now - c.QueuedAt >= mServer.NobodySeconds)
				{
					mWaiting.Remove(c);
					c.QueuedAt = -1;
					mServer.Say(c + " waited alone: MatchSuccessNobody");
					mServer.Push(c, new PacketWriter(Pid.MatchSuccessNobody, c.UNO).ToArray());
				}
			}
		}

		// ---------------------------------------------------------------- rooms

		Room RoomOf(Connection c, uint roomUno, string what)
		{
			Room r = c.Room;
			if (r == null || r.Id != roomUno || r.Over)
			{
				mServer.Say(c + " " + what + " for room " + roomUno + ", not its room: ignored");
				return null;
			}
			return r;
		}

		/// <summary>GameReadyToGo (110) from both: each gets the step, its kick flag, the kicker's
		/// player, the defender's keeper and the kicker's direction layout.</summary>
		public void ReadyToGo(Connection c, uint roomUno, byte step)
		{
			Room r = RoomOf(c, roomUno, "ready");
			if (r == null) return;
			r.Ready.Add(c);
			if (r.Ready.Count < 2) return;
			r.Ready.Clear();

			Connection kc = r.Kicker, dc = r.Defender;
			Account ku = r.UserOf(kc), du = r.UserOf(dc);
			OwnedPlayer kp = KickerFor(r, kc);
			OwnedPlayer gk = du.Goalkeeper;
			int kicks = kc == r.First ? r.KicksFirst : r.KicksSecond;
			foreach (Connection to in new[] { r.First, r.Second })
			{
				PacketWriter w = new PacketWriter(Pid.GameReadyToGo, to.UNO);
				w.U8(step).U8(to == kc ? 1 : 2);
				Handlers.PlayerBlock(w, ku, kp, 0);
				Handlers.PlayerBlock(w, du, gk, 101);
				int[] width, pos;
				DirectionLayout(ku, kp, kicks, out width, out pos);
				foreach (int v in width) w.I32(v);
				foreach (int v in pos) w.I32(v);
				mServer.Push(to, w.ToArray());
			}
			mServer.Say("room " + r.Id + " step " + step + ": " + kc + " kicks (player " + (kp != null ? kp.Uno : 0) + ")");
		}

		/// <summary>The side's kickers take turns in lineup order.</summary>
		static OwnedPlayer KickerFor(Room r, Connection c)
		{
			List<OwnedPlayer> k = r.UserOf(c).Kickers.ToList();
			if (k.Count == 0) return null;
			int kicks = c == r.First ? r.KicksFirst : r.KicksSecond;
			return k[kicks % k.Count];
		}

		/// <summary>The kicker's four direction bands on the 0..1000 bar: a width from talent and
		/// biorhythm, varied per direction and per kick, centred in each quarter.</summary>
		static void DirectionLayout(Account a, OwnedPlayer p, int kick, out int[] width, out int[] pos)
		{
			int uno = p != null ? p.Uno : 1, serial = p != null ? p.Serial : 0;
			int baseW = 150 + Catalogue.Talent(uno) + 10 * Catalogue.Bio(uno, serial);
			baseW = Math.Max(100, Math.Min(240, baseW));
			width = new int[4]; pos = new int[4];
			for (int i = 0; i < 4; i++)
			{
				width[i] = baseW - ((kick + i * 3 + uno) % 4) * 15;
				pos[i] = i * 250 + (250 - width[i]) / 2;
			}
		}

		/// <summary>RockPaperResultMe (112) from both: decides the round and pushes
		/// RockPaperResultOther (113) to each from its own point of view.</summary>
		public void Result(Connection c, uint roomUno, byte step, byte role, byte direction, byte skill)
		{
			Room r = RoomOf(c, roomUno, "result");
			if (r == null) return;
			r.Choices[c] = new Choice { Role = role, Direction = direction, Skill = skill };
			if (r.Choices.Count < 2) return;

			Connection kc = r.Kicker, dc = r.Defender;
			Choice k = r.Choices[kc], d = r.Choices[dc];
			r.Choices.Clear();
			bool kickerWins = KickerWins(k, d);
			Connection winner = kickerWins ? kc : dc;
			if (winner == r.First) r.WinsFirst++; else r.WinsSecond++;
			if (kc == r.First) r.KicksFirst++; else r.KicksSecond++;
			r.Rounds++;

			bool end = IsDecided(r);
			foreach (Connection to in new[] { r.First, r.Second })
			{
				Choice other = to == kc ? d : k;
				int self = to == r.First ? r.WinsFirst : r.WinsSecond;
				int enemy = to == r.First ? r.WinsSecond : r.WinsFirst;
				PacketWriter w = new PacketWriter(Pid.RockPaperResultOther, to.UNO);
				w.U8(to == winner ? 1 : 0).U8(self).U8(enemy).U8(other.Direction).U8(other.Skill).U8(end ? 1 : 0);
				mServer.Push(to, w.ToArray());
			}
			mServer.Say("room " + r.Id + " step " + step + " round " + r.Rounds + ": kick " + k.Direction + "/" + k.Skill +
				" vs keep " + d.Direction + "/" + d.Skill + " -> " + (kickerWins ? "goal" : "saved") +
				", " + r.WinsFirst + ":" + r.WinsSecond + (end ? ", game over" : ""));

			if (end) Finish(r);
		}

		/// <summary>The kicker scores when the shot is not missed (skill 0) and either the keeper
		/// went the other way or the shot's skill beats the keeper's.</summary>
		static bool KickerWins(Choice k, Choice d)
		{
			if (k.Skill == 0) return false;
			return k.Direction != d.Direction || k.Skill > d.Skill;
		}

		/// <summary>Over after five kicks each with a leader, or as soon as the trailing side cannot
		/// catch up; level after ten rounds goes on a pair of rounds at a time.</summary>
		static bool IsDecided(Room r)
		{
			int diff = Math.Abs(r.WinsFirst - r.WinsSecond);
			int left = Math.Max(0, Room.RegularRounds - r.Rounds);
			if (r.Rounds < Room.RegularRounds) return diff > left;
			return r.Rounds % 2 == 0 && diff > 0;
		}

		/// <summary>Records the game in both accounts: winner +1 win and 10 points, loser +1 loss.</summary>
		void Finish(Room r)
		{
			r.Over = true;
			Account win = r.WinsFirst > r.WinsSecond ? r.FirstUser : r.SecondUser;
			Account lose = win == r.FirstUser ? r.SecondUser : r.FirstUser;
			win.Win++; win.Score += 10; win.GameCount++;
			lose.Lose++; lose.GameCount++;
			CloseRoom(r);
			mServer.Say("room " + r.Id + " over: " + win.Nick + " wins " + Math.Max(r.WinsFirst, r.WinsSecond) + ":" + Math.Min(r.WinsFirst, r.WinsSecond));
		}
	}
}
