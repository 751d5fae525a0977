/*
 * Sends the send-only ready-to-go packet for the current room and step, both taken from shared
 * state. Parsing only logs an error. When a packet with the GameReadyToGo id is received,
 * PackGameReceiveOnly.Ready2Go parses it.
 */
using UnityEngine;

public class PackReady2Go : AmPack
{
	//------------------------------------

	byte KickerItemCount;
	uint[] ItemUNO1;

	byte KeeperItemCount;
	uint[] ItemUNO2;
	//------------------------------------

	//------------------------------------
	public PackReady2Go() :
		base() 
	{
		mSendPack = new PackRequest ( ( ushort )( PackID.GameReadyToGo ) );
		
		mSendPack.WriteUint32 ( Ag.mgRoomUNO );   	// RoomUNO :: Response 106
		mSendPack.WriteByte ( Ag.mgStepSend );   	// step
		
		Ag.LogString ( "Room No_ " + Ag.mgRoomUNO + " ,  Step_ " + Ag.mgStepSend );
		mSendPack.Rapping ();
		mSendPack.ShowHeader ( true );

		mPackNoReceiveLimit = 80; 
		mIsSendOnly = true;
	}
	
	public override void Parsing()
	{
		Ag.LogNewLine ( 11 );
		Ag.LogString ( "No Parsing Required.. PackReady2Go Error !!! ...." );
		Ag.LogNewLine ( 11 );
	}
}
