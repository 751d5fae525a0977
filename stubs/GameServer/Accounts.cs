// Stand-in for the game server (the real one cannot be had): the accounts it keeps in memory,
// so that what a run sends comes back in later replies. Nothing is written to disk. Callers hold
// the server's one lock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>One owned kicker (model UNO 1..8) or keeper (101..102).</summary>
	class OwnedPlayer
	{
		public int Serial;       // server serial, unique across the server
		public int Uno;          // model number
		public byte Order;       // lineup order, 1 first; a keeper with order 1 is the goalkeeper
		public byte BackNo;
		public bool IsKicker { get { return Uno < 100; } }
	}

	/// <summary>One bought gear item: code 1..3 gloves, 4..6 shoes.</summary>
	class OwnedItem
	{
		public int ServerUNO;
		public int ItemUNO;      // item code = shop slot
		public int HolderSerial; // serial of the player holding it (the client's mUserPlayerUNO), 0 = free
		public uint BuyTime;     // Unix seconds
	}

	/// <summary>One purchase log line (item purchase).</summary>
	class Receipt
	{
		public int LogUNO;
		public int ItemUNO;
		public uint BuyTime;
	}

	class Account
	{
		public uint UNO;
		public string Name;      // the sign-in name (Ag.mgFBUserName); accounts are kept by it
		public string Id;        // the sign-in id (Ag.mgFBid), checked at login
		public string Nick;
		public int Country;
		public byte Age;
		public int Score;
		public uint Gold;
		public uint Porsion;     // potions ("drinks")
		public uint GameCount;
		public int Win, Lose;
		public uint TrainCnt;
		public byte EventItem, EventGold, EventTutorial;
		public byte[] Kit = Catalogue.DefaultKit();
		public readonly List<OwnedPlayer> Players = new List<OwnedPlayer>();
		public readonly List<OwnedItem> Items = new List<OwnedItem>();
		public readonly List<Receipt> Receipts = new List<Receipt>();

		/// <summary>Level follows the score: 1 + one level per 100 points.</summary>
		public byte Level { get { return (byte)Math.Min(255, 1 + Math.Max(0, Score) / 100); } }

		public IEnumerable<OwnedPlayer> Kickers
		{
			get { return Players.Where(p => p.IsKicker).OrderBy(p => p.Order).ThenBy(p => p.Serial); }
		}

		public IEnumerable<OwnedPlayer> Keepers
		{
			get { return Players.Where(p => !p.IsKicker).OrderBy(p => p.Order).ThenBy(p => p.Serial); }
		}

		/// <summary>The kicker shown to an opponent: the first of the lineup.</summary>
		public OwnedPlayer FirstKicker { get { return Kickers.FirstOrDefault(); } }

		/// <summary>The goalkeeper: the keeper with order 1, else the first keeper.</summary>
		public OwnedPlayer Goalkeeper { get { return Keepers.FirstOrDefault(); } }

		/// <summary>Item codes held by a player, at most five (the wire has five slots).</summary>
		public int[] ItemsOf(OwnedPlayer p)
		{
			if (p == null) return new int[0];
			return Items.Where(i => i.HolderSerial == p.Serial).Select(i => i.ItemUNO).Take(5).ToArray();
		}
	}

	/// <summary>The fixed catalogue: players on the market, shop prices, starting values.</summary>
	static class Catalogue
	{
		public static readonly int[] KickerUnos = { 1, 2, 3, 4, 5, 6, 7, 8 };
		public static readonly int[] KeeperUnos = { 101, 102 };
		public static readonly int[] StartingSquad = { 1, 2, 3, 101 };
		public const uint StartingGold = 2000;	// the cheapest gloves (1500) and shoes (500) together
		public const uint EventBonusGold = 100;

		public static bool Exists(int uno) { return KickerUnos.Contains(uno) || KeeperUnos.Contains(uno); }

		/// <summary>Talent: kickers 55..90 by model number, keepers 60 and 75.</summary>
		public static int Talent(int uno) { return uno < 100 ? 50 + uno * 5 : 45 + (uno - 100) * 15; }

		/// <summary>Market price: kickers 300..825, keepers 600 and 900.</summary>
		public static int Price(int uno) { return uno < 100 ? 300 + (uno - 1) * 75 : 300 + (uno - 100) * 300; }

		/// <summary>Back number given when a player joins: kickers 7..14, keepers 1 and 12.</summary>
		public static byte DefaultBackNo(int uno) { return (byte)(uno < 100 ? uno + 6 : (uno == 101 ? 1 : 12)); }

		/// <summary>Biorhythm period in days, 23..28, by model number.</summary>
		public static int BioPeriod(int uno) { return 23 + uno % 6; }

		/// <summary>Day within the period; an owned player's depends on its serial (0 on the market).</summary>
		public static int BioPos(int uno, int serial) { return (serial * 7 + uno) % BioPeriod(uno); }

		/// <summary>Biorhythm -3..3: a sine over the period at the day position.</summary>
		public static int Bio(int uno, int serial)
		{
			double a = 2 * Math.PI * BioPos(uno, serial) / BioPeriod(uno);
			return (int)Math.Round(3 * Math.Sin(a));
		}

		/// <summary>Shop price of slot 0..8 (0, 7, 8 drinks; 1..3 gloves; 4..6 shoes), -1 if none.</summary>
		public static int ItemPrice(uint slot)
		{
			switch (slot)
			{
				case 0: return 25;
				case 1: return 1500;
				case 2: return 3000;
				case 3: return 4500;
				case 4: return 500;
				case 5: return 1000;
				case 6: return 1500;
				case 7: return 125;
				case 8: return 250;
				default: return -1;
			}
		}

		/// <summary>Slots 1..6 are gear items kept by the account; the drinks are potions.</summary>
		public static bool IsGear(uint slot) { return slot >= 1 && slot <= 6; }

		/// <summary>The kit block: 6 pieces {texture, style, base colour, stripe colour} in the order
		/// shirt, pants, socks, keeper shirt, keeper pants, keeper socks. Style and colours count
		/// from 1 (Menu_Edit).</summary>
		public static byte[] DefaultKit()
		{
			byte[] k = new byte[24];
			for (int i = 0; i < 6; i++) { k[i * 4] = 0; k[i * 4 + 1] = 1; k[i * 4 + 2] = 1; k[i * 4 + 3] = 1; }
			return k;
		}
	}

	/// <summary>All accounts, kept by sign-in name.</summary>
	class Accounts
	{
		readonly Dictionary<string, Account> mByName = new Dictionary<string, Account>(StringComparer.Ordinal);
		uint mNextUNO = 1001;
		int mNextSerial = 1;
		int mNextServerItem = 1;
		int mNextReceipt = 1;
		int mGuestCount = 0;

		public IEnumerable<Account> All { get { return mByName.Values; } }

		public Account Find(string name)
		{
			Account a;
			return name != null && mByName.TryGetValue(name, out a) ? a : null;
		}

		/// <summary>True when an account other than pExcept has this nick (case-insensitive).</summary>
		public bool NickTaken(string nick, Account pExcept)
		{
			return mByName.Values.Any(a => a != pExcept && string.Equals(a.Nick, nick, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>A new account with the starting gold, squad and kit.</summary>
		public Account Create(string name, string id, string nick, int country, byte age)
		{
			Account a = new Account
			{
				UNO = mNextUNO++, Name = name, Id = id, Nick = nick, Country = country, Age = age,
				Gold = Catalogue.StartingGold,
			};
			foreach (int uno in Catalogue.StartingSquad) AddPlayer(a, uno);
			mByName[name] = a;
			return a;
		}

		/// <summary>A guest account: generated name "guest000001", nick "GUEST1".</summary>
		public Account CreateGuest()
		{
			string name;
			do { mGuestCount++; name = "guest" + mGuestCount.ToString("D6"); } while (mByName.ContainsKey(name));
			string nick = "GUEST" + mGuestCount;
			while (NickTaken(nick, null)) nick += "_";
			return Create(name, name, nick, 0, 0);
		}

		public void Remove(Account a)
		{
			if (a != null && mByName.ContainsKey(a.Name) && mByName[a.Name] == a) mByName.Remove(a.Name);
		}

		/// <summary>Adds a player to the end of its lineup (kickers and keepers counted apart).</summary>
		public OwnedPlayer AddPlayer(Account a, int uno)
		{
			bool kicker = uno < 100;
			int last = a.Players.Where(p => p.IsKicker == kicker).Select(p => (int)p.Order).DefaultIfEmpty(0).Max();
			OwnedPlayer np = new OwnedPlayer
			{
				Serial = mNextSerial++, Uno = uno, Order = (byte)Math.Min(255, last + 1), BackNo = Catalogue.DefaultBackNo(uno),
			};
			a.Players.Add(np);
			return np;
		}

		public OwnedItem AddItem(Account a, int itemUno, uint now)
		{
			OwnedItem it = new OwnedItem { ServerUNO = mNextServerItem++, ItemUNO = itemUno, HolderSerial = 0, BuyTime = now };
			a.Items.Add(it);
			return it;
		}

		public void AddReceipt(Account a, int itemUno, uint now)
		{
			a.Receipts.Add(new Receipt { LogUNO = mNextReceipt++, ItemUNO = itemUno, BuyTime = now });
		}

		/// <summary>Accounts by score, highest first (ties by account number).</summary>
		public List<Account> ByScore()
		{
			return mByName.Values.OrderByDescending(a => a.Score).ThenBy(a => a.UNO).ToList();
		}

		/// <summary>1 + the number of accounts with a higher score (ties share a rank).</summary>
		public int RankOf(Account a)
		{
			return 1 + mByName.Values.Count(o => o.Score > a.Score);
		}

		public static uint UnixNow()
		{
			return (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}
	}
}
