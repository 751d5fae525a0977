/*
 * Sends a send-only texture upload: WriteMyTexture fills the body before wrapping. Parsing only
 * logs an error.
 */
using UnityEngine;

public class PackTextureWrite2Server : AmPack
{
	public PackTextureWrite2Server() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )PackID.UserTexWriteReq );
		WriteMyTexture ();

		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
		
		mIsSendOnly = true;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 5 );
		Ag.LogString ( "No Parsing Required.. PackTextureWrite2Server Error !!! ...." );
		Ag.LogNewLine ( 5 );
	}
}
