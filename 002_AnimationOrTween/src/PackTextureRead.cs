/*
 * Requests a user texture. On a UserTexReadResp reply it applies the texture through
 * SetUserTexture(true) before the base parsing. Any other id is logged and skipped.
 */
using UnityEngine;

public class PackTextureRead : AmPack
{
	//------------------------------------
	public PackTextureRead() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )PackID.UserTexReadReq );
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
	}
	
	public override void Parsing()
	{
		Mark___Log ( false, "PackTextureRead" );
		
		ReadHeader();
		ShowHeader ( false );

		if ( wPID != ( ushort )PackID.UserTexReadResp)
		{
			Ag.LogString ( "PID is not 156: Texture Read " );
			return;
		}
		SetUserTexture ( true );
		
		Mark___Log ( false, "PackTextureRead  156.. :: Finished  !!! " );
		
		base.Parsing ();
	}
}
