/*
 * Asks the server whether a nickname is free, sending it uppercased in a fixed 50-length field. On
 * a NickCheckResp_31 reply it records the result.
 */
using UnityEngine;

public class PackNickCheck : AmPack
{
	string mNewNick;
	//------------------------------------
	public PackNickCheck( string pNewNick ) :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.NickCheckReq_30 ) );

		mSendPack.WriteConstantLengthOfString ( 50, pNewNick.ToUpper() );
		// The casing as passed in is kept here and becomes the local nick only when the server
		// answers 1.
		mNewNick = pNewNick;

		Debug.Log ( "PackNickCheck:: Nick :>>>> " + pNewNick + "\n" );
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
	}
	
	public override void Parsing()
	{
		ReadHeader();
		ShowHeader ( false );
		
		if ( wPID != (ushort) PackID.NickCheckResp_31 )
			return;

		int nResult = GetInt32 ();
		// Any value other than 1 is treated as a duplicate, and the local nick stays unchanged.
		Ag.mNickCheckOK = ( nResult == 1 )? true : false;
		
		if ( Ag.mNickCheckOK )
		{
			Ag.mySelf.mNick = mNewNick;
			Ag.LogString ( "Nick Check :: OK !!!" );
		}
		else
		{
			Ag.LogNewLine ( 5 );
			Ag.LogString ( "Nick Check :: Duplicated !!!" );
		}
	}
}
