using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Base of every packet. Wire format: an 8-byte little-endian header
/// [u16 size of the whole message incl. header][u16 PID][u32 UNO], then the body from offset 8.
/// Numbers are little-endian, no padding. Strings are UTF-8 (ids and nicks kept ASCII): a fixed
/// field is n bytes padded with 0x00 and cut at the first 0x00 on read; a length-prefixed string is
/// a u8 byte count and the bytes; GetString(n) reads n raw bytes.
/// A request writes its body, then Rapping() puts the header in front; a reply is read from
/// Ag.recvBuffer after ReadHeader().
/// </summary>
public class AmPack
{
	public const int HEADER_SIZE = 8;

	public PackRequest	mSendPack;				// outgoing request; null for receive-only packs
	public AmPack		mNextPacket;			// next request of the chain
	public bool			mIsSendOnly;			// no reply is read
	public bool			mIsReceived;
	public int			mPackNoReceiveLimit = 50;	// empty polls (100 ms) before NetNoReply
	public int			mPacketNoReceiveCounter;

	public ushort		wPID;					// request PID, or the PID read by ReadHeader
	public ushort		wSize;					// size read by ReadHeader
	public uint			dwUNO;					// UNO read by ReadHeader
	public int			idx;					// read cursor in Ag.recvBuffer

	List<byte>			arrBody = new List<byte>();	// written body
	byte[]				mWrapped;				// header + body after Rapping()


	//------------------------------------------------------------------------ ctor
	public AmPack()
	{
	}


	//------------------------------------------------------------------------ Parsing()
	/// <summary>
	/// Subclasses read the reply and call this when it was theirs.
	/// </summary>
	public virtual void Parsing()
	{
		mIsReceived = true;
		Ag.LogString("Parsed  PID " + wPID + " (" + GetType().Name + ")");
	}


	//------------------------------------------------------------------------ Header
	public void ReadHeader()
	{
		idx = 0;
		wSize = (ushort)ReadLE(2);
		wPID = (ushort)ReadLE(2);
		dwUNO = (uint)ReadLE(4);
		idx = HEADER_SIZE;
	}

	/// <summary>
	/// Wraps the written body with the header: size, wPID, Ag.mySelf.mUNO.
	/// </summary>
	public void Rapping()
	{
		int aSize = HEADER_SIZE + arrBody.Count;
		uint aUNO = (Ag.mySelf != null) ? Ag.mySelf.mUNO : 0;

		byte[] aPack = new byte[aSize];
		PutLE(aPack, 0, (uint)aSize, 2);
		PutLE(aPack, 2, wPID, 2);
		PutLE(aPack, 4, aUNO, 4);
		arrBody.CopyTo(aPack, HEADER_SIZE);

		mWrapped = aPack;
	}

	/// <summary>
	/// The wrapped message (header + body); wraps first when Rapping() was not called.
	/// </summary>
	public byte[] GetWrappedBytes()
	{
		if (mWrapped == null) Rapping();
		return mWrapped;
	}


	//------------------------------------------------------------------------ Log
	public void ShowHeader(bool pIsSend)
	{
		if (pIsSend)
		{
			byte[] aPack = GetWrappedBytes();
			Debug.Log("[Send] PID " + wPID + "  size " + aPack.Length + "  UNO " + ((Ag.mySelf != null) ? Ag.mySelf.mUNO : 0));
		}
		else
		{
			Debug.Log("[Recv] PID " + wPID + "  size " + wSize + "  UNO " + dwUNO);
		}
	}

	public void Mark___Log(bool pIsSend, string pMsg)
	{
		Debug.Log((pIsSend ? "[Send] " : "[Recv] ") + pMsg);
	}

	/// <summary>
	/// Hex dump of the message: the wrapped request when sending, else the received one.
	/// </summary>
	public void ShowEachByteOfPacket(bool pIsSend)
	{
		byte[] aBytes;
		int aLen;
		if (pIsSend)
		{
			aBytes = GetWrappedBytes();
			aLen = aBytes.Length;
		}
		else
		{
			aBytes = Ag.recvBuffer;
			if (aBytes == null) return;
			aLen = Math.Min(Math.Max((int)wSize, HEADER_SIZE), aBytes.Length);
		}

		StringBuilder aSb = new StringBuilder(pIsSend ? "[Send] bytes:" : "[Recv] bytes:");
		for (int i = 0; i < aLen; i++)
			aSb.Append(' ').Append(aBytes[i].ToString("X2"));
		Debug.Log(aSb.ToString());
	}


	//------------------------------------------------------------------------ Readers (Ag.recvBuffer, from idx)
	public byte GetByte()
	{
		return (byte)ReadLE(1);
	}

	public int GetInt32()
	{
		return unchecked((int)(uint)ReadLE(4));
	}

	public uint GetUInt32()
	{
		return (uint)ReadLE(4);
	}

	public ulong GetUInt64()
	{
		return ReadLE(8);
	}

	/// <summary>
	/// n raw bytes as a string, nothing stripped.
	/// </summary>
	public string GetString(int pLen)
	{
		byte[] aBytes = ReadBytes(pLen);
		return Encoding.UTF8.GetString(aBytes);
	}

	/// <summary>
	/// A fixed field of n bytes, cut at the first 0x00.
	/// </summary>
	public string GetFixedNumberOfString(int pLen)
	{
		byte[] aBytes = ReadBytes(pLen);
		int aEnd = Array.IndexOf(aBytes, (byte)0);
		if (aEnd < 0) aEnd = aBytes.Length;
		return Encoding.UTF8.GetString(aBytes, 0, aEnd);
	}


	//------------------------------------------------------------------------ Writers (body of this pack)
	public void WriteByte(byte pVal)
	{
		arrBody.Add(pVal);
	}

	public void WriteInt(int pVal)
	{
		WriteLE(unchecked((uint)pVal), 4);
	}

	public void WriteUint32(uint pVal)
	{
		WriteLE(pVal, 4);
	}

	/// <summary>
	/// Exactly n bytes: the string cut to n, padded with 0x00.
	/// </summary>
	public void WriteConstantLengthOfString(int pLen, string pStr)
	{
		byte[] aBytes = Encoding.UTF8.GetBytes(pStr ?? string.Empty);
		for (int i = 0; i < pLen; i++)
			arrBody.Add(i < aBytes.Length ? aBytes[i] : (byte)0);
	}

	/// <summary>
	/// u8 byte count, then the bytes (at most 255), no terminator.
	/// </summary>
	public void WriteLengthAndString(string pStr)
	{
		byte[] aBytes = Encoding.UTF8.GetBytes(pStr ?? string.Empty);
		int aLen = Math.Min(aBytes.Length, 255);
		arrBody.Add((byte)aLen);
		for (int i = 0; i < aLen; i++)
			arrBody.Add(aBytes[i]);
	}


	//------------------------------------------------------------------------ SendTheSendPacket()
	/// <summary>
	/// Writes mSendPack's wrapped message to Ag.mNetworkStream in one write, under the stream's
	/// lock, since CancelRightNow writes from the main thread while the worker writes the chain.
	/// </summary>
	public void SendTheSendPacket()
	{
		byte[] aPack = mSendPack.GetWrappedBytes();
		lock (Ag.mNetworkStream)
		{
			Ag.mNetworkStream.Write(aPack, 0, aPack.Length);
			Ag.mNetworkStream.Flush();
		}
	}


	//------------------------------------------------------------------------ Kit (texture block)
	/// <summary>
	/// Reads the 24-byte kit block, 6 x {u8 mTexture; u8 mR; u8 mG; u8 mB} in the order shirt, pants,
	/// socks, keeper shirt, keeper pants, keeper socks, into Ag.mySelf (true) or Ag.myEnem (false).
	/// </summary>
	public void SetUserTexture(bool pIsMySelf)
	{
		AmUser aUser = pIsMySelf ? Ag.mySelf : Ag.myEnem;

		aUser.mShirt	= ReadTexture(aUser.mShirt);
		aUser.mPants	= ReadTexture(aUser.mPants);
		aUser.mSocks	= ReadTexture(aUser.mSocks);
		aUser.mGlShirt	= ReadTexture(aUser.mGlShirt);
		aUser.mGlPants	= ReadTexture(aUser.mGlPants);
		aUser.mGlSocks	= ReadTexture(aUser.mGlSocks);

		Ag.LogString("SetUserTexture :: " + (pIsMySelf ? "mySelf" : "myEnem") + " shirt " + aUser.mShirt.mR + "_" + aUser.mShirt.mG + "_" + aUser.mShirt.mB);
	}

	/// <summary>
	/// Writes mySelf's kit block (same layout) into mSendPack (PackTextureWrite2Server calls it on
	/// itself).
	/// </summary>
	public void WriteMyTexture()
	{
		AmUser aUser = Ag.mySelf;

		mSendPack.WriteTexture(aUser.mShirt);
		mSendPack.WriteTexture(aUser.mPants);
		mSendPack.WriteTexture(aUser.mSocks);
		mSendPack.WriteTexture(aUser.mGlShirt);
		mSendPack.WriteTexture(aUser.mGlPants);
		mSendPack.WriteTexture(aUser.mGlSocks);
	}

	AmTexture ReadTexture(AmTexture pTex)
	{
		AmTexture aTex = pTex ?? new AmTexture();
		aTex.mTexture = GetByte();
		aTex.mR = GetByte();
		aTex.mG = GetByte();
		aTex.mB = GetByte();
		return aTex;
	}

	void WriteTexture(AmTexture pTex)
	{
		if (pTex == null)
		{
			for (int i = 0; i < 4; i++) WriteByte(0);
			return;
		}
		WriteByte(pTex.mTexture);
		WriteByte(pTex.mR);
		WriteByte(pTex.mG);
		WriteByte(pTex.mB);
	}


	//------------------------------------------------------------------------ Little-endian helpers
	// Reads n bytes at idx.
	ulong ReadLE(int pCount)
	{
		ulong aVal = 0;
		for (int i = 0; i < pCount; i++)
			aVal |= (ulong)Ag.recvBuffer[idx + i] << (8 * i);
		idx += pCount;
		return aVal;
	}

	byte[] ReadBytes(int pCount)
	{
		byte[] aBytes = new byte[pCount];
		for (int i = 0; i < pCount; i++)
			aBytes[i] = Ag.recvBuffer[idx + i];
		idx += pCount;
		return aBytes;
	}

	void WriteLE(uint pVal, int pCount)
	{
		for (int i = 0; i < pCount; i++)
			arrBody.Add((byte)(pVal >> (8 * i)));
	}

	static void PutLE(byte[] pDest, int pOffset, uint pVal, int pCount)
	{
		for (int i = 0; i < pCount; i++)
			pDest[pOffset + i] = (byte)(pVal >> (8 * i));
	}
}
