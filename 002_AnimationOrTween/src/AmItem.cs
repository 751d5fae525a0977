/// <summary>
/// Holds a bought item's identifier numbers and purchase time in public fields; RemoveItem detaches
/// it from its players, and ShowMySelf logs four of the numbers.
/// </summary>
public class AmItem
{
	public int mServerUNO;
	public int mItemUNO;

	public int mPurchaseLogUNO;
	
	public int mPlayerUNO;   
    public int mUserPlayerUNO;
    public uint mBuyTime;
    public System.DateTime mBuyTimeObj;
    public AmItem()
    {

    }
    /// <summary>
    /// Only the two player fields are zeroed, so the server, item and purchase-log numbers and the
    /// buy times stay set.
    /// </summary>
    public void RemoveItem()
    {
      mPlayerUNO = 0;
      mUserPlayerUNO = 0;
    }

    public void ShowMySelf()
    {
        Ag.LogString("AmItem :: Show Myself ");
        UnityEngine.Debug.Log(" ServerUNO " + mServerUNO + "   mItemUNO " + mItemUNO + "   mPurchaseLogUNO " + mPurchaseLogUNO + "   mPlayerUNO" +  mPlayerUNO );
    }
}
