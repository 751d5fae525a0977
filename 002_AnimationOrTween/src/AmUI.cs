using UnityEngine;

/// <summary>
/// A cols x rows grid over the screen (Ag.mgScrX/Y, else Screen) for the debug GUI.
/// </summary>
public class AmUI
{
	int mCols;
	int mRows;

	//------------------------------------------------------------------------ ctor
	public AmUI(int pCols, int pRows)
	{
		mCols = pCols;
		mRows = pRows;
	}

	/// <summary>
	/// Screen rect of the cell; the size is read at each call, so a later screen size counts.
	/// </summary>
	public Rect GetRect(int pCol, int pRow)
	{
		float aScrX = (Ag.mgScrX > 0) ? Ag.mgScrX : Screen.width;
		float aScrY = (Ag.mgScrY > 0) ? Ag.mgScrY : Screen.height;
		float aWidth = aScrX / mCols;
		float aHeight = aScrY / mRows;
		return new Rect(pCol * aWidth, pRow * aHeight, aWidth, aHeight);
	}
}
