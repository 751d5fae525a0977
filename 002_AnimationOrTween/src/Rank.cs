/*
 * Holds one ranking row. The constructor leaves mNick unset, and ShowMySelf logs every field
 * except the nickname.
 */
using UnityEngine;

public class Rank
{
    public int mRank;
    public int mCountry;
    public int mScore;
    public string mNick;

    public Rank() { }
    public Rank( int r,int c,int s )
    {
        mRank = r;
        mCountry = c;
        mScore = s;
    }

    public void ShowMySelf()
    {
        Debug.Log( ">>>>>>>>>>>>>>>>>>>>>>>> Rank : " + mRank + "     Country : " + mCountry + "     Score : " + mScore );
    }
}
