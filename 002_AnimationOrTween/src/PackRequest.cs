/*
 * Holds one outgoing packet id. Its helpers append an optional room number, match number or
 * length-prefixed string. Each helper ends with Rapping and ShowHeader, the same finishing steps
 * the pack constructors call after their own writes.
 */
using UnityEngine;

public class PackRequest : AmPack
{
	public PackRequest( ushort pPID )
		: base()
	{
		wPID = pPID;
	}
	
	public void WithRoomNum()
	{
		Mark___Log ( true, "WithRoomNum, PID=" + wPID );
		
		WriteUint32 ( Ag.mgRoomUNO );
		Rapping ();
		ShowHeader ( true );
	}

	public void WithMatchNum()
	{
		Mark___Log ( true, "WithMatchNum, PID=" + wPID );
		
		WriteUint32 ( Ag.mgMatchUNO );
		Rapping ();
		ShowHeader ( true );
	}

	public void WithHeaderOnly()
	{
		Mark___Log ( true, "WithHeaderOnly, PID=" + wPID );
		
		Rapping ();
		ShowHeader ( true );
	}
	
	public void AddString (string pString)
	{
		Mark___Log ( true, "AddString, PID=" + wPID );
				
		WriteLengthAndString ( pString );
		Rapping ();
		ShowHeader ( true );
	}
}
