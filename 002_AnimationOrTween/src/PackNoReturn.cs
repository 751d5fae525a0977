/*
 * Sends a header-only NoResoponse request. Parsing only reads and logs the header, without
 * checking its id or reading a body.
 */
using UnityEngine;

public class PackNoReturn : AmPack
{
	public PackNoReturn() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )PackID.NoResoponse );
		
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
	}
	
	public override void Parsing()
	{
		Mark___Log ( false, "PackCheckConnect" );
		
		ReadHeader();
		ShowHeader ( false );
		
		Mark___Log ( false, "PackNoReturn :: " + Ag.mgIsThePacketSent2theServer );
	}
}
