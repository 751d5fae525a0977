/*
 * Builds the send-only packet that reports this client's move for one step. The body holds the
 * room number, step, role, direction and skill, in that order. The role is written as 1 when
 * kicking and 2 when defending. Parsing reads no reply and only logs an error.
 */
using UnityEngine;

public class PackGameResult : AmPack
{
	//------------------------------------
	public PackGameResult() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.RockPaperResultMe ) );
			
		mSendPack.WriteUint32 ( Ag.mgRoomUNO );   	// RoomUNO :: Response 106
		mSendPack.WriteByte ( Ag.mgStepSend );   	// step ... 1..2..3..4.....

		byte n;										// IsKick
		if ( Ag.mgIsKick )		n = 1;
		else					n = 2;
		mSendPack.WriteByte ( n );
		
		mSendPack.WriteByte ( Ag.mgDirection );		// Direction [ 0 .. 3 ]
		mSendPack.WriteByte ( Ag.mgSkill );			// Skill [ 0.. 3 ]

		mSendPack.Rapping ();
		mPackNoReceiveLimit = 80; 

		// Dbg //

		Ag.LogNewLine ( 2 );
		Debug.Log ( ">>>>>>>>>>>  RoomUNO_ " + Ag.mgRoomUNO + " ,   Step_ " + Ag.mgStepSend + " , \t Action_ " + n + "\n" );
		Debug.Log ( ">>>>>>>>>>>  I am Kicking? >>> " + Ag.mgIsKick.ToString () + ",    Direction_" + Ag.mgDirection + " ,  Skill_ " + Ag.mgSkill + " \n" );
		
		mIsSendOnly = true;
	}

	public override void Parsing()
	{
		Ag.LogNewLine ( 11 );
		Ag.LogString ( "No Parsing Required.. PackGameResult Error !!! ...." );
		Ag.LogNewLine ( 11 );
	}
}
