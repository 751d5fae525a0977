/*
 * Sends a send-only cancel that carries the current match number, and resets the shared work state
 * to INIT. Parsing reads no reply and only logs an error.
 */
using UnityEngine;

public class PackMatchCancel : AmPack
{
	//------------------------------------
	public PackMatchCancel() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.MatchingCancelReq ) );

		mSendPack.WriteUint32 ( Ag.mgMatchUNO );
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		
		mIsSendOnly = true;
		
		Ag.mgWorkState = Ag.WorkState.INIT;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 5 );
		Ag.LogString ( "No Parsing Required.. PackMatchCancel Error !!! ...." );
		Ag.LogNewLine ( 5 );
	}
}
