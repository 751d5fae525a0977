/// <summary>
/// A bool bound to state names: entering its true (false) state sets it true (false), and the
/// StateArray drops it on entering its clear state.
/// </summary>
public class AgBool : AgVariable
{
	bool mValue;

	//------------------------------------------------------------------------ ctor
	public AgBool(string pName, bool pValue)
	{
		mVarName = pName;
		mValue = pValue;
	}

	public void SetTrueFalseState(string pTrueState, string pFalseState, string pClearState)
	{
		mTrueStateName = pTrueState;
		mFalseStateName = pFalseState;
		mClearStateName = pClearState;
	}

	public bool GetValue()
	{
		return mValue;
	}

	//------------------------------------------------------------------------ SetValueBy()
	public override void SetValueBy(string pState)
	{
		if (pState == null) return;
		if (pState == mTrueStateName) mValue = true;
		else if (pState == mFalseStateName) mValue = false;
	}

	//------------------------------------------------------------------------ IsItClearStage()
	public override bool IsItClearStage(string pState)
	{
		return (pState != null) && (pState == mClearStateName);
	}
}
