/*
 * Reads the server's connection reply in a fixed order: the 64-bit socket id, then the major and
 * minor version bytes. These are stored in shared state before the base parsing runs.
 */
using UnityEngine;

public class PackConnectionResp : AmPack
{
	//------------------------------------
	ulong sSocket;
	uint nError;

	public PackConnectionResp() :
		base() {}
	
	public override void Parsing()
	{
		Ag.LogString ( "PackRespon_Login" );
		
		ReadHeader();
		
		Ag.mgSocket = sSocket = GetUInt64 ();
	
		AgUtil.mMajorVer= GetByte ();
		AgUtil.mMinorVer = GetByte ();
		
		base.Parsing ();
		Debug.Log ( ">>>>>> Current Version :: ___ " + AgUtil.mMajorVer + "." + AgUtil.mMinorVer + " ___ <<<<< \n" );
	}
}
