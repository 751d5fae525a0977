/*
 * Builds a header-only CancelAll request that is send-only and resets the shared work state to
 * INIT. Parsing reads no reply and only logs an error banner.
 */
using UnityEngine;

public class PackCancelAll : AmPack
{
	//------------------------------------
	public PackCancelAll() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.CancelAll ) );
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		
		mIsSendOnly = true;
		
		Ag.mgWorkState = Ag.WorkState.INIT;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 11 );
		Ag.LogString ( "No Parsing Required.. ____ PackCancelAll ____ Error !!! ...." );
		Ag.LogNewLine ( 11 );
	}
}
