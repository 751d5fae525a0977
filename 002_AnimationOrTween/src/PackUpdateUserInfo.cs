/*
 * Sends this client's UNO, country and age, plus the nickname in a fixed 50-length field. On a
 * UserInfoUpdateResp_29 reply it stores the status in shared state.
 */
using UnityEngine;

public class PackUpdateUserInfo : AmPack
{
	//------------------------------------
	public PackUpdateUserInfo() :
		base() 
	{
		mSendPack = new PackRequest ((ushort)( PackID.UserInfoUpdateReq_28) );
		
		mSendPack.WriteUint32 ( Ag.mySelf.mUNO );
		mSendPack.WriteInt ( Ag.mySelf.mRankObj.mCountry );
		mSendPack.WriteByte ( Ag.mySelf.mAge );
		mSendPack.WriteConstantLengthOfString ( 50,  Ag.mySelf.mNick );
		
		Debug.Log ( "PackUpdateUserInfo:: UNO:> " + Ag.mySelf.mUNO + "  Country:> " + Ag.mySelf.mRankObj.mCountry + "  Age:> " + Ag.mySelf.mAge  + "\n" );
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );
	}
	
	public override void Parsing()
	{
		ReadHeader();
		ShowHeader ( false );
		
		if ( wPID != (ushort) PackID.UserInfoUpdateResp_29 )
			return;
		
		// Only 1 means success; any other value is logged as an error, and the base parsing runs
		// in both cases. A reply with a different id returns before anything is stored.
		Ag.mUpdateSuccess = GetUInt32 ();
		
		if ( Ag.mUpdateSuccess != 1 )
		{
			Ag.LogNewLine ( 5 );
			Ag.LogString ( "Parsing.. PackUpdateUserInfo Error !!! ...." );
			Ag.LogNewLine ( 5 );
		}
		else
			Ag.LogString ( "PackUpdateUserInfo Succeded !!!" );
		
		base.Parsing ();
	}
}
