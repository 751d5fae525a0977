/// <summary>
/// Layout of the four direction areas on the 0..1000 direction bar. Index i is direction i+1:
/// the area starts at mPosition[i] and is mWidth[i] wide. Filled by the Ready2Go reply
/// (kicker's advantage) or by AmPlayer.SetRandomlyDirectionObj.
/// </summary>
public class AmDirectObj
{
	public int[] mWidth = new int[4];
	public int[] mPosition = new int[4];

	public AmDirectObj()
	{
	}
}
