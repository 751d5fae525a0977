/*
 * Shows a chosen flag on one scene object and records the matching number in
 * Ag.mySelf.mRankObj.mCountry. Start finds the object named CountryFlag once and caches it. Each
 * parameterless private method then loads the texture at the Resources path "Kukki/N", puts it on
 * that object's material, and writes the same N to mCountry. The cached field is the only state
 * the methods share, so Start must run before any of them is called. The methods never read
 * mCountry or call each other, so the last one called decides both the flag shown and the stored
 * number.
 */
using UnityEngine;

/// <summary>
/// As a MonoBehaviour it must sit on a scene object so that Unity calls Start before the first
/// frame. Every texture path below is resolved by Resources.Load, so the images must live in a
/// Kukki subfolder of a Resources folder.
/// </summary>
public class CountryDataBase : MonoBehaviour {
	
	/// <summary>
	/// Set only in Start and never changed afterwards. Until Start has run it is null, so a
	/// selection method called earlier throws NullReferenceException on its first line and leaves
	/// mCountry unchanged.
	/// </summary>
	GameObject CountryFlag;
	
	// Use this for initialization
	void Start () {
		// GameObject.Find matches by name and returns only active objects, so an active object
		// named CountryFlag must exist when Start runs. If none does, Find returns null, the
		// .gameObject access throws, and the field stays null. Caching the result here spares a
		// scene search on every selection.
		this.CountryFlag = GameObject.Find("CountryFlag").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// Uses 0, the smallest number in this class; the largest is 894. Every selection method below
	/// has this same two-step shape with its own N, and no number repeats within the class.
	/// </summary>
	private void Solvirix()
	{
	
		// Resources.Load returns a plain Object. If no asset exists at the path it returns null,
		// the cast lets null through, and the flag is left with no texture. An asset of another
		// type makes the cast throw before mCountry is written. Reading renderer.material gives
		// this renderer its own material instance, so other objects that share the material keep
		// their texture.
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/0");
		
		// Written after the texture so that a failed cast leaves the previous number in place.
		// Here the stored 0 matches the path suffix in "Kukki/0"; every method keeps the path
		// suffix and this value equal.
		Ag.mySelf.mRankObj.mCountry = 0;
	}
	/// <summary>
	/// Path "Kukki/4" and value 4; the number appears once as path text and once as an int.
	/// </summary>
	private void Afghanistan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/4");
		
		Ag.mySelf.mRankObj.mCountry = 4;
	}
	/// <summary>
	/// Uses 248, which sits between 4 and 8 here, so the methods follow name order rather than
	/// numeric order.
	/// </summary>
	private void AlandIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/248");
		
		Ag.mySelf.mRankObj.mCountry = 248;
	}
	/// <summary>
	/// Path suffix and stored value are both 8.
	/// </summary>
	private void Albania()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/8");
		
		Ag.mySelf.mRankObj.mCountry = 8;
	}
	/// <summary>
	/// Worked case: loads "Kukki/12" and sets mCountry to 12.
	/// </summary>
	private void Algeria()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/12");
		
		Ag.mySelf.mRankObj.mCountry = 12;
	}
	/// <summary>
	/// Both steps use 16.
	/// </summary>
	private void AmericanSamoa()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/16");
		
		Ag.mySelf.mRankObj.mCountry = 16;
	}
	/// <summary>
	/// Both steps use 20.
	/// </summary>
	private void Andorra()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/20");
		
		Ag.mySelf.mRankObj.mCountry = 20;
	}
	/// <summary>
	/// Both steps use 24.
	/// </summary>
	private void Angola()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/24");
		
		Ag.mySelf.mRankObj.mCountry = 24;
	}
	/// <summary>
	/// Uses 660; three-digit numbers need no padding because the path holds the plain decimal text.
	/// </summary>
	private void Anguilla()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/660");
		
		Ag.mySelf.mRankObj.mCountry = 660;
	}
	/// <summary>
	/// Both steps use 28.
	/// </summary>
	private void Antigua()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/28");
		
		Ag.mySelf.mRankObj.mCountry = 28;
	}
	/// <summary>
	/// Both steps use 32.
	/// </summary>
	private void Argentina()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/32");
		
		Ag.mySelf.mRankObj.mCountry = 32;
	}
	/// <summary>
	/// Both steps use 51.
	/// </summary>
	private void Armenia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/51");
		
		Ag.mySelf.mRankObj.mCountry = 51;
	}
	/// <summary>
	/// Uses 533, one below the 534 that SintMaarten uses.
	/// </summary>
	private void Aruba()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/533");
		
		Ag.mySelf.mRankObj.mCountry = 533;
	}
	/// <summary>
	/// Both steps use 36.
	/// </summary>
	private void Australia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/36");
		
		Ag.mySelf.mRankObj.mCountry = 36;
	}
	/// <summary>
	/// Both steps use 40.
	/// </summary>
	private void Austria()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/40");
		
		Ag.mySelf.mRankObj.mCountry = 40;
	}
	/// <summary>
	/// Uses 31, which is lower than the 36 and 40 just above, again showing name order.
	/// </summary>
	private void Azerbaijan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/31");
		
		Ag.mySelf.mRankObj.mCountry = 31;
	}
	/// <summary>
	/// Both steps use 44.
	/// </summary>
	private void Bahamas()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/44");
		
		Ag.mySelf.mRankObj.mCountry = 44;
	}
	/// <summary>
	/// Both steps use 48.
	/// </summary>
	private void Bahrain()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/48");
		
		Ag.mySelf.mRankObj.mCountry = 48;
	}
	/// <summary>
	/// Both steps use 50.
	/// </summary>
	private void Bangladesh()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/50");
		
		Ag.mySelf.mRankObj.mCountry = 50;
	}
	/// <summary>
	/// Both steps use 52.
	/// </summary>
	private void Barbados()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/52");
		
		Ag.mySelf.mRankObj.mCountry = 52;
	}
	/// <summary>
	/// Uses 112, which breaks the rising run of its neighbours.
	/// </summary>
	private void Belarus()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/112");
		
		Ag.mySelf.mRankObj.mCountry = 112;
	}
	/// <summary>
	/// Both steps use 56.
	/// </summary>
	private void Belgium()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/56");
		
		Ag.mySelf.mRankObj.mCountry = 56;
	}
	/// <summary>
	/// Both steps use 84.
	/// </summary>
	private void Belize()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/84");
		
		Ag.mySelf.mRankObj.mCountry = 84;
	}
	/// <summary>
	/// Both steps use 204.
	/// </summary>
	private void Benin()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/204");
		
		Ag.mySelf.mRankObj.mCountry = 204;
	}
	/// <summary>
	/// Both steps use 60.
	/// </summary>
	private void Bermuda()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/60");
		
		Ag.mySelf.mRankObj.mCountry = 60;
	}
	/// <summary>
	/// Both steps use 64.
	/// </summary>
	private void Bhutan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/64");
		
		Ag.mySelf.mRankObj.mCountry = 64;
	}
	/// <summary>
	/// Both steps use 68.
	/// </summary>
	private void Bolivia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/68");
		
		Ag.mySelf.mRankObj.mCountry = 68;
	}
	/// <summary>
	/// Both steps use 70.
	/// </summary>
	private void Bosnia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/70");
		
		Ag.mySelf.mRankObj.mCountry = 70;
	}
	/// <summary>
	/// Both steps use 72.
	/// </summary>
	private void Botswana()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/72");
		
		Ag.mySelf.mRankObj.mCountry = 72;
	}
	/// <summary>
	/// Both steps use 74.
	/// </summary>
	private void Bouvet()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/74");
		
		Ag.mySelf.mRankObj.mCountry = 74;
	}
	/// <summary>
	/// Both steps use 76.
	/// </summary>
	private void Brazil()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/76");
		
		Ag.mySelf.mRankObj.mCountry = 76;
	}
	/// <summary>
	/// Both steps use 86.
	/// </summary>
	private void BritishIndian()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/86");
		
		Ag.mySelf.mRankObj.mCountry = 86;
	}
	/// <summary>
	/// Both steps use 96.
	/// </summary>
	private void BruneiDarussalam()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/96");
		
		Ag.mySelf.mRankObj.mCountry = 96;
	}
	/// <summary>
	/// Both steps use 100.
	/// </summary>
	private void Bulgaria()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/100");
		
		Ag.mySelf.mRankObj.mCountry = 100;
	}
	/// <summary>
	/// Uses 854, far above its neighbours 100 and 108.
	/// </summary>
	private void BurkinaFaso()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/854");
		
		Ag.mySelf.mRankObj.mCountry = 854;
	}
	/// <summary>
	/// Both steps use 108.
	/// </summary>
	private void Burundi()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/108");
		
		Ag.mySelf.mRankObj.mCountry = 108;
	}
	/// <summary>
	/// Both steps use 116.
	/// </summary>
	private void Cambodia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/116");
		
		Ag.mySelf.mRankObj.mCountry = 116;
	}
	/// <summary>
	/// Both steps use 120.
	/// </summary>
	private void Cameroon()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/120");
		
		Ag.mySelf.mRankObj.mCountry = 120;
	}
	/// <summary>
	/// Both steps use 124.
	/// </summary>
	private void Canada()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/124");
		
		Ag.mySelf.mRankObj.mCountry = 124;
	}
	/// <summary>
	/// Both steps use 132.
	/// </summary>
	private void CapeVerde()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/132");
		
		Ag.mySelf.mRankObj.mCountry = 132;
	}
	/// <summary>
	/// Both steps use 136.
	/// </summary>
	private void CaymanIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/136");
		
		Ag.mySelf.mRankObj.mCountry = 136;
	}
	/// <summary>
	/// Both steps use 140.
	/// </summary>
	private void CentralAfricanRepublic()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/140");
		
		Ag.mySelf.mRankObj.mCountry = 140;
	}
	/// <summary>
	/// Both steps use 148.
	/// </summary>
	private void Chad()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/148");
		
		Ag.mySelf.mRankObj.mCountry = 148;
	}
	/// <summary>
	/// Both steps use 152.
	/// </summary>
	private void Chile()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/152");
		
		Ag.mySelf.mRankObj.mCountry = 152;
	}
	/// <summary>
	/// Both steps use 156.
	/// </summary>
	private void China()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/156");
		
		Ag.mySelf.mRankObj.mCountry = 156;
	}
	/// <summary>
	/// Both steps use 162.
	/// </summary>
	private void ChristmasIsland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/162");
		
		Ag.mySelf.mRankObj.mCountry = 162;
	}
	/// <summary>
	/// Both steps use 166.
	/// </summary>
	private void Cocos()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/166");
		
		Ag.mySelf.mRankObj.mCountry = 166;
	}
	/// <summary>
	/// Both steps use 170.
	/// </summary>
	private void Colombia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/170");
		
		Ag.mySelf.mRankObj.mCountry = 170;
	}
	/// <summary>
	/// Uses 174; Mayotte further down uses the next number, 175.
	/// </summary>
	private void Comoros()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/174");
		
		Ag.mySelf.mRankObj.mCountry = 174;
	}
	/// <summary>
	/// Both steps use 178.
	/// </summary>
	private void Congo()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/178");
		
		Ag.mySelf.mRankObj.mCountry = 178;
	}
	/// <summary>
	/// Uses 180, two above Congo's 178; callers must use the exact method name to get one or the
	/// other.
	/// </summary>
	private void CongotheDemocratic()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/180");
		
		Ag.mySelf.mRankObj.mCountry = 180;
	}
	/// <summary>
	/// Both steps use 184.
	/// </summary>
	private void CookIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/184");
		
		Ag.mySelf.mRankObj.mCountry = 184;
	}
	/// <summary>
	/// Both steps use 188.
	/// </summary>
	private void CostaRica()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/188");
		
		Ag.mySelf.mRankObj.mCountry = 188;
	}
	/// <summary>
	/// Both steps use 384.
	/// </summary>
	private void CotedIvoire()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/384");
		
		Ag.mySelf.mRankObj.mCountry = 384;
	}
	/// <summary>
	/// Both steps use 191.
	/// </summary>
	private void Croatia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/191");
		
		Ag.mySelf.mRankObj.mCountry = 191;
	}
	/// <summary>
	/// Both steps use 192.
	/// </summary>
	private void Cuba()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/192");
		
		Ag.mySelf.mRankObj.mCountry = 192;
	}
	/// <summary>
	/// Uses 531, close to Aruba's 533 in value though far away in the file.
	/// </summary>
	private void Curacao()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/531");
		
		Ag.mySelf.mRankObj.mCountry = 531;
	}
	/// <summary>
	/// Both steps use 196.
	/// </summary>
	private void Cyprus()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/196");
		
		Ag.mySelf.mRankObj.mCountry = 196;
	}
	/// <summary>
	/// Both steps use 203.
	/// </summary>
	private void CzechRepublic()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/203");
		
		Ag.mySelf.mRankObj.mCountry = 203;
	}
	/// <summary>
	/// Both steps use 208.
	/// </summary>
	private void Denmark()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/208");
		
		Ag.mySelf.mRankObj.mCountry = 208;
	}
	/// <summary>
	/// Both steps use 262.
	/// </summary>
	private void Djibouti()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/262");
		
		Ag.mySelf.mRankObj.mCountry = 262;
	}
	/// <summary>
	/// Uses 212; Dominican, the next method, differs by one letter and stores 214.
	/// </summary>
	private void Dominica()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/212");
		
		Ag.mySelf.mRankObj.mCountry = 212;
	}
	/// <summary>
	/// Uses 214, not the 212 of Dominica above.
	/// </summary>
	private void Dominican()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/214");
		
		Ag.mySelf.mRankObj.mCountry = 214;
	}
	/// <summary>
	/// Both steps use 218.
	/// </summary>
	private void Ecuador()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/218");
		
		Ag.mySelf.mRankObj.mCountry = 218;
	}
	/// <summary>
	/// Both steps use 818.
	/// </summary>
	private void Egypt()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/818");
		
		Ag.mySelf.mRankObj.mCountry = 818;
	}
	/// <summary>
	/// Both steps use 222.
	/// </summary>
	private void ElSalvador()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/222");
		
		Ag.mySelf.mRankObj.mCountry = 222;
	}
	/// <summary>
	/// Both steps use 226.
	/// </summary>
	private void EquatorialGuinea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/226");
		
		Ag.mySelf.mRankObj.mCountry = 226;
	}
	/// <summary>
	/// Both steps use 232.
	/// </summary>
	private void Eritrea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/232");
		
		Ag.mySelf.mRankObj.mCountry = 232;
	}
	/// <summary>
	/// Both steps use 233.
	/// </summary>
	private void Estonia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/233");
		
		Ag.mySelf.mRankObj.mCountry = 233;
	}
	/// <summary>
	/// Uses 231, lower than the two methods before it.
	/// </summary>
	private void Ethiopia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/231");
		
		Ag.mySelf.mRankObj.mCountry = 231;
	}
	/// <summary>
	/// Both steps use 238.
	/// </summary>
	private void Falkland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/238");
		
		Ag.mySelf.mRankObj.mCountry = 238;
	}
	/// <summary>
	/// Both steps use 234.
	/// </summary>
	private void FaroeIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/234");
		
		Ag.mySelf.mRankObj.mCountry = 234;
	}
	/// <summary>
	/// Both steps use 242.
	/// </summary>
	private void Fiji()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/242");
		
		Ag.mySelf.mRankObj.mCountry = 242;
	}
	/// <summary>
	/// Both steps use 246.
	/// </summary>
	private void Finland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/246");
		
		Ag.mySelf.mRankObj.mCountry = 246;
	}
	/// <summary>
	/// Both steps use 250.
	/// </summary>
	private void France()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/250");
		
		Ag.mySelf.mRankObj.mCountry = 250;
	}
	/// <summary>
	/// Both steps use 254.
	/// </summary>
	private void FrenchGuiana()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/254");
		
		Ag.mySelf.mRankObj.mCountry = 254;
	}
	/// <summary>
	/// Both steps use 258.
	/// </summary>
	private void FrenchPolynesia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/258");
		
		Ag.mySelf.mRankObj.mCountry = 258;
	}
	/// <summary>
	/// Both steps use 260.
	/// </summary>
	private void FrenchSouthernTerritories()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/260");
		
		Ag.mySelf.mRankObj.mCountry = 260;
	}
	/// <summary>
	/// Both steps use 266.
	/// </summary>
	private void Gabon()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/266");
		
		Ag.mySelf.mRankObj.mCountry = 266;
	}
	/// <summary>
	/// Both steps use 270.
	/// </summary>
	private void Gambia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/270");
		
		Ag.mySelf.mRankObj.mCountry = 270;
	}
	/// <summary>
	/// Uses 268, which sits between Gabon's 266 and Gambia's 270.
	/// </summary>
	private void Georgia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/268");
		
		Ag.mySelf.mRankObj.mCountry = 268;
	}
	/// <summary>
	/// Both steps use 276.
	/// </summary>
	private void Germany()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/276");
		
		Ag.mySelf.mRankObj.mCountry = 276;
	}
	/// <summary>
	/// Both steps use 288.
	/// </summary>
	private void Ghana()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/288");
		
		Ag.mySelf.mRankObj.mCountry = 288;
	}
	/// <summary>
	/// Both steps use 292.
	/// </summary>
	private void Gibraltar()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/292");
		
		Ag.mySelf.mRankObj.mCountry = 292;
	}
	/// <summary>
	/// Both steps use 300.
	/// </summary>
	private void Greece()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/300");
		
		Ag.mySelf.mRankObj.mCountry = 300;
	}
	/// <summary>
	/// Both steps use 304.
	/// </summary>
	private void Greenland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/304");
		
		Ag.mySelf.mRankObj.mCountry = 304;
	}
	/// <summary>
	/// Both steps use 308.
	/// </summary>
	private void Grenada()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/308");
		
		Ag.mySelf.mRankObj.mCountry = 308;
	}
	/// <summary>
	/// Both steps use 312.
	/// </summary>
	private void Guadeloupe()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/312");
		
		Ag.mySelf.mRankObj.mCountry = 312;
	}
	/// <summary>
	/// Both steps use 316.
	/// </summary>
	private void Guam()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/316");
		
		Ag.mySelf.mRankObj.mCountry = 316;
	}
	/// <summary>
	/// Both steps use 320.
	/// </summary>
	private void Guatemala()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/320");
		
		Ag.mySelf.mRankObj.mCountry = 320;
	}
	/// <summary>
	/// Both steps use 831, one of three neighbouring values with Jersey 832 and IsleofMan 833.
	/// </summary>
	private void Guernsey()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/831");
		
		Ag.mySelf.mRankObj.mCountry = 831;
	}
	/// <summary>
	/// Both steps use 324.
	/// </summary>
	private void Guinea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/324");
		
		Ag.mySelf.mRankObj.mCountry = 324;
	}
	/// <summary>
	/// Both steps use 624.
	/// </summary>
	private void GuineaBissau()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/624");
		
		Ag.mySelf.mRankObj.mCountry = 624;
	}
	/// <summary>
	/// Both steps use 328.
	/// </summary>
	private void Guyana()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/328");
		
		Ag.mySelf.mRankObj.mCountry = 328;
	}
	/// <summary>
	/// Both steps use 332.
	/// </summary>
	private void Haiti()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/332");
		
		Ag.mySelf.mRankObj.mCountry = 332;
	}
	/// <summary>
	/// Both steps use 336.
	/// </summary>
	private void HolySee()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/336");
		
		Ag.mySelf.mRankObj.mCountry = 336;
	}
	/// <summary>
	/// Both steps use 340.
	/// </summary>
	private void Honduras()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/340");
		
		Ag.mySelf.mRankObj.mCountry = 340;
	}
	/// <summary>
	/// Both steps use 344.
	/// </summary>
	private void HongKong()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/344");
		
		Ag.mySelf.mRankObj.mCountry = 344;
	}
	/// <summary>
	/// Both steps use 348.
	/// </summary>
	private void Hungary()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/348");
		
		Ag.mySelf.mRankObj.mCountry = 348;
	}
	/// <summary>
	/// Both steps use 352.
	/// </summary>
	private void Iceland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/352");
		
		Ag.mySelf.mRankObj.mCountry = 352;
	}
	/// <summary>
	/// Both steps use 356.
	/// </summary>
	private void India()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/356");
		
		Ag.mySelf.mRankObj.mCountry = 356;
	}
	/// <summary>
	/// Both steps use 360.
	/// </summary>
	private void Indonesia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/360");
		
		Ag.mySelf.mRankObj.mCountry = 360;
	}
	/// <summary>
	/// Both steps use 364.
	/// </summary>
	private void Iran()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/364");
		
		Ag.mySelf.mRankObj.mCountry = 364;
	}
	/// <summary>
	/// Both steps use 368.
	/// </summary>
	private void Iraq()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/368");
		
		Ag.mySelf.mRankObj.mCountry = 368;
	}
	/// <summary>
	/// Both steps use 372.
	/// </summary>
	private void Ireland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/372");
		
		Ag.mySelf.mRankObj.mCountry = 372;
	}
	/// <summary>
	/// Both steps use 833.
	/// </summary>
	private void IsleofMan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/833");
		
		Ag.mySelf.mRankObj.mCountry = 833;
	}
	/// <summary>
	/// Both steps use 376.
	/// </summary>
	private void Israel()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/376");
		
		Ag.mySelf.mRankObj.mCountry = 376;
	}
	/// <summary>
	/// Both steps use 380.
	/// </summary>
	private void Italy()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/380");
		
		Ag.mySelf.mRankObj.mCountry = 380;
	}
	/// <summary>
	/// Both steps use 388.
	/// </summary>
	private void Jamaica()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/388");
		
		Ag.mySelf.mRankObj.mCountry = 388;
	}
	/// <summary>
	/// Both steps use 392.
	/// </summary>
	private void Japan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/392");
		
		Ag.mySelf.mRankObj.mCountry = 392;
	}
	/// <summary>
	/// Both steps use 832.
	/// </summary>
	private void Jersey()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/832");
		
		Ag.mySelf.mRankObj.mCountry = 832;
	}
	/// <summary>
	/// Both steps use 400.
	/// </summary>
	private void Jordan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/400");
		
		Ag.mySelf.mRankObj.mCountry = 400;
	}
	/// <summary>
	/// Uses 398, just below Jordan's 400 above it.
	/// </summary>
	private void Kazakhstan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/398");
		
		Ag.mySelf.mRankObj.mCountry = 398;
	}
	/// <summary>
	/// Both steps use 404.
	/// </summary>
	private void Kenya()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/404");
		
		Ag.mySelf.mRankObj.mCountry = 404;
	}
	/// <summary>
	/// Uses 296, lower than every method around it.
	/// </summary>
	private void Kiribati()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/296");
		
		Ag.mySelf.mRankObj.mCountry = 296;
	}
	/// <summary>
	/// Both steps use 408.
	/// </summary>
	private void NorthKorea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/408");
		
		Ag.mySelf.mRankObj.mCountry = 408;
	}
	/// <summary>
	/// Uses 410, two above NorthKorea's 408.
	/// </summary>
	private void SouthKorea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/410");
		
		Ag.mySelf.mRankObj.mCountry = 410;
	}
	/// <summary>
	/// Both steps use 414.
	/// </summary>
	private void Kuwait()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/414");
		
		Ag.mySelf.mRankObj.mCountry = 414;
	}
	/// <summary>
	/// Both steps use 417.
	/// </summary>
	private void Kyrgyzstan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/417");
		
		Ag.mySelf.mRankObj.mCountry = 417;
	}
	/// <summary>
	/// Both steps use 418.
	/// </summary>
	private void Lao()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/418");
		
		Ag.mySelf.mRankObj.mCountry = 418;
	}
	/// <summary>
	/// Both steps use 428.
	/// </summary>
	private void Latvia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/428");
		
		Ag.mySelf.mRankObj.mCountry = 428;
	}
	/// <summary>
	/// Both steps use 422.
	/// </summary>
	private void Lebanon()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/422");
		
		Ag.mySelf.mRankObj.mCountry = 422;
	}
	/// <summary>
	/// Both steps use 426.
	/// </summary>
	private void Lesotho()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/426");
		
		Ag.mySelf.mRankObj.mCountry = 426;
	}
	/// <summary>
	/// Both steps use 430.
	/// </summary>
	private void Liberia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/430");
		
		Ag.mySelf.mRankObj.mCountry = 430;
	}
	/// <summary>
	/// Both steps use 434.
	/// </summary>
	private void Libya()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/434");
		
		Ag.mySelf.mRankObj.mCountry = 434;
	}
	/// <summary>
	/// Both steps use 438.
	/// </summary>
	private void Liechtenstein()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/438");
		
		Ag.mySelf.mRankObj.mCountry = 438;
	}
	/// <summary>
	/// Both steps use 440.
	/// </summary>
	private void Lithuania()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/440");
		
		Ag.mySelf.mRankObj.mCountry = 440;
	}
	/// <summary>
	/// Both steps use 442.
	/// </summary>
	private void Luxembourg()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/442");
		
		Ag.mySelf.mRankObj.mCountry = 442;
	}
	/// <summary>
	/// Both steps use 446.
	/// </summary>
	private void Macao()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/446");
		
		Ag.mySelf.mRankObj.mCountry = 446;
	}
	/// <summary>
	/// Both steps use 807.
	/// </summary>
	private void Macedonia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/807");
		
		Ag.mySelf.mRankObj.mCountry = 807;
	}
	/// <summary>
	/// Both steps use 450.
	/// </summary>
	private void Madagascar()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/450");
		
		Ag.mySelf.mRankObj.mCountry = 450;
	}
	/// <summary>
	/// Both steps use 454.
	/// </summary>
	private void Malawi()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/454");
		
		Ag.mySelf.mRankObj.mCountry = 454;
	}
	/// <summary>
	/// Both steps use 458.
	/// </summary>
	private void Malaysia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/458");
		
		Ag.mySelf.mRankObj.mCountry = 458;
	}
	/// <summary>
	/// Both steps use 462.
	/// </summary>
	private void Maldives()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/462");
		
		Ag.mySelf.mRankObj.mCountry = 462;
	}
	/// <summary>
	/// Both steps use 466.
	/// </summary>
	private void Mali()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/466");
		
		Ag.mySelf.mRankObj.mCountry = 466;
	}
	/// <summary>
	/// Both steps use 470.
	/// </summary>
	private void Malta()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/470");
		
		Ag.mySelf.mRankObj.mCountry = 470;
	}
	/// <summary>
	/// Uses 584, next to Micronesia's 583 and Palau's 585 in value.
	/// </summary>
	private void Marshall()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/584");
		
		Ag.mySelf.mRankObj.mCountry = 584;
	}
	/// <summary>
	/// Both steps use 474.
	/// </summary>
	private void Martinique()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/474");
		
		Ag.mySelf.mRankObj.mCountry = 474;
	}
	/// <summary>
	/// Both steps use 478.
	/// </summary>
	private void Mauritania()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/478");
		
		Ag.mySelf.mRankObj.mCountry = 478;
	}
	/// <summary>
	/// Both steps use 480.
	/// </summary>
	private void Mauritius()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/480");
		
		Ag.mySelf.mRankObj.mCountry = 480;
	}
	/// <summary>
	/// Uses 175, one above Comoros's 174.
	/// </summary>
	private void Mayotte()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/175");
		
		Ag.mySelf.mRankObj.mCountry = 175;
	}
	/// <summary>
	/// Both steps use 484.
	/// </summary>
	private void Mexico()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/484");
		
		Ag.mySelf.mRankObj.mCountry = 484;
	}
	/// <summary>
	/// Both steps use 583.
	/// </summary>
	private void Micronesia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/583");
		
		Ag.mySelf.mRankObj.mCountry = 583;
	}
	/// <summary>
	/// Both steps use 498.
	/// </summary>
	private void Moldova()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/498");
		
		Ag.mySelf.mRankObj.mCountry = 498;
	}
	/// <summary>
	/// Both steps use 492.
	/// </summary>
	private void Monaco()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/492");
		
		Ag.mySelf.mRankObj.mCountry = 492;
	}
	/// <summary>
	/// Both steps use 496.
	/// </summary>
	private void Mongolia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/496");
		
		Ag.mySelf.mRankObj.mCountry = 496;
	}
	/// <summary>
	/// Both steps use 499.
	/// </summary>
	private void Montenegro()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/499");
		
		Ag.mySelf.mRankObj.mCountry = 499;
	}
	/// <summary>
	/// Both steps use 500.
	/// </summary>
	private void Montserrat()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/500");
		
		Ag.mySelf.mRankObj.mCountry = 500;
	}
	/// <summary>
	/// Both steps use 504.
	/// </summary>
	private void Morocco()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/504");
		
		Ag.mySelf.mRankObj.mCountry = 504;
	}
	/// <summary>
	/// Both steps use 508.
	/// </summary>
	private void Mozambique()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/508");
		
		Ag.mySelf.mRankObj.mCountry = 508;
	}
	/// <summary>
	/// Uses 104, far below the 500s around it.
	/// </summary>
	private void Myanmar()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/104");
		
		Ag.mySelf.mRankObj.mCountry = 104;
	}
	/// <summary>
	/// Both steps use 516.
	/// </summary>
	private void Namibia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/516");
		
		Ag.mySelf.mRankObj.mCountry = 516;
	}
	/// <summary>
	/// Both steps use 520.
	/// </summary>
	private void Nauru()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/520");
		
		Ag.mySelf.mRankObj.mCountry = 520;
	}
	/// <summary>
	/// Both steps use 524.
	/// </summary>
	private void Nepal()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/524");
		
		Ag.mySelf.mRankObj.mCountry = 524;
	}
	/// <summary>
	/// Both steps use 528.
	/// </summary>
	private void Netherlands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/528");
		
		Ag.mySelf.mRankObj.mCountry = 528;
	}
	/// <summary>
	/// Both steps use 540.
	/// </summary>
	private void NewCaledonia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/540");
		
		Ag.mySelf.mRankObj.mCountry = 540;
	}
	/// <summary>
	/// Both steps use 554.
	/// </summary>
	private void NewZealand()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/554");
		
		Ag.mySelf.mRankObj.mCountry = 554;
	}
	/// <summary>
	/// Both steps use 558.
	/// </summary>
	private void Nicaragua()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/558");
		
		Ag.mySelf.mRankObj.mCountry = 558;
	}
	/// <summary>
	/// Both steps use 562.
	/// </summary>
	private void Niger()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/562");
		
		Ag.mySelf.mRankObj.mCountry = 562;
	}
	/// <summary>
	/// Both steps use 566.
	/// </summary>
	private void Nigeria()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/566");
		
		Ag.mySelf.mRankObj.mCountry = 566;
	}
	/// <summary>
	/// Both steps use 570.
	/// </summary>
	private void Niue()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/570");
		
		Ag.mySelf.mRankObj.mCountry = 570;
	}
	/// <summary>
	/// Both steps use 574.
	/// </summary>
	private void Norfolk()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/574");
		
		Ag.mySelf.mRankObj.mCountry = 574;
	}
	/// <summary>
	/// Both steps use 580.
	/// </summary>
	private void NorthernMarianaIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/580");
		
		Ag.mySelf.mRankObj.mCountry = 580;
	}
	/// <summary>
	/// Uses 578, lower than the 580 just above it.
	/// </summary>
	private void Norway()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/578");
		
		Ag.mySelf.mRankObj.mCountry = 578;
	}
	/// <summary>
	/// Both steps use 512.
	/// </summary>
	private void Oman()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/512");
		
		Ag.mySelf.mRankObj.mCountry = 512;
	}
	/// <summary>
	/// Both steps use 586.
	/// </summary>
	private void Pakistan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/586");
		
		Ag.mySelf.mRankObj.mCountry = 586;
	}
	/// <summary>
	/// Both steps use 585.
	/// </summary>
	private void Palau()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/585");
		
		Ag.mySelf.mRankObj.mCountry = 585;
	}
	/// <summary>
	/// Both steps use 591.
	/// </summary>
	private void Panama()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/591");
		
		Ag.mySelf.mRankObj.mCountry = 591;
	}
	/// <summary>
	/// Both steps use 598.
	/// </summary>
	private void PapuaNewGuinea()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/598");
		
		Ag.mySelf.mRankObj.mCountry = 598;
	}
	/// <summary>
	/// Both steps use 600.
	/// </summary>
	private void Paraguay()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/600");
		
		Ag.mySelf.mRankObj.mCountry = 600;
	}
	/// <summary>
	/// Both steps use 604.
	/// </summary>
	private void Peru()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/604");
		
		Ag.mySelf.mRankObj.mCountry = 604;
	}
	/// <summary>
	/// Both steps use 608.
	/// </summary>
	private void Philippines()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/608");
		
		Ag.mySelf.mRankObj.mCountry = 608;
	}
	/// <summary>
	/// Both steps use 612.
	/// </summary>
	private void Pitcairn()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/612");
		
		Ag.mySelf.mRankObj.mCountry = 612;
	}
	/// <summary>
	/// Both steps use 616.
	/// </summary>
	private void Poland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/616");
		
		Ag.mySelf.mRankObj.mCountry = 616;
	}
	/// <summary>
	/// Both steps use 620.
	/// </summary>
	private void Portugal()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/620");
		
		Ag.mySelf.mRankObj.mCountry = 620;
	}
	/// <summary>
	/// Both steps use 630.
	/// </summary>
	private void Puerto()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/630");
		
		Ag.mySelf.mRankObj.mCountry = 630;
	}
	/// <summary>
	/// Both steps use 634.
	/// </summary>
	private void Qatar()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/634");
		
		Ag.mySelf.mRankObj.mCountry = 634;
	}
	/// <summary>
	/// Both steps use 642.
	/// </summary>
	private void Romania()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/642");
		
		Ag.mySelf.mRankObj.mCountry = 642;
	}
	/// <summary>
	/// Uses 643, one above Romania's 642.
	/// </summary>
	private void RussianFederation()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/643");
		
		Ag.mySelf.mRankObj.mCountry = 643;
	}
	/// <summary>
	/// Both steps use 646.
	/// </summary>
	private void Rwanda()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/646");
		
		Ag.mySelf.mRankObj.mCountry = 646;
	}
	/// <summary>
	/// Both steps use 652.
	/// </summary>
	private void SaintBarthlemy()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/652");
		
		Ag.mySelf.mRankObj.mCountry = 652;
	}
	/// <summary>
	/// Both steps use 654.
	/// </summary>
	private void SaintHelena()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/654");
		
		Ag.mySelf.mRankObj.mCountry = 654;
	}
	/// <summary>
	/// Both steps use 659.
	/// </summary>
	private void SaintKitts()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/659");
		
		Ag.mySelf.mRankObj.mCountry = 659;
	}
	/// <summary>
	/// Both steps use 662.
	/// </summary>
	private void SaintLucia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/662");
		
		Ag.mySelf.mRankObj.mCountry = 662;
	}
	/// <summary>
	/// Both steps use 666.
	/// </summary>
	private void SaintPierre()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/666");
		
		Ag.mySelf.mRankObj.mCountry = 666;
	}
	/// <summary>
	/// Both steps use 670.
	/// </summary>
	private void SaintVincentandtheGrenadines()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/670");
		
		Ag.mySelf.mRankObj.mCountry = 670;
	}
	/// <summary>
	/// Uses 882, far above its neighbours in the 600s.
	/// </summary>
	private void Samoa()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/882");
		
		Ag.mySelf.mRankObj.mCountry = 882;
	}
	/// <summary>
	/// Both steps use 674.
	/// </summary>
	private void SanMarino()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/674");
		
		Ag.mySelf.mRankObj.mCountry = 674;
	}
	/// <summary>
	/// Both steps use 678.
	/// </summary>
	private void SaoTomeandPrincipe()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/678");
		
		Ag.mySelf.mRankObj.mCountry = 678;
	}
	/// <summary>
	/// Both steps use 682.
	/// </summary>
	private void Saudi()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/682");
		
		Ag.mySelf.mRankObj.mCountry = 682;
	}
	/// <summary>
	/// Both steps use 686.
	/// </summary>
	private void Senegal()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/686");
		
		Ag.mySelf.mRankObj.mCountry = 686;
	}
	/// <summary>
	/// Both steps use 688.
	/// </summary>
	private void Serbia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/688");
		
		Ag.mySelf.mRankObj.mCountry = 688;
	}
	/// <summary>
	/// Both steps use 690.
	/// </summary>
	private void Seychelles()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/690");
		
		Ag.mySelf.mRankObj.mCountry = 690;
	}
	/// <summary>
	/// Both steps use 694.
	/// </summary>
	private void SierraLeone()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/694");
		
		Ag.mySelf.mRankObj.mCountry = 694;
	}
	/// <summary>
	/// Both steps use 702.
	/// </summary>
	private void Singapore()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/702");
		
		Ag.mySelf.mRankObj.mCountry = 702;
	}
	/// <summary>
	/// Uses 534, one above Aruba's 533.
	/// </summary>
	private void SintMaarten()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/534");
		
		Ag.mySelf.mRankObj.mCountry = 534;
	}
	/// <summary>
	/// Both steps use 703.
	/// </summary>
	private void Slovakia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/703");
		
		Ag.mySelf.mRankObj.mCountry = 703;
	}
	/// <summary>
	/// Uses 705; VietNam further down takes 704, the value between this one and Slovakia's.
	/// </summary>
	private void Slovenia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/705");
		
		Ag.mySelf.mRankObj.mCountry = 705;
	}
	/// <summary>
	/// Uses 90; its path "Kukki/90" has only two digits.
	/// </summary>
	private void Solomon()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/90");
		
		Ag.mySelf.mRankObj.mCountry = 90;
	}
	/// <summary>
	/// Both steps use 706.
	/// </summary>
	private void Somalia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/706");
		
		Ag.mySelf.mRankObj.mCountry = 706;
	}
	/// <summary>
	/// Both steps use 710.
	/// </summary>
	private void SouthAfrica()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/710");
		
		Ag.mySelf.mRankObj.mCountry = 710;
	}
	/// <summary>
	/// Uses 239, one above Falkland's 238.
	/// </summary>
	private void SouthGeorgia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/239");
		
		Ag.mySelf.mRankObj.mCountry = 239;
	}
	/// <summary>
	/// Uses 728, one below Sudan's 729.
	/// </summary>
	private void SouthSudan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/728");
		
		Ag.mySelf.mRankObj.mCountry = 728;
	}
	/// <summary>
	/// Both steps use 724.
	/// </summary>
	private void Spain()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/724");
		
		Ag.mySelf.mRankObj.mCountry = 724;
	}
	/// <summary>
	/// Both steps use 144.
	/// </summary>
	private void SriLanka()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/144");
		
		Ag.mySelf.mRankObj.mCountry = 144;
	}
	/// <summary>
	/// Both steps use 729.
	/// </summary>
	private void Sudan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/729");
		
		Ag.mySelf.mRankObj.mCountry = 729;
	}
	/// <summary>
	/// Both steps use 740.
	/// </summary>
	private void Suriname()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/740");
		
		Ag.mySelf.mRankObj.mCountry = 740;
	}
	/// <summary>
	/// Both steps use 748.
	/// </summary>
	private void Swaziland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/748");
		
		Ag.mySelf.mRankObj.mCountry = 748;
	}
	/// <summary>
	/// Both steps use 752.
	/// </summary>
	private void Sweden()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/752");
		
		Ag.mySelf.mRankObj.mCountry = 752;
	}
	/// <summary>
	/// Both steps use 756.
	/// </summary>
	private void Switzerland()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/756");
		
		Ag.mySelf.mRankObj.mCountry = 756;
	}
	/// <summary>
	/// Both steps use 760.
	/// </summary>
	private void SyrianArabRepublic()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/760");
		
		Ag.mySelf.mRankObj.mCountry = 760;
	}
	/// <summary>
	/// Uses 158, two above China's 156.
	/// </summary>
	private void TaiwanProvinceofChina()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/158");
		
		Ag.mySelf.mRankObj.mCountry = 158;
	}
	/// <summary>
	/// Both steps use 762.
	/// </summary>
	private void Tajikistan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/762");
		
		Ag.mySelf.mRankObj.mCountry = 762;
	}
	/// <summary>
	/// Both steps use 834.
	/// </summary>
	private void Tanzania()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/834");
		
		Ag.mySelf.mRankObj.mCountry = 834;
	}
	/// <summary>
	/// Both steps use 764.
	/// </summary>
	private void Thailand()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/764");
		
		Ag.mySelf.mRankObj.mCountry = 764;
	}
	/// <summary>
	/// Uses 626, two above GuineaBissau's 624.
	/// </summary>
	private void Timor()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/626");
		
		Ag.mySelf.mRankObj.mCountry = 626;
	}
	/// <summary>
	/// Both steps use 768.
	/// </summary>
	private void Togo()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/768");
		
		Ag.mySelf.mRankObj.mCountry = 768;
	}
	/// <summary>
	/// Both steps use 772.
	/// </summary>
	private void Tokelau()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/772");
		
		Ag.mySelf.mRankObj.mCountry = 772;
	}
	/// <summary>
	/// Both steps use 776.
	/// </summary>
	private void Tonga()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/776");
		
		Ag.mySelf.mRankObj.mCountry = 776;
	}
	/// <summary>
	/// Both steps use 780.
	/// </summary>
	private void Trinidad()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/780");
		
		Ag.mySelf.mRankObj.mCountry = 780;
	}
	/// <summary>
	/// Both steps use 788.
	/// </summary>
	private void Tunisia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/788");
		
		Ag.mySelf.mRankObj.mCountry = 788;
	}
	/// <summary>
	/// Both steps use 792.
	/// </summary>
	private void Turkey()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/792");
		
		Ag.mySelf.mRankObj.mCountry = 792;
	}
	/// <summary>
	/// Both steps use 795.
	/// </summary>
	private void Turkmenistan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/795");
		
		Ag.mySelf.mRankObj.mCountry = 795;
	}
	/// <summary>
	/// Both steps use 796.
	/// </summary>
	private void TurksandCaicosIslands()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/796");
		
		Ag.mySelf.mRankObj.mCountry = 796;
	}
	/// <summary>
	/// Both steps use 798.
	/// </summary>
	private void Tuvalu()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/798");
		
		Ag.mySelf.mRankObj.mCountry = 798;
	}
	/// <summary>
	/// Both steps use 800.
	/// </summary>
	private void Uganda()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/800");
		
		Ag.mySelf.mRankObj.mCountry = 800;
	}
	/// <summary>
	/// Both steps use 804.
	/// </summary>
	private void Ukraine()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/804");
		
		Ag.mySelf.mRankObj.mCountry = 804;
	}
	/// <summary>
	/// Uses 784, and sits out of name order among the U methods.
	/// </summary>
	private void ArabEmirates()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/784");
		
		Ag.mySelf.mRankObj.mCountry = 784;
	}
	/// <summary>
	/// Both steps use 826.
	/// </summary>
	private void UnitedKingdom()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/826");
		
		Ag.mySelf.mRankObj.mCountry = 826;
	}
	/// <summary>
	/// Both steps use 840.
	/// </summary>
	private void UnitedStates()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/840");
		
		Ag.mySelf.mRankObj.mCountry = 840;
	}
	/// <summary>
	/// Both steps use 858.
	/// </summary>
	private void Uruguay()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/858");
		
		Ag.mySelf.mRankObj.mCountry = 858;
	}
	/// <summary>
	/// Both steps use 860.
	/// </summary>
	private void Uzbekistan()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/860");
		
		Ag.mySelf.mRankObj.mCountry = 860;
	}
	/// <summary>
	/// Both steps use 548.
	/// </summary>
	private void Vanuatu()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/548");
		
		Ag.mySelf.mRankObj.mCountry = 548;
	}
	/// <summary>
	/// Both steps use 862.
	/// </summary>
	private void Venezuela()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/862");
		
		Ag.mySelf.mRankObj.mCountry = 862;
	}
	/// <summary>
	/// Both steps use 704.
	/// </summary>
	private void VietNam()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/704");
		
		Ag.mySelf.mRankObj.mCountry = 704;
	}
	/// <summary>
	/// Both steps use 92.
	/// </summary>
	private void VirginIslandBritish()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/92");
		
		Ag.mySelf.mRankObj.mCountry = 92;
	}
	/// <summary>
	/// Uses 850, which differs from VirginIslandBritish's 92 although the names differ only at the
	/// end.
	/// </summary>
	private void VirginIslandUS()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/850");
		
		Ag.mySelf.mRankObj.mCountry = 850;
	}
	/// <summary>
	/// Both steps use 876.
	/// </summary>
	private void WallisandFutuna()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/876");
		
		Ag.mySelf.mRankObj.mCountry = 876;
	}
	/// <summary>
	/// Both steps use 887.
	/// </summary>
	private void Yemen()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/887");
		
		Ag.mySelf.mRankObj.mCountry = 887;
	}
	/// <summary>
	/// Uses 894, the largest number in this class.
	/// </summary>
	private void Zambia()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/894");
		
		Ag.mySelf.mRankObj.mCountry = 894;
	}
	/// <summary>
	/// Last method in the class; it uses 716, so the final method does not hold the largest number.
	/// </summary>
	private void Zimbabwe()
	{
	
		this.CountryFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load ("Kukki/716");
		
		Ag.mySelf.mRankObj.mCountry = 716;
	}
}
