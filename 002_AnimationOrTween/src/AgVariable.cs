/// <summary>
/// Holds a variable name and three state names for true, false and clear, all null until assigned.
/// SetValueBy does nothing and IsItClearStage returns true for any state; both are virtual, so a
/// subclass can replace them.
/// </summary>
public class AgVariable
{
    public string mTrueStateName = null;
    public string mFalseStateName = null;
    public string mClearStateName = null;
    public string mVarName = null;

    //------------------------------------------------------------------------------------ ctor
    public AgVariable()
    {
    } // ctor()


    //------------------------------------------------------------------------------------ SetValueBy() 
    public virtual void SetValueBy(string pState)
    {
    } // SetValueBy() 


    //------------------------------------------------------------------------------------ IsItClearStage() 
    public virtual bool IsItClearStage(string pState)
    {
        return true;
    } // IsItClearStage
} // class AgVariable
