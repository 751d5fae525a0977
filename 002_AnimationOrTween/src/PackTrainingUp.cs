/*
 * Sends a header-only, send-only TrainingUpReq_88 request; there is no reply to read, so parsing
 * only logs an error.
 */
using UnityEngine;

public class PackTrainingUp : AmPack
{
	//------------------------------------
	public PackTrainingUp():
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.TrainingUpReq_88 ) );
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		mIsSendOnly = true;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 5 );
		Ag.LogString ( "No Parsing Required.. Training Up Error !!! ...." );
		Ag.LogNewLine ( 5 );
	}
}
