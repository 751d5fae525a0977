// Stand-in for the game server (the real one cannot be had): the client's wire format,
// PROTOCOL.md §4. Every message is an 8-byte little-endian header (u16 total size, u16 PID,
// u32 UNO) followed by the body. Fixed strings are 50 bytes padded with 0x00; length-prefixed
// strings are one length byte and the bytes. Strings are UTF-8 (ids and nicks are kept ASCII).
using System;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>Packet ids (PROTOCOL.md §4). A reply is its request plus one unless noted.</summary>
	static class Pid
	{
		public const ushort ConnectionResp = 1;
		public const ushort HeartBeat = 2, HeartBeatResp = 3;
		public const ushort NoResoponse = 4, NoResoponseResp = 5;
		public const ushort CancelAll = 6;
		public const ushort Login = 10, LoginResp = 11;
		public const ushort LogOut = 15;
		public const ushort UserCheck = 20, UserCheckResp = 21;
		public const ushort Register = 22, RegisterResp = 23;
		public const ushort RemoveUser = 24;
		public const ushort UserInfo = 26, UserInfoResp = 27;
		public const ushort UserInfoUpdate = 28, UserInfoUpdateResp = 29;
		public const ushort NickCheck = 30, NickCheckResp = 31;
		public const ushort Guest = 32, GuestResp = 33;
		public const ushort MyPreciousItem = 38, MyPreciousItemResp = 39;
		public const ushort PurchaseItem = 44, PurchaseItemResp = 45;
		public const ushort PorsionPurchase = 50, PorsionPurchaseResp = 51;
		public const ushort PorsionUse = 52, PorsionUseResp = 53;
		public const ushort PorsionCount = 54, PorsionCountResp = 55;
		public const ushort PlayerAvailable = 58, PlayerAvailableResp = 59;
		public const ushort PlayerPurchase = 60, PlayerPurchaseResp = 61;
		public const ushort EventDone = 62, EventDoneResp = 63;
		public const ushort TrainingUp = 88;
		public const ushort MatchingApplyReq = 100;
		public const ushort MatchSuccessOn = 101, MatchSuccessNobody = 102, MatchSuccessOff = 103;
		public const ushort MatchingApplyAnotherReq = 104;
		public const ushort WaitConfirmGameReq = 105, PossibleToWait = 106;
		public const ushort MatchingCancelReq = 107;
		public const ushort GameReadyToGo = 110;          // request and push share it
		public const ushort RockPaperResultMe = 112, RockPaperResultOther = 113;
		public const ushort GameFinish = 115;
		public const ushort GameStatReq = 120, GameStatResp = 121;
		public const ushort PlayerList = 150, PlayerListResp = 151;
		public const ushort UserTexReadReq = 155, UserTexReadResp = 156;
		public const ushort UserTexWriteReq = 157;
		public const ushort PlayerLineupUpdate = 162, PlayerLineupUpdateResp = 163;
		public const ushort PayedItem = 165, PayedItemResp = 166;
		public const ushort PayedItemApply = 167;
		public const ushort MyRank = 200, MyRankResp = 201;
		public const ushort UserRank = 202, UserRankResp = 203;
		public const ushort CountryRank = 204, CountryRankResp = 205;
		public const ushort RankingList = 206, RankingListResp = 207;

		/// <summary>Send-only requests: the client reads no reply, so none is ever sent.</summary>
		public static bool IsSendOnly(ushort pid)
		{
			switch (pid)
			{
				case CancelAll: case LogOut: case RemoveUser: case TrainingUp:
				case MatchingApplyReq: case MatchingApplyAnotherReq: case WaitConfirmGameReq:
				case MatchingCancelReq: case GameReadyToGo: case RockPaperResultMe:
				case UserTexWriteReq: case PayedItemApply:
					return true;
				default:
					return false;
			}
		}
	}

	/// <summary>Builds one message: header first (size filled in by ToArray), then the body.</summary>
	class PacketWriter
	{
		public const int HeaderSize = 8;
		readonly MemoryStream mStream = new MemoryStream();
		readonly BinaryWriter mWriter;

		public PacketWriter(ushort pPid, uint pUno)
		{
			mWriter = new BinaryWriter(mStream);      // BinaryWriter is little-endian
			mWriter.Write((ushort)0);                 // size, set by ToArray
			mWriter.Write(pPid);
			mWriter.Write(pUno);
		}

		public PacketWriter U8(int v) { mWriter.Write((byte)v); return this; }
		public PacketWriter I32(int v) { mWriter.Write(v); return this; }
		public PacketWriter U32(uint v) { mWriter.Write(v); return this; }
		public PacketWriter U64(ulong v) { mWriter.Write(v); return this; }
		public PacketWriter Bytes(byte[] b) { mWriter.Write(b); return this; }

		/// <summary>Exactly pLen bytes: the string truncated to pLen, padded with 0x00.</summary>
		public PacketWriter Fixed(int pLen, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s ?? "");
			byte[] f = new byte[pLen];
			Array.Copy(b, f, Math.Min(b.Length, pLen));
			mWriter.Write(f);
			return this;
		}

		public byte[] ToArray()
		{
			mWriter.Flush();
			byte[] b = mStream.ToArray();
			b[0] = (byte)(b.Length & 0xFF);
			b[1] = (byte)(b.Length >> 8);
			return b;
		}
	}

	/// <summary>Reads a request body. Reading past the end gives zeros, so a short request is
	/// still answered.</summary>
	class PacketReader
	{
		readonly byte[] mBody;
		int mPos;

		public PacketReader(byte[] pBody) { mBody = pBody ?? new byte[0]; }

		public int Length { get { return mBody.Length; } }

		public byte U8()
		{
			if (mPos >= mBody.Length) { mPos++; return 0; }
			return mBody[mPos++];
		}

		public byte[] Take(int n)
		{
			byte[] b = new byte[n];
			for (int i = 0; i < n; i++) b[i] = U8();
			return b;
		}

		public int I32() { return BitConverter.ToInt32(Take(4), 0); }
		public uint U32() { return BitConverter.ToUInt32(Take(4), 0); }

		/// <summary>A fixed-length string, cut at the first 0x00.</summary>
		public string Fixed(int pLen)
		{
			byte[] b = Take(pLen);
			int end = Array.IndexOf(b, (byte)0);
			return Encoding.UTF8.GetString(b, 0, end < 0 ? pLen : end);
		}

		/// <summary>A u8 length then that many bytes.</summary>
		public string LenStr()
		{
			int n = U8();
			return Encoding.UTF8.GetString(Take(n));
		}
	}
}
