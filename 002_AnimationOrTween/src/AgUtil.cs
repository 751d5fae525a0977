using UnityEngine;
using System.Text;

/// <summary>
/// Static helpers and settings: message images, the local nickname check, item kinds, the server
/// version and the store/review/fan-page links.
/// </summary>
public class AgUtil
{
	// Server version from the connection reply (PackConnectionResp).
	public static byte		mMajorVer;
	public static byte		mMinorVer;

	// The review pop-up is enabled until the user says No (AgNet4EveryScene and PrepareGame set it again).
	public static bool		mAppleReviewShown = true;

	// Placeholder links, only passed to Application.OpenURL.
	public static string	mAppStoreURL = "https://store.example.com/app/penalty-shootout";
	public static string	mAppleReviewURL = "https://store.example.com/app/penalty-shootout/review";
	public static string	mRpsFBURL = "https://social.example.com/pages/penalty-shootout";

	// Fixed nickname field of the packets (WriteConstantLengthOfString(50, ..)).
	const int NICK_FIELD_BYTES = 50;


	//------------------------------------------------------------------------ GetMessage()
	/// <summary>
	/// Loads a message or pop-up image, e.g. ("100Total", "NetError") is Resources "100Total/NetError".
	/// </summary>
	public static Texture2D GetMessage(string pFolder, string pName)
	{
		return (Texture2D)Resources.Load(pFolder + "/" + pName);
	}


	//------------------------------------------------------------------------ CheckNickValid()
	/// <summary>
	/// Local nickname check: not empty, fits the 50-byte field, ASCII letters and digits only (the
	/// protocol keeps nicks ASCII), and not starting with "GUEST" in any case, which marks guests.
	/// </summary>
	public static bool CheckNickValid(string pNick)
	{
		if (string.IsNullOrEmpty(pNick)) return false;
		if (Encoding.UTF8.GetByteCount(pNick) > NICK_FIELD_BYTES) return false;

		foreach (char c in pNick)
		{
			bool aIsAsciiLetterOrDigit = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9');
			if (!aIsAsciiLetterOrDigit) return false;
		}

		if (pNick.ToUpperInvariant().StartsWith("GUEST")) return false;

		return true;
	}


	//------------------------------------------------------------------------ WhatKindOfItem()
	/// <summary>
	/// The item's kind, so that a player holds one item of each kind (Ac.AssignItem2Player):
	/// codes 1..3 are gloves, 4..6 shoes. A kind is named by its first code: GoldGlove stands
	/// for any glove, GoldShose for any shoe. Compare kinds through this method, not codes.
	/// </summary>
	public static ItemType WhatKindOfItem(int pItemNo)
	{
		if (pItemNo < (int)ItemType.GoldShose)
			return ItemType.GoldGlove;

		return ItemType.GoldShose;
	}
}
