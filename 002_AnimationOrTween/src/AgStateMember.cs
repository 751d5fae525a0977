/// <summary>
/// One named state of a StateArray: its timer, type ("Normal" or "Packet"), actions, exit condition,
/// time-out and exit target.
/// </summary>
public class AgStateMember
{
	public string				mName;
	public float				mSeconds;		// > 0: minimum stay; 0: no timer
	public string				mType;			// "Packet": leaves once mPackOfState is received

	public FunctionPointer		mEntryAction;
	public FunctionPointer		mDuringAction;
	public FunctionPointer		mExitAction;
	public FunctionPointerBool	mExitCondition;

	public float				mTimeOutSeconds;
	public FunctionPointer		mTimeOutAction;

	public AgStateMember		mExitMember;	// where it goes on exit; null: nowhere
	public AmPack				mPackOfState;	// the request a "Packet" member waits for

	//------------------------------------------------------------------------ ctor
	public AgStateMember(string pName, float pSeconds, string pType)
	{
		mName = pName;
		mSeconds = pSeconds;
		mType = pType;
	}

	public bool IsPacketType()
	{
		return mType == "Packet";
	}
}
