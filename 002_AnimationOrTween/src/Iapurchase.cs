/*
 * Declares two object fields and a flag that starts true.
 */
using UnityEngine;

public class IApurchase : MonoBehaviour {

    private GameObject mCoin;
    private GameObject mExit;

    private bool mBtnFlag = true;
    
}
