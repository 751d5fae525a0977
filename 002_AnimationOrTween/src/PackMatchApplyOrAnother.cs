/*
 * Sends a send-only matching request and sets the shared work state to WAIT.
 */
using UnityEngine;

public class PackMatchApplyOrAnother: AmPack
{
	//------------------------------------

	public PackMatchApplyOrAnother( bool pIsNextCase ) 
	{
		ushort uPID;

		// True asks for another opponent and appends the current match number. False sends a plain
		// apply request with a header only.
		if ( pIsNextCase )
			uPID = ( ushort )PackID.MatchingApplyAnotherReq;
		else
			uPID = ( ushort )PackID.MatchingApplyReq;

		mSendPack = new PackRequest ( uPID );
		if ( pIsNextCase )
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
