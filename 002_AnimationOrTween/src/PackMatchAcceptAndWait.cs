/*
 * Sends a send-only confirmation for the current match, carrying the match number from shared
 * state, and sets the shared work state to WAIT.
 */
using UnityEngine;

public class PackMatchAcceptAndWait : AmPack
{
	//------------------------------------
	public PackMatchAcceptAndWait() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.WaitConfirmGameReq) );
		mPackNoReceiveLimit = 100; 

		// The match number must already be set, for example by the Found handler in
		// PackMatchReceiveOnly.
		mSendPack.WriteUint32 ( Ag.mgMatchUNO );   // MatchUNO :: Response 101
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		
		mIsSendOnly = true;
		
		Ag.mgWorkState = Ag.WorkState.WAIT;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 11 );
		Ag.LogString ( "No Parsing Required.. PackMatchAcceptAndWait Error !!! ...." );
		Ag.LogNewLine ( 11 );
	}
}
