/*
 * Declares GUI, grid and product fields; its OnGUI draws nothing.
 */
using UnityEngine;

public class IapMain : MonoBehaviour {

    GameObject mLoadingBar;

    private AmUI myGUI;

    private int mRow;
    private int mCol;
    private int mProductId;

    void OnGUI()
    {
    }
}
