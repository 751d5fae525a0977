/*
 * Sends a HeartBeat request. On a HeartBeat_Resp reply it reads one uint and sets the shared sent
 * flag only when the value is 1.
 */
using UnityEngine;

public class PackCheckConnect : AmPack
{
	public PackCheckConnect() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )PackID.HeartBeat);
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		
		// In the Match or Game world states the heartbeat is send-only; in any other state a reply
		// is expected.
		if ( Ag.GetWorldState() == "Match" || Ag.GetWorldState () == "Game" )
			mIsSendOnly=true;
	}
	
	public override void Parsing()
	{
		Mark___Log ( false, "PackCheckConnect" );
		
		ReadHeader();
		ShowHeader ( false );
		
		if ( wPID != ( ushort )PackID.HeartBeat_Resp )
			return;
		
		Ag.mgIsThePacketSent2theServer = ( GetUInt32 () == 1 )? true : false;
		Mark___Log ( false, "PackCheckConnect :: " + Ag.mgIsThePacketSent2theServer );
	}
}
