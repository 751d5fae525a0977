/*
 * Requests game statistics. On a GameStatResp reply it stores the user count and game room count
 * in shared state and marks the packet as delivered; any other id returns early.
 */
using UnityEngine;

public class PackGameStat : AmPack
{
	//------------------------------------
	public PackGameStat():
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.GameStatReq ) );
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
	}
	
	public override void Parsing()
	{
		ReadHeader();
		ShowHeader ( false );
		
		if ( wPID != ( ushort )( PackID.GameStatResp ) )
			return;
		
		Ag.mgUserNum = GetInt32();
		Ag.mgGameRoomNum = GetInt32();
		
		Ag.mgIsThePacketSent2theServer = true;
		
		Ag.LogString ( "PackGameStat" );
		base.Parsing ();
	}
}
