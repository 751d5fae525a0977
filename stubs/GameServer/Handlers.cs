// Stand-in for the game server (the real one cannot be had): what each request does. Every
// reply is computed from the stored accounts; field order follows the client's parsers
// (PackScript.cs and Pack*.cs, PROTOCOL.md §2). Requests key on the session user (set by login
// or guest), not on the header UNO. Handle returns the one reply, or null for a send-only
// request. Callers hold the server's one lock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	class Handlers
	{
		readonly Server mServer;
		Accounts Acc { get { return mServer.mAccounts; } }
		Lobby Lobby { get { return mServer.mLobby; } }

		public Handlers(Server pServer) { mServer = pServer; }

		public byte[] Handle(Connection c, ushort pid, PacketReader r)
		{
			switch (pid)
			{
				case Pid.HeartBeat: return Reply(c, Pid.HeartBeatResp).U32(1).ToArray();
				case Pid.NoResoponse: return Reply(c, Pid.NoResoponseResp).ToArray();

				// sign-in and account
				case Pid.UserCheck: return UserCheck(c, r);
				case Pid.Register: return Register(c, r);
				case Pid.Login: return Login(c, r);
				case Pid.Guest: return Guest(c);
				case Pid.UserInfo: return UserInfo(c);
				case Pid.NickCheck: return NickCheck(c, r);
				case Pid.UserInfoUpdate: return UpdateUserInfo(c, r);
				case Pid.LogOut: c.User = null; return null;
				case Pid.RemoveUser: RemoveUser(c, r); return null;

				// ranks
				case Pid.MyRank: return MyRank(c);
				case Pid.UserRank: return UserRank(c, r);
				case Pid.RankingList: return RankingList(c, r);
				case Pid.CountryRank: return Reply(c, Pid.CountryRankResp).ToArray();

				// squad, items and kit
				case Pid.PlayerList: return PlayerList(c);
				case Pid.PayedItem: return PayedItem(c);
				case Pid.PayedItemApply: PayedItemApply(c, r); return null;
				case Pid.PlayerLineupUpdate: return LineupUpdate(c, r);
				case Pid.PlayerAvailable: return PlayerAvailable(c);
				case Pid.PlayerPurchase: return PlayerPurchase(c, r);
				case Pid.UserTexReadReq: return Reply(c, Pid.UserTexReadResp).Bytes(c.User != null ? c.User.Kit : Catalogue.DefaultKit()).ToArray();
				case Pid.UserTexWriteReq: TextureWrite(c, r); return null;

				// shop and events
				case Pid.EventDone: return EventDone(c, r);
				case Pid.PurchaseItem: return PurchaseItem(c, r);
				case Pid.PorsionPurchase: return PorsionPurchase(c, r);
				case Pid.PorsionUse: return PorsionUse(c);
				case Pid.PorsionCount: return Reply(c, Pid.PorsionCountResp).U32(c.User != null ? c.User.Porsion : 0).ToArray();
				case Pid.MyPreciousItem: return Receipts(c);
				case Pid.TrainingUp: if (c.User != null) c.User.TrainCnt++; return null;
				case Pid.GameStatReq: return Reply(c, Pid.GameStatResp).I32(mServer.UsersOnline).I32(Lobby.RoomCount).ToArray();

				// matchmaking and games (all send-only; answers come as pushes)
				case Pid.MatchingApplyReq: Lobby.Apply(c); return null;
				case Pid.MatchingApplyAnotherReq: r.U32(); Lobby.Apply(c); return null;
				case Pid.WaitConfirmGameReq: Lobby.Confirm(c, r.U32()); return null;
				case Pid.MatchingCancelReq: Lobby.Cancel(c, r.U32()); return null;
				case Pid.CancelAll: Lobby.Leave(c, "cancel all"); return null;
				case Pid.GameReadyToGo: { uint room = r.U32(); Lobby.ReadyToGo(c, room, r.U8()); return null; }
				case Pid.RockPaperResultMe:
				{
					uint room = r.U32(); byte step = r.U8(), role = r.U8(), dir = r.U8(), skill = r.U8();
					Lobby.Result(c, room, step, role, dir, skill);
					return null;
				}

				default:
					mServer.Say(c + " unknown PID " + pid + ": no reply");
					return null;
			}
		}

		static PacketWriter Reply(Connection c, ushort pid) { return new PacketWriter(pid, c.UNO); }

		// ---------------------------------------------------------------- sign-in and account

		/// <summary>20 → 21: i32 1 when the sign-in name has an account.</summary>
		byte[] UserCheck(Connection c, PacketReader r)
		{
			string name = r.LenStr();
			return Reply(c, Pid.UserCheckResp).I32(Acc.Find(name) != null ? 1 : 0).ToArray();
		}

		/// <summary>22 → 23: fs50 nick, fs50 name, fs50 id, i32 country, u8 age. u32 1 when the
		/// account is made; 0 when the name or the nick is taken.</summary>
		byte[] Register(Connection c, PacketReader r)
		{
			string nick = r.Fixed(50), name = r.Fixed(50), id = r.Fixed(50);
			int country = r.I32();
			byte age = r.U8();
			bool ok = name.Length > 0 && Acc.Find(name) == null && !(nick.Length > 0 && Acc.NickTaken(nick, null));
			if (ok)
			{
				Account a = Acc.Create(name, id, nick, country, age);
				mServer.Say("registered " + name + " as \"" + nick + "\" (UNO " + a.UNO + ")");
			}
			return Reply(c, Pid.RegisterResp).U32(ok ? 1u : 0u).ToArray();
		}

		/// <summary>10 → 11: ls name, ls id. i32 1 when they match an account, which becomes the
		/// session user.</summary>
		byte[] Login(Connection c, PacketReader r)
		{
			string name = r.LenStr(), id = r.LenStr();
			Account a = Acc.Find(name);
			bool ok = a != null && a.Id == id;
			if (ok) c.User = a;
			return Reply(c, Pid.LoginResp).I32(ok ? 1 : 0).ToArray();
		}

		/// <summary>32 → 33: a new guest account as the session user; i32 1, u8 len, fs50 name.</summary>
		byte[] Guest(Connection c)
		{
			Account a = Acc.CreateGuest();
			c.User = a;
			mServer.Say("guest " + a.Name + " as \"" + a.Nick + "\" (UNO " + a.UNO + ")");
			return Reply(c, Pid.GuestResp).I32(1).U8(a.Name.Length).Fixed(50, a.Name).ToArray();
		}

		/// <summary>26 → 27 (141 B): the session user's record; nick "ERROR" and zeros without one.</summary>
		byte[] UserInfo(Connection c)
		{
			Account a = c.User;
			PacketWriter w = Reply(c, Pid.UserInfoResp);
			if (a == null)
			{
				w.U32(0).I32(0).I32(0).U32(0).U32(0).U32(0).I32(0).I32(0).U32(0)
					.U8(0).U8(0).U8(0).U8(0).U8(0).Fixed(50, "").Fixed(50, "ERROR");
				return w.ToArray();
			}
			w.U32(a.UNO).I32(a.Country).I32(a.Score).U32(a.Gold).U32(a.Porsion).U32(a.GameCount)
				.I32(a.Win).I32(a.Lose).U32(a.TrainCnt)
				.U8(a.Age).U8(a.EventItem).U8(a.EventGold).U8(a.EventTutorial).U8(a.Level)
				.Fixed(50, a.Name).Fixed(50, a.Nick);
			return w.ToArray();
		}

		/// <summary>30 → 31: i32 1 when no other account has the nick (case-insensitive).</summary>
		byte[] NickCheck(Connection c, PacketReader r)
		{
			string nick = r.Fixed(50);
			bool ok = !Acc.NickTaken(nick, c.User);
			return Reply(c, Pid.NickCheckResp).I32(ok ? 1 : 0).ToArray();
		}

		/// <summary>28 → 29: u32 uno, i32 country, u8 age, fs50 nick; stores them for the session
		/// user. u32 0 without a session user or when another account has the nick.</summary>
		byte[] UpdateUserInfo(Connection c, PacketReader r)
		{
			r.U32();                                  // the client's UNO; the session decides
			int country = r.I32();
			byte age = r.U8();
			string nick = r.Fixed(50);
			Account a = c.User;
			bool ok = a != null && !(nick.Length > 0 && Acc.NickTaken(nick, a));
			if (ok)
			{
				a.Country = country;
				a.Age = age;
				if (nick.Length > 0) a.Nick = nick;
			}
			return Reply(c, Pid.UserInfoUpdateResp).U32(ok ? 1u : 0u).ToArray();
		}

		/// <summary>24 (send-only): deletes the session user's account (else the one with the UNO sent).</summary>
		void RemoveUser(Connection c, PacketReader r)
		{
			uint uno = r.U32();
			Account a = c.User ?? Acc.All.FirstOrDefault(x => x.UNO == uno);
			if (a == null) return;
			Lobby.Leave(c, "account removed");
			Acc.Remove(a);
			foreach (Connection o in mServer.Connections) if (o.User == a) o.User = null;
			mServer.Say("removed account " + a.Name);
		}

		// ---------------------------------------------------------------- ranks

		/// <summary>200 → 201: i32 rank, fs50 nick, i32 score, i32 country.</summary>
		byte[] MyRank(Connection c)
		{
			Account a = c.User;
			PacketWriter w = Reply(c, Pid.MyRankResp);
			if (a == null) return w.I32(0).Fixed(50, "ERROR").I32(0).I32(0).ToArray();
			return w.I32(Acc.RankOf(a)).Fixed(50, a.Nick).I32(a.Score).I32(a.Country).ToArray();
		}

		/// <summary>The slice of the score table from pStart (0-based), at most pCount and pMax.</summary>
		List<Account> Slice(int pStart, int pCount, int pMax)
		{
			return Acc.ByScore().Skip(Math.Max(0, pStart)).Take(Math.Min(pCount, pMax)).ToList();
		}

		/// <summary>202 → 203: i32 start, u8 count → u8 n, n×{i32 rank, fs50 nick, i32 score, i32 country}.</summary>
		byte[] UserRank(Connection c, PacketReader r)
		{
			int start = r.I32(), count = r.U8();
			List<Account> list = Slice(start, count, 16);   // 62 B each: 16 fit in 1024
			PacketWriter w = Reply(c, Pid.UserRankResp).U8(list.Count);
			foreach (Account a in list) w.I32(Acc.RankOf(a)).Fixed(50, a.Nick).I32(a.Score).I32(a.Country);
			return w.ToArray();
		}

		/// <summary>206 → 207: i32 start, u8 count → u8 n, n×{i32 rank, i32 score, i32 tp = country}.</summary>
		byte[] RankingList(Connection c, PacketReader r)
		{
			int start = r.I32(), count = r.U8();
			List<Account> list = Slice(start, count, 84);   // 12 B each
			PacketWriter w = Reply(c, Pid.RankingListResp).U8(list.Count);
			foreach (Account a in list) w.I32(Acc.RankOf(a)).I32(a.Score).I32(a.Country);
			return w.ToArray();
		}

		// ---------------------------------------------------------------- squad, items, kit

		/// <summary>The 34-byte player block of pushes: {i32 uno, i32 bio, i32 talent, u8 backNo,
		/// u8 itemCount, 5×i32 item codes}. Without a player, the catalogue model pFallbackUno.</summary>
		public static void PlayerBlock(PacketWriter w, Account a, OwnedPlayer p, int pFallbackUno)
		{
			if (p == null)
			{
				int uno = pFallbackUno != 0 ? pFallbackUno : 1;
				w.I32(uno).I32(Catalogue.Bio(uno, 0)).I32(Catalogue.Talent(uno)).U8(Catalogue.DefaultBackNo(uno)).U8(0);
				for (int i = 0; i < 5; i++) w.I32(0);
				return;
			}
			int[] items = a.ItemsOf(p);
			w.I32(p.Uno).I32(Catalogue.Bio(p.Uno, p.Serial)).I32(Catalogue.Talent(p.Uno)).U8(p.BackNo).U8(items.Length);
			for (int i = 0; i < 5; i++) w.I32(i < items.Length ? items[i] : 0);
		}

		/// <summary>150 → 151: u8 n, n×48 B {i32 serial, i32 uno, i32 bio, i32 bioPos, i32 bioPeriod,
		/// i32 talent, u8 kicker, u8 order, u8 backNo, u8 itemCount, 5×i32 item codes}; kickers in
		/// lineup order, then keepers by model number (LineUp draws keeper 101 in the first keeper
		/// row whatever its order, LineUp.SelectKeeperOrder).</summary>
		byte[] PlayerList(Connection c)
		{
			Account a = c.User;
			List<OwnedPlayer> all = a == null ? new List<OwnedPlayer>() : a.Kickers.Concat(a.Keepers.OrderBy(p => p.Uno)).Take(21).ToList();
			PacketWriter w = Reply(c, Pid.PlayerListResp).U8(all.Count);
			foreach (OwnedPlayer p in all)
			{
				int[] items = a.ItemsOf(p);
				w.I32(p.Serial).I32(p.Uno).I32(Catalogue.Bio(p.Uno, p.Serial))
					.I32(Catalogue.BioPos(p.Uno, p.Serial)).I32(Catalogue.BioPeriod(p.Uno)).I32(Catalogue.Talent(p.Uno))
					.U8(p.IsKicker ? 1 : 2).U8(p.Order).U8(p.BackNo).U8(items.Length);
				for (int i = 0; i < 5; i++) w.I32(i < items.Length ? items[i] : 0);
			}
			return w.ToArray();
		}

		/// <summary>165 → 166: u8 n, n×{i32 serverUNO, i32 itemUNO, i32 holder serial, u32 buyTime}.</summary>
		byte[] PayedItem(Connection c)
		{
			List<OwnedItem> items = c.User == null ? new List<OwnedItem>() : c.User.Items.Take(63).ToList(); // 16 B each
			PacketWriter w = Reply(c, Pid.PayedItemResp).U8(items.Count);
			foreach (OwnedItem it in items) w.I32(it.ServerUNO).I32(it.ItemUNO).I32(it.HolderSerial).U32(it.BuyTime);
			return w.ToArray();
		}

		/// <summary>167 (send-only): u8 n, n×{i32 serverUNO, i32 itemUNO, i32 holder serial, u32
		/// buyTime}: stores who holds each of the user's items (0 = nobody).</summary>
		void PayedItemApply(Connection c, PacketReader r)
		{
			Account a = c.User;
			int n = r.U8();
			for (int i = 0; i < n; i++)
			{
				int serverUno = r.I32(); r.I32(); int holder = r.I32(); r.U32();
				if (a == null) continue;
				OwnedItem it = a.Items.FirstOrDefault(x => x.ServerUNO == serverUno);
				if (it == null) { mServer.Say(c + " item apply: no item " + serverUno); continue; }
				if (holder != 0 && !a.Players.Any(p => p.Serial == holder)) { mServer.Say(c + " item apply: no player " + holder); continue; }
				it.HolderSerial = holder;
			}
		}

		/// <summary>162 → 163: u8 n, n×{i32 serial, i32 uno, u8 kicker, u8 order, u8 backNo}: stores
		/// order and back number per serial. i32 0 (nothing stored) on an unknown serial.</summary>
		byte[] LineupUpdate(Connection c, PacketReader r)
		{
			Account a = c.User;
			int n = r.U8();
			var rows = new List<KeyValuePair<OwnedPlayer, byte[]>>();
			bool ok = a != null;
			for (int i = 0; i < n; i++)
			{
				int serial = r.I32(); r.I32(); r.U8(); byte order = r.U8(), backNo = r.U8();
				OwnedPlayer p = a == null ? null : a.Players.FirstOrDefault(x => x.Serial == serial);
				if (p == null) { ok = false; continue; }
				rows.Add(new KeyValuePair<OwnedPlayer, byte[]>(p, new[] { order, backNo }));
			}
			if (ok) foreach (var row in rows) { row.Key.Order = row.Value[0]; row.Key.BackNo = row.Value[1]; }
			return Reply(c, Pid.PlayerLineupUpdateResp).I32(ok ? 1 : 0).ToArray();
		}

		/// <summary>58 → 59: u8 n, n×{i32 uno, i32 bioPos, i32 bioPeriod, i32 talent, i32 price,
		/// u8 kicker 1/2}: the catalogue players the user does not have.</summary>
		byte[] PlayerAvailable(Connection c)
		{
			Account a = c.User;
			List<int> unos = Catalogue.KickerUnos.Concat(Catalogue.KeeperUnos)
				.Where(u => a == null || !a.Players.Any(p => p.Uno == u)).ToList();
			PacketWriter w = Reply(c, Pid.PlayerAvailableResp).U8(unos.Count);
			foreach (int u in unos)
				w.I32(u).I32(Catalogue.BioPos(u, 0)).I32(Catalogue.BioPeriod(u)).I32(Catalogue.Talent(u))
					.I32(Catalogue.Price(u)).U8(u < 100 ? 1 : 2);
			return w.ToArray();
		}

		/// <summary>60 → 61: i32 uno. Adds the player (last in its lineup) and charges the price
		/// when it is in the catalogue, not owned yet and affordable; i32 1, else 0.</summary>
		byte[] PlayerPurchase(Connection c, PacketReader r)
		{
			int uno = r.I32();
			Account a = c.User;
			bool ok = a != null && Catalogue.Exists(uno) && !a.Players.Any(p => p.Uno == uno) && a.Gold >= Catalogue.Price(uno);
			if (ok)
			{
				a.Gold -= (uint)Catalogue.Price(uno);
				OwnedPlayer p = Acc.AddPlayer(a, uno);
				mServer.Say(a.Nick + " bought player " + uno + " (serial " + p.Serial + ") for " + Catalogue.Price(uno));
			}
			return Reply(c, Pid.PlayerPurchaseResp).I32(ok ? 1 : 0).ToArray();
		}

		/// <summary>157 (send-only): the 24-byte kit block. A shorter body stores nothing.</summary>
		void TextureWrite(Connection c, PacketReader r)
		{
			if (c.User == null) return;
			if (r.Length < 24) { mServer.Say(c + " kit write with " + r.Length + " B: ignored"); return; }
			c.User.Kit = r.Take(24);
		}

		// ---------------------------------------------------------------- shop and events

		/// <summary>62 → 63: i32 event (0 page = mEventGold, 1 review = mEventItem, 2 tutorial =
		/// mEventTutorial). Marks it done, with bonus gold the first time; i32 1.</summary>
		byte[] EventDone(Connection c, PacketReader r)
		{
			int ev = r.I32();
			Account a = c.User;
			bool ok = a != null && ev >= 0 && ev <= 2;
			if (ok)
			{
				bool first;
				switch (ev)
				{
					case 0: first = a.EventGold == 0; a.EventGold = 1; break;
					case 1: first = a.EventItem == 0; a.EventItem = 1; break;
					default: first = a.EventTutorial == 0; a.EventTutorial = 1; break;
				}
				if (first) a.Gold += Catalogue.EventBonusGold;
			}
			return Reply(c, Pid.EventDoneResp).I32(ok ? 1 : 0).ToArray();
		}

		/// <summary>44 → 45: u32 shop slot. Charges the price when affordable; slots 1..6 add a gear
		/// item of that code. u32 1, else 0 and nothing charged.</summary>
		byte[] PurchaseItem(Connection c, PacketReader r)
		{
			uint slot = r.U32();
			Account a = c.User;
			int price = Catalogue.ItemPrice(slot);
			bool ok = a != null && price >= 0 && a.Gold >= (uint)price;
			if (ok)
			{
				uint now = Accounts.UnixNow();
				a.Gold -= (uint)price;
				if (Catalogue.IsGear(slot)) Acc.AddItem(a, (int)slot, now);
				Acc.AddReceipt(a, (int)slot, now);
			}
			return Reply(c, Pid.PurchaseItemResp).U32(ok ? 1u : 0u).ToArray();
		}

		/// <summary>50 → 51: i32 n; adds n potions (the gold is taken by the item purchase that
		/// follows). u32 1, or 0 for n ≤ 0.</summary>
		byte[] PorsionPurchase(Connection c, PacketReader r)
		{
			int n = r.I32();
			Account a = c.User;
			bool ok = a != null && n > 0;
			if (ok) a.Porsion += (uint)n;
			return Reply(c, Pid.PorsionPurchaseResp).U32(ok ? 1u : 0u).ToArray();
		}

		/// <summary>52 → 53: one potion less; u32 1, or 0 when there is none.</summary>
		byte[] PorsionUse(Connection c)
		{
			Account a = c.User;
			bool ok = a != null && a.Porsion > 0;
			if (ok) a.Porsion--;
			return Reply(c, Pid.PorsionUseResp).U32(ok ? 1u : 0u).ToArray();
		}

		/// <summary>38 → 39: u8 n, n×{i32 logUNO, i32 itemUNO, u32 buyTime}, the latest 84.</summary>
		byte[] Receipts(Connection c)
		{
			List<Receipt> list = c.User == null ? new List<Receipt>() : c.User.Receipts.Skip(Math.Max(0, c.User.Receipts.Count - 84)).ToList();
			PacketWriter w = Reply(c, Pid.MyPreciousItemResp).U8(list.Count);
			foreach (Receipt rc in list) w.I32(rc.LogUNO).I32(rc.ItemUNO).U32(rc.BuyTime);
			return w.ToArray();
		}
	}
}
