/*
 * Runs a uniform editor screen where the player picks a style and a back and line colour for the
 * shirt, pants and socks of either the kicker or the goalkeeper. Start reads the stored settings,
 * then Gameinit looks up the UI by scene path, instantiates both player models and loads the first
 * textures. Button handlers write the style into mR, the back colour into mG and the line colour
 * into mB of the selected part's AmTexture, and SelectColor loads the matching Texture2D from
 * Resources. Update then pushes those textures onto the visible model and shows the right item
 * panel each frame. The settings are saved through Ac.WriteMyselfTexture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu_Edit : MonoBehaviour {

	
	public Ag mgGlobal ;
	
	
	private int r ;
	private int g ;
	private int b ;
	
	public float hSliderValue = 0.0f;
	public Color moColor;
	
	private List<GameObject> ArrKickKpBarSel = new List<GameObject>() ;
	private List<GameObject> ArrShirtsPants = new List<GameObject>();
	private List<GameObject> ArrKeeper = new List<GameObject>();
	private List<GameObject> ArrKicker = new List<GameObject>();
	/// <summary>
	/// The six item panels in the order kicker shirts, pants, socks, then keeper shirts, pants,
	/// socks; mSelectListKicker and mSelectListKeeper hold indexes 0-5 into this list.
	/// </summary>
	private List<GameObject> ArrItemList = new List<GameObject>();
	/// <summary>
	/// Background sprites of the eight back and line colour buttons, index 0 for button 1;
	/// SelectedBackColor and SelectedlineColor swap their sprite names to mark one of them.
	/// </summary>
	private List<GameObject> ArrBackColor = new List<GameObject>();
	private List<GameObject> ArrLineColor = new List<GameObject>();
	/// <summary>
	/// Background sprites of the style buttons for each part, in button order: four each for kicker
	/// shirts, kicker pants and keeper pants, three for keeper shirts, two for each socks list.
	/// </summary>
	private List<GameObject> ArrKickerShirts = new List<GameObject>();
	private List<GameObject> ArrKickerPants = new List<GameObject>();
	private List<GameObject> ArrKickerSocks = new List<GameObject>();
	private List<GameObject> ArrKeeperShirts = new List<GameObject>();
	private List<GameObject> ArrKeeperPants = new List<GameObject>();
	private List<GameObject> ArrKeeperSocks = new List<GameObject>();
	
	//Kicker&Keeper Obj
	public GameObject mAg_Uniform ;
	
	public GameObject mBtnKick ;
	public GameObject mBtnKeeper ;
	public GameObject mBtnShirts ;
	public GameObject mBtnSocks ;
	public GameObject mBtnPants ; 	
	
	public GameObject mPlayerKicker ;
	public GameObject mPlayerKeeper ;
	
	public GameObject mSlider ;
	public GameObject mShirtItem ;
	
	public GameObject mBtnKeeperSprite ;
	public GameObject mBtnKickerSprite ;
	
	public GameObject mShirtSprite ;
	public GameObject mPantsSprite ;
	public GameObject mSocksSprite ;
	
	public GameObject mAg_Player ;
	
	public GameObject mSelectLineBar ;
	
	public GameObject mKBall ;
	public GameObject mTrappingBall ;
	
	private float mSliderValue ;
	private UISlider mSliderUI ;
	
	private UISprite mUiSprite ;
	
	/// <summary>
	/// True while the goalkeeper is the model being edited; every part handler and SelectColor
	/// branch on it to choose the kicker or the keeper AmTexture.
	/// </summary>
	public bool mSelectedKeeper;
	/// <summary>
	/// Which part the colour buttons edit. SelectParts sets exactly one of them, and BtnFlag sets
	/// or clears all four at once; SetBackColor, SetLineColor and SelectColor act on each part
	/// whose flag is set.
	/// </summary>
	public bool mPartPants ;
	public bool mPartsShirts ;
	public bool mPartsGlove ;
	public bool mPartsSocks ;
	
	
	/// <summary>
	/// Latest textures loaded by SelectColor, pushed onto the models every frame by
	/// CharaacterColorChange.
	/// </summary>
	private Texture2D mKickerShirts ;
	private Texture2D mKickerPants ;
	private Texture2D mKickerSocks ;
	
	private Texture2D mKeeperShirts ;
	private Texture2D mKeeperPants ;
	private Texture2D mKeeperSocks ;
	private Texture2D mKeeperGlove ;
	
	/// <summary>
	/// Item texture picked by ItemEquitSlot for the keeper's glove slot or the kicker's shoe slot.
	/// </summary>
	private Texture2D mItemTex ;
	
	/// <summary>
	/// Part settings taken from Ag.mySelf: mR is the style number, mG the back colour and mB the
	/// line colour, each counted from 1 and joined into the Resources texture path.
	/// </summary>
	private AmTexture mShirt ;
	private AmTexture mPants ;
	private AmTexture mSocks ;
	
	private AmTexture mGkShirt ;
	private AmTexture  mGkPants ;
	private AmTexture  mGkSocks ;
	
	private AmItem itmObj ;
	
	public int mPartofclothNum ;
	
	public int mShirtsNum ;
	public int mPantsNum ;
	public int mSocksNum ;
	public int mGloveNum ;
	
	public int mShirtsBackCol ;
	public int mShirtLineCol ;
	public int mPantsBackCol ;
	public int mPantsLineCol;
	public int mSocksBackCol;
	public int mSocksLineCol ;
	public int mgloveBackCol ;
	public int mGloveLineCol ;
	
	
	public int mKpShirtNum ;
	public int mKPPantsNum ;
	public int mKPSocksNum ;
	public int mKPGloveNum ;

	public int mKPShirtsBackCol ;
	public int mKPShirtLineCol ;
	public int mKPPantsBackCol ;
	public int mKPPantsLineCol;
	public int mKPSocksBackCol;
	public int mKPSocksLineCol ;
	public int mKPgloveBackCol ;
	public int mKPGloveLineCol ;
	
	
	
	/// <summary>
	/// Index into ArrItemList of the panel for the current part, one value per model; Update passes
	/// both to SelectList, which picks one by mSelectedKeeper.
	/// </summary>
	public int mSelectListKicker ;
	public int mSelectListKeeper ;
	
	public int numRows;
	private Vector2 rowSize;
	public Vector2 windowMargin;
	public Vector2 listMargin;

	public GameObject mWindowResult ;
	/// <summary>
	/// Kicker child whose shared materials 0, 1 and 2 carry shirt, pants and socks, and whose
	/// material 3 carries the shoe item.
	/// </summary>
	Transform mKickerPart ;
	/// <summary>
	/// Input gate: most button handlers do nothing while it is false. BackButton clears it while
	/// the save-changes popup is open and CloseWindow sets it again.
	/// </summary>
	public bool mBtnFlag ;
	
	
	Rect windowRect ;

	


	
	void Start () {
			
		// Unloads assets nothing references any more before this screen starts loading textures
		// from Resources.
		Resources.UnloadUnusedAssets();
		
		// Ac.ReadMyselfTexture runs before ReadmyTexture reads the part settings from Ag.mySelf.
		// mBtnFlag must be true before Gameinit, because the Change and Button methods it calls
		// return early while the flag is false.
		Ac.ReadMyselfTexture();
		ReadmyTexture();
		mBtnFlag = true ;	
		Gameinit();
		
	}
	
	void Gameinit(){


		// GameObject.Find only finds active objects, so each of these paths must exist and be
		// active when this runs; otherwise it returns null and the .gameObject access throws.
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/ShirtsItem").gameObject);
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/PantsItem").gameObject);
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/SocksItem").gameObject);
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpShirtsItem").gameObject);
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpPantsItem").gameObject);
		ArrItemList.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpSocksItem").gameObject);
		
		mSelectLineBar = GameObject.Find("UIRoot/Camera/Anchor/Panel/SelectedLineColor").gameObject;
		
		mBtnKeeper = GameObject.Find("UIRoot/Camera/Anchor/Panel/KeeperButton").gameObject;
		mBtnKeeperSprite = GameObject.Find("UIRoot/Camera/Anchor/Panel/KeeperButton/Background").gameObject;
		
		mBtnKick = GameObject.Find("UIRoot/Camera/Anchor/Panel/KickerButton").gameObject;
		mBtnKickerSprite = GameObject.Find("UIRoot/Camera/Anchor/Panel/KickerButton/Background").gameObject ;
	
		mBtnShirts = GameObject.Find("UIRoot/Camera/Anchor/Panel/Shirts").gameObject;
		mBtnPants = GameObject.Find("UIRoot/Camera/Anchor/Panel/Pants").gameObject;
		mBtnSocks = GameObject.Find("UIRoot/Camera/Anchor/Panel/Socks").gameObject;
		
		// Both models are new instances: the kicker from the first entry of arrKicker, the keeper
		// from the player that GetGlkper returns for mGoalUNO.
		mPlayerKicker = (GameObject)Instantiate(Ag.mySelf.arrKicker[0].mRotPoly);
		
		AmPlayer KpReady = new AmPlayer() ;
		KpReady = Ag.mySelf.GetGlkper(Ag.mySelf.mGoalUNO);
		
		mPlayerKeeper = (GameObject)Instantiate(KpReady.mRotPoly);
		// Cached once here; CharaacterColorChange writes the kicker textures through it every
		// frame.
		mKickerPart = mPlayerKicker.transform.FindChild("shirt005");
	
		mShirtSprite = GameObject.Find("UIRoot/Camera/Anchor/Panel/Shirts/Background").gameObject;
		mPantsSprite = GameObject.Find("UIRoot/Camera/Anchor/Panel/Pants/Background").gameObject;
		mSocksSprite = GameObject.Find("UIRoot/Camera/Anchor/Panel/Socks/Background").gameObject;
		
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>This Line is Run0");
			
		// Runs for buttons 1 to 8, so both colour lists hold eight entries at indexes 0-7.
		for(int i_temp = 1 ; i_temp< 9 ; i_temp++)
		{
			ArrBackColor.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/SelectedBackColor/Image Button"+i_temp+"/Background"));
			ArrLineColor.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/SelectedLineColor/Image Button"+i_temp+"/Background"));	
		}
		
	
		// The order matters: 0 shirt, 1 pants, 2 socks, 3 glove, as CharaacterColorChange and
		// KeeperButton index ArrKeeper.
		ArrKeeper.Add(mPlayerKeeper.transform.FindChild("keeper_shirtpart").gameObject);
		ArrKeeper.Add(mPlayerKeeper.transform.FindChild("keeper_pantpart").gameObject);
		ArrKeeper.Add(mPlayerKeeper.transform.FindChild("keepersockpart").gameObject);
		ArrKeeper.Add(mPlayerKeeper.transform.FindChild("keeper_groverpart").gameObject);
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>This Line is Run2");
		
		// With all four part flags set, the two SelectColor calls below load every part: first the
		// kicker textures while mSelectedKeeper is still false, then the keeper textures once it
		// is set.
		this.BtnFlag(true);
		
		for(int i_temp =  1; i_temp < 5 ; i_temp++)
		{
			ArrKickerShirts.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/ShirtsItem/Shirt"+i_temp+"/Background").gameObject);
			ArrKickerPants.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/PantsItem/pant"+i_temp+"/Background").gameObject);
			ArrKeeperPants.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpPantsItem/pant"+i_temp+"/Background").gameObject);
		}
		for(int i_temp2 = 1 ; i_temp2 < 4 ; i_temp2 ++)
		{
			ArrKeeperShirts.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpShirtsItem/Shirt"+i_temp2+"/Background").gameObject);
		}
		for(int i_temp3 = 1 ; i_temp3 < 3 ; i_temp3++)
		{
			ArrKeeperSocks.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/KpSocksItem/Sock"+i_temp3+"/Background").gameObject);
			ArrKickerSocks.Add(GameObject.Find("UIRoot/Camera/Anchor/Panel/SocksItem/Sock"+i_temp3+"/Background").gameObject);
		}
		// Hides all six panels; Update shows the right one from the next frame on.
		for(int i = 0 ;i <  6 ; i ++)
		{
			ArrItemList[i].SetActiveRecursively(false);
		}		
		SelectColor();
		mSelectedKeeper = true ;
		SelectColor();
	
		mWindowResult = GameObject.Find("UIRoot/Camera/Anchor/Panel/ChangedButton").gameObject;
		// The popup gets its texture from AgUtil.GetMessage and stays hidden until BackButton
		// shows it.
		mWindowResult.transform.renderer.material.mainTexture = AgUtil.GetMessage("060_EditTeam", "popup_savechanges");
		mWindowResult.SetActiveRecursively(false);
		
		
		// KickerButton makes the kicker the visible model and runs the three Change methods;
		// BtnFlag(false) then clears the part flags and ShirtsChange selects shirts again, so the
		// screen opens on the kicker's shirt.
		KickerButton();
		BtnFlag(false);
		ShirtsChange();
		
	}
	/// <summary>
	/// Sets all four part flags to the same value; it does not touch mBtnFlag.
	/// </summary>
	void BtnFlag(bool Btn){
		
		mPartPants = Btn ;
		mPartsGlove = Btn ;
		mPartsSocks = Btn ;
		mPartsShirts = Btn ;
		
	}
	/// <summary>
	/// Takes the six part settings from Ag.mySelf; the rest of the screen reads and edits these
	/// fields.
	/// </summary>
	void ReadmyTexture(){
		
		mShirt = Ag.mySelf.mShirt;
		mPants = Ag.mySelf.mPants ;
		mSocks = Ag.mySelf.mSocks ;
		
		mGkShirt =  Ag.mySelf.mGlShirt ;
		mGkPants = Ag.mySelf.mGlPants ;
		mGkSocks = Ag.mySelf.mGlSocks ;
		
		Debug.Log ("ShirtR >>>>>>>>" + mShirt.mR + "ShirtG>>>>>>>>>>>>>>>" + mShirt.mG + "ShirtB>>>>>>>>>>>>>>>" + mShirt.mB);
		Debug.Log ("PantsR >>>>>>>>" + mPants.mR + "PantsG>>>>>>>>>>>>>>>" + mPants.mG + "PantsB>>>>>>>>>>>>>>>" + mPants.mB);
		Debug.Log ("SocksR >>>>>>>>" + mSocks.mR + "SocksG>>>>>>>>>>>>>>>" + mSocks.mG + "SocksB>>>>>>>>>>>>>>>" + mSocks.mB);
		
		Debug.Log ("ShirtR >>>>>>>>" + mGkShirt.mR + "ShirtG>>>>>>>>>>>>>>>" + mGkShirt.mG + "ShirtB>>>>>>>>>>>>>>>" + mGkShirt.mB);
		Debug.Log ("PantsR >>>>>>>>" + mGkPants.mR + "PantsG>>>>>>>>>>>>>>>" + mGkPants.mG + "PantsB>>>>>>>>>>>>>>>" + mGkPants.mB);
		Debug.Log ("SocksR >>>>>>>>" + mGkSocks.mR + "SocksG>>>>>>>>>>>>>>>" + mGkSocks.mG + "SocksB>>>>>>>>>>>>>>>" + mGkSocks.mB);
		
		
	}
	


	/// <summary>
	/// Shows the save-changes popup and blocks the gated buttons behind it until CloseWindow runs.
	/// </summary>
	void BackButton(){

		mWindowResult.SetActiveRecursively(true);
		SoundManager.Instance.Play_Effect_Sound("Click01");
		mBtnFlag = false ;
		
	}
	void CloseWindow(){
	
		mWindowResult.SetActiveRecursively(false);
		SoundManager.Instance.Play_Effect_Sound("Click01");
		mBtnFlag = true ;
		
	}
	/// <summary>
	/// Confirms the popup: writes the settings with Ac.WriteMyselfTexture, then loads the menu
	/// scene at once.
	/// </summary>
	void ChangeClothOk(){
		Resources.UnloadUnusedAssets();
		Ac.WriteMyselfTexture();
		SoundManager.Instance.Play_Effect_Sound("Click01");
		Application.LoadLevel("menu");
	
	}
	
	/// <summary>
	/// Reapplies the textures and the item panel every frame, so the handlers only change fields
	/// and the scene catches up on the next frame.
	/// </summary>
	void Update () {
		
		this.CharaacterColorChange();
		SelectList(mSelectListKicker,mSelectListKeeper);
		
	}
	
	void OnGUI(){
	
	}

	
	/// <summary>
	/// Tints button BtnNum (1-4) white and the others grey at 0.64; a number outside 1-4 greys them
	/// all. The Select methods below work the same way for their own list sizes.
	/// </summary>
	void SelectKickerShirts(int BtnNum){
		for(int i = 1 ; i < 5 ; i ++){
			if(BtnNum == i){
				ArrKickerShirts[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKickerShirts[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	void SelectKickerPants(int BtnNum){
		for(int i = 1 ; i < 5 ; i ++){
			if(BtnNum == i){
				ArrKickerPants[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKickerPants[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	/// <summary>
	/// Only two kicker sock buttons exist, so only styles 1 and 2 can be highlighted; for styles 3
	/// and 4 both stay grey.
	/// </summary>
	void SelectKickerSocks(int BtnNum){
		for(int i = 1 ; i < 3 ; i ++){
			if(BtnNum == i){
				ArrKickerSocks[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKickerSocks[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	void SelectKeeperShirts(int BtnNum){
		for(int i = 1 ; i < 4 ; i ++){
			if(BtnNum == i){
				ArrKeeperShirts[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKeeperShirts[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	void SelectKeeperPants(int BtnNum){
		for(int i = 1 ; i < 5 ; i ++){
			if(BtnNum == i){
				ArrKeeperPants[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKeeperPants[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	void SelectKeeperSocks(int BtnNum){
		for(int i = 1 ; i < 3 ; i ++){
			if(BtnNum == i){
				ArrKeeperSocks[i-1].GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f) ;
			}
				else
				{
						ArrKeeperSocks[i-1].GetComponent<UISprite>().color = new Color(0.64f,0.64f,0.64f) ;
				}
		}
	}
	
	
	/// <summary>
	/// BtnNum is 0-based: button i+1 gets the sprite name with suffix _2 and the others the plain
	/// name. For example mG = 3 arrives as 2 and gives the third button TeamEdit_colorbutton03_2. A
	/// value outside 0-7, such as 0 - 1 = -1, leaves all eight plain.
	/// </summary>
	void SelectedBackColor (int BtnNum){

		for(int i = 0 ; i < 8; i++)
		{
			if(BtnNum == i){
					
					ArrBackColor[i].GetComponent<UISprite>().spriteName = "TeamEdit_colorbutton0"+(i+1) +"_2" ;
				}
				else
				{
					ArrBackColor[i].GetComponent<UISprite>().spriteName = "TeamEdit_colorbutton0"+(i+1) ;
				}
		}
	}
	void SelectedlineColor(int BtnNum){
		for(int i = 0 ; i < 8 ; i++)
		{
			if(BtnNum == i){
					ArrLineColor[i].GetComponent<UISprite>().spriteName = "TeamEdit_colorbutton0"+(i+1)  +"_2";
				}
				else
				{
					ArrLineColor[i].GetComponent<UISprite>().spriteName = "TeamEdit_colorbutton0"+(i+1) ;
				}
		}
	}
	
	/// <summary>
	/// Activates only panel BtnNum of the six and deactivates the rest; Update calls it every frame
	/// through SelectList.
	/// </summary>
	void SelectedListSelect(int BtnNum){

		
		for(int i = 0 ; i < 6 ; i++)
		{
			if(BtnNum == i)
			{
				ArrItemList[i].SetActiveRecursively(true);
			}
			else
			{	
				ArrItemList[i].SetActiveRecursively(false);
			}
			
		}

	}
	
	/// <summary>
	/// Maps item numbers 1-3 to glove textures and 4-6 to shoe textures; any other number leaves
	/// mItemTex as it was.
	/// </summary>
	void ItemEquitSlot(int pEquipItem){
	
		if(pEquipItem == 1){
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/athena01");
		}
		if(pEquipItem == 2){
		
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/ares01");
		}
		if(pEquipItem == 3){
		
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Nike01");
		}
		if(pEquipItem == 4){
			
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Minerva");
		}
		if(pEquipItem == 5){
			
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Mars");
		}
		if(pEquipItem == 6){
			
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Victoria");
		}
		
	}
	
	/// <summary>
	/// Shows the keeper, applies the goalkeeper's glove item or the default glove, then reloads
	/// socks, pants and shirts. Shirts come last, so shirts are the part still selected afterwards.
	/// </summary>
	void KeeperButton(){
		
		if(mBtnFlag == true)
		{		
				mPlayerKeeper.SetActiveRecursively(true);
				mPlayerKicker.SetActiveRecursively(false);
				mSelectedKeeper = true ;
				// The glove comes from the keeper found by mGoalUNO, whose model Gameinit
				// instantiated.
				AmPlayer mAmGlKper = Ag.mySelf.GetGlkper(Ag.mySelf.mGoalUNO);
				itmObj = Ag.mySelf.GetAnyItemOfPlayer(mAmGlKper);
				
		
				if(itmObj != null){
				
					this.ItemEquitSlot(itmObj.mItemUNO);		
					ArrKeeper[3].renderer.material.mainTexture = mItemTex;
				
				 }
			 	else
				{ArrKeeper[3].renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Glover_Normal");
				}
				
                
		
				mPlayerKeeper.transform.position = new Vector3(-1.028245f,0.003889829f,-0.6407254f);
				mPlayerKeeper.transform.localScale =  new Vector3(0.4107454f,0.4107454f,0.4107454f);
				mPlayerKeeper.transform.localEulerAngles = new Vector3(0f,300f,0f);
				mKeeperKickerBtn(mSelectedKeeper);
				mPlayerKeeper.animation.Play("Reday");
				
				this.SocksChange();
				this.PantsChange();
				this.ShirtsChange();
				
				SelectColor();
		}
	}
	
	/// <summary>
	/// Shows the kicker, puts its item or a default shoe texture on material 3 of shirt005, then
	/// reloads socks, pants and shirts, so shirts end up as the selected part.
	/// </summary>
	void KickerButton(){
		if(mBtnFlag == true)
		{
				mPlayerKeeper.SetActiveRecursively(false);
				mPlayerKicker.SetActiveRecursively(true);
				
				mPlayerKicker.transform.position = new Vector3(-1.052144f,0.01138243f,-0.6442798f);
				mPlayerKicker.transform.localScale =  new Vector3(0.4107454f,0.4107454f,0.4107454f);
				mPlayerKicker.transform.eulerAngles  = new Vector3(0,88.40488f,0);
				mPlayerKicker.animation.Play("Kicker_Trapping");

				mSelectedKeeper = false ;
				mKeeperKickerBtn(mSelectedKeeper);
				
				AmPlayer mArKicker = Ag.mySelf.arrKicker[0];
				itmObj = Ag.mySelf.GetAnyItemOfPlayer(mArKicker);
				
		
				if(itmObj != null){
				
					this.ItemEquitSlot(itmObj.mItemUNO);		
					// renderer.materials gives this renderer its own material copies, while
					// CharaacterColorChange writes through sharedMaterials.
					mPlayerKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture = mItemTex;
				
				 }
			 	else
				{
					mPlayerKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal");
				}
				
				
				this.SocksChange();
				this.PantsChange();
				this.ShirtsChange();
				SelectColor();
				
		}
	}
	/// <summary>
	/// Swaps the two tab sprites. It reads the mSelectedKeeper field, not flag, so callers set the
	/// field first.
	/// </summary>
	void mKeeperKickerBtn(bool flag){
	
		if(mSelectedKeeper == true){
			
			mBtnKeeperSprite.GetComponent<UISprite>().spriteName = "KeeperButton0" ;
			mBtnKickerSprite.GetComponent<UISprite>().spriteName = "KickerButton1" ;
		}
		else
		{
		
			mBtnKeeperSprite.GetComponent<UISprite>().spriteName = "KeeperButton" ;
			mBtnKickerSprite.GetComponent<UISprite>().spriteName = "KIckerButton" ;
			
		}
	}
	
	/// <summary>
	/// Makes pants the edited part: flags, tab sprite, panels 1 and 4. It then restores the
	/// selected model's stored style and highlighted colours and loads the texture. mG and mB are
	/// stored 1-based, hence the -1 for the 0-based button lists.
	/// </summary>
	void PantsChange(){
		
		if(mBtnFlag == true)
		{
				SelectParts(2);
				ChangeBtn(2);
				mSelectListKicker = 1 ;
				mSelectListKeeper = 4 ;
				if(mSelectedKeeper == false)		
				{
					SetPantsParts(mPants.mR);
					SelectedBackColor(mPants.mG-1);
					SelectedlineColor(mPants.mB-1);
					SelectColor();
					
				}
				else
				{	
					SetPantsParts(mGkPants.mR);
					SelectedBackColor(mGkPants.mG-1);
					SelectedlineColor(mGkPants.mB-1);
					SelectColor();
				}
		}
	}
	
	void ShirtsChange(){
		if(mBtnFlag == true)
		{
				SelectParts(1);
				ChangeBtn(1);
				// Panels 0 and 3 are the kicker and keeper shirt lists.
				mSelectListKicker = 0 ;
				mSelectListKeeper = 3 ;
								
				if(mSelectedKeeper == false)
				{
					SetShirtParts(mShirt.mR);
					SelectedBackColor(mShirt.mG-1);
					SelectedlineColor(mShirt.mB-1);
					SelectColor();
				
				}
				else
				{
					SetShirtParts(mGkShirt.mR);
					SelectedBackColor(mGkShirt.mG-1);
					SelectedlineColor(mGkShirt.mB-1);
					SelectColor();
				}
		}
	}
	
	void SocksChange(){
		if(mBtnFlag == true)
		{
			// Panels 2 and 5 are the kicker and keeper sock lists.
			mSelectListKicker = 2 ;
			mSelectListKeeper = 5 ;
			
			SelectParts(3);
			ChangeBtn(3);
			
			if(mSelectedKeeper == false)
			{
				SetSocksParts(mSocks.mR);
				SelectedBackColor(mSocks.mG-1);
				SelectedlineColor(mSocks.mB-1);
				
				SelectColor();
				
			}
			else
			{
				SetSocksParts(mGkSocks.mR);
				SelectedBackColor(mGkSocks.mG-1);
				SelectedlineColor(mGkSocks.mB-1);
				
				SelectColor();
			}
		}
	}	
	
	void SelectList(int pSelectListKicker ,int pSelectListKeeper ){
		
		if (mSelectedKeeper == false){
			
			SelectedListSelect(pSelectListKicker);
		}
		else
		{	
			SelectedListSelect(pSelectListKeeper);
		}	
		
	}

	/// <summary>
	/// Sets the three tab sprites for shirts (1), pants (2) or socks (3); any other value leaves
	/// them unchanged.
	/// </summary>
	void ChangeBtn(int pBtnNum){
		switch(pBtnNum){
		case 1 :	
			mPantsSprite.GetComponent<UISprite>().spriteName = "mPants2" ;
			mShirtSprite.GetComponent<UISprite>().spriteName = "T2" ;
			mSocksSprite.GetComponent<UISprite>().spriteName = "socks3" ;
			break ;
		case 2 :
			mPantsSprite.GetComponent<UISprite>().spriteName = "pants" ;
			mShirtSprite.GetComponent<UISprite>().spriteName = "T" ;
			mSocksSprite.GetComponent<UISprite>().spriteName = "socks3" ;
			break ;
		case 3 :	
			mPantsSprite.GetComponent<UISprite>().spriteName = "mPants2" ;
			mShirtSprite.GetComponent<UISprite>().spriteName = "T" ;
			mSocksSprite.GetComponent<UISprite>().spriteName = "socks" ;
			break ;
		}
	}
	

	
	/// <summary>
	/// Writes the cached textures onto the visible model only: the keeper's part renderers, or the
	/// kicker's shared materials 0 shirt, 1 pants, 2 socks.
	/// </summary>
	void CharaacterColorChange(){


		if(mSelectedKeeper == true)
		{
			ArrKeeper[1].transform.renderer.material.mainTexture = this.mKeeperPants ;
			ArrKeeper[0].transform.renderer.material.mainTexture = this.mKeeperShirts ;
			ArrKeeper[2].transform.renderer.material.mainTexture = this.mKeeperSocks ;
			
		}
		else
		{	
			mKickerPart.transform.renderer.sharedMaterials[1].mainTexture = this.mKickerPants ;
			mKickerPart.transform.renderer.sharedMaterials[0].mainTexture = this.mKickerShirts ;
			mKickerPart.transform.renderer.sharedMaterials[2].mainTexture = this.mKickerSocks ;
		}
	}
	
	
	/// <summary>
	/// 1 shirts, 2 pants, 3 socks, 4 glove; each case sets exactly one flag, and any other value
	/// changes nothing.
	/// </summary>
	void SelectParts(int CharacterParts){
		switch(CharacterParts)
		{
		case 1 :
			mPartPants = false ;
			mPartsGlove = false ;
			mPartsShirts = true ;
			mPartsSocks = false ;
			break ;
			
		case 2:
			
			mPartPants = true ;
			mPartsGlove = false ;
			mPartsShirts = false ;
			mPartsSocks = false ;
			
			break ;
		case 3 :
			mPartPants = false ;
			mPartsGlove = false ;
			mPartsShirts = false ;
			mPartsSocks = true ;
			break ;
		case 4 :
			mPartPants = false ;
			mPartsGlove = true ;
			mPartsShirts = false ;
			mPartsSocks = false ;
			break ;
		}
	}

	/// <summary>
	/// Goes back to the menu without writing the settings, loading it asynchronously with the
	/// loading bar turned on.
	/// </summary>
	void BackToScene(){
		SoundManager.Instance.Play_Effect_Sound("Click01");
		StartCoroutine(Start1());
	}
	/// <summary>
	/// Writes the current settings without leaving the screen.
	/// </summary>
	void AccecptTex(){
		SoundManager.Instance.Play_Effect_Sound("Click01") ;	
		Ac.WriteMyselfTexture();
		
	}
	/// <summary>
	/// The LodingBar object must exist in this scene when the load starts; the coroutine then waits
	/// on the AsyncOperation.
	/// </summary>
	IEnumerator Start1(){
			
			AsyncOperation async = Application.LoadLevelAsync("menu");
			Debug.Log("Loading complete");
			GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive = true ;
		
			yield return async;
			
			Debug.Log("Loading complete");
			
	}
	/// <summary>
	/// Every shirt style takes a line colour, so the line colour bar is always shown. The style
	/// goes into mR of the selected model's shirt, and its button is highlighted.
	/// </summary>
	void SetShirtParts(byte pshirts){
			
		mSelectLineBar.SetActiveRecursively(true);
		
		if (mSelectedKeeper == false)
		{
			mShirt.mR = pshirts;
			SelectKickerShirts(pshirts);		
		}
		else
		{
			SelectKeeperShirts(pshirts);
			mGkShirt.mR = pshirts ;
		}
	}

	/// <summary>
	/// Pants style 1 hides the line colour bar and forces mB to 1. Example: kicker style 1 with
	/// back colour 3 loads Texture_Pants_1_3_1, whatever line colour was set before.
	/// </summary>
	void SetPantsParts(byte pPantsParts){
		
		if(pPantsParts == 1)
		{
			mSelectLineBar.SetActiveRecursively(false);
		}
		else
		{
			mSelectLineBar.SetActiveRecursively(true);
		}
		
		if(mSelectedKeeper == false){
			
			SelectKickerPants(pPantsParts);
			mPants.mR = pPantsParts;
			if(pPantsParts == 1)
			{
				mPants.mB = 1;
			}
		}
		else
		{
			SelectKeeperPants(pPantsParts);
			mGkPants.mR = pPantsParts ;
			if(pPantsParts == 1)
			{
				mGkPants.mB = 1;
			}
		}
	}
	
	/// <summary>
	/// Socks follow the same rule as pants: style 1 hides the line bar and sets mB to 1.
	/// </summary>
	void SetSocksParts(byte PSocksParts){
		
		if(PSocksParts == 1)
		{
			
			mSelectLineBar.SetActiveRecursively(false);
		}
		else
		{
			mSelectLineBar.SetActiveRecursively(true);
		}
		
		if(mSelectedKeeper == false){
			SelectKickerSocks(PSocksParts);
			mSocks.mR = PSocksParts;
			
			if(PSocksParts == 1)
			{
				mSocks.mB = 1;
			}
	
		}
		else
		{
			SelectKeeperSocks(PSocksParts);
			mGkSocks.mR = PSocksParts ;
			if(PSocksParts == 1)
			{
				mGkSocks.mB = 1;
			}
		}
	
	}
	/// <summary>
	/// Only records a glove number while the keeper is selected; no texture is loaded from it here.
	/// </summary>
	void SetGloveParts(int PGloveParts){
		if(mSelectedKeeper == true){
		
			mKPGloveNum = PGloveParts ;
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Style button handlers: each plays the click, stores its style for the current model and
	/// reloads the textures of the flagged part.
	/// </summary>
	void Shirt1(){
		if(mBtnFlag == true)
		{
		SoundManager.Instance.Play_Effect_Sound("Click01");
		
		SetShirtParts(1);
		SelectColor();
		}
	}	
	void Shirt2(){
		if(mBtnFlag == true)
		{
		SoundManager.Instance.Play_Effect_Sound("Click01");
		
		SetShirtParts(2);
		SelectColor();
		}
	}
	void Shirt3(){
		if(mBtnFlag == true)
		{
		SoundManager.Instance.Play_Effect_Sound("Click01");
		
		SetShirtParts(3);
		SelectColor();
		}
		
	}	
	void Shirt4(){
		if(mBtnFlag == true)
		{
		SoundManager.Instance.Play_Effect_Sound("Click01");
	
		SetShirtParts(4);
		SelectColor();		
		}
	}
	
	void Pant1(){
		if(mBtnFlag == true)		
		{	
	
		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetPantsParts(1);	
		SelectColor();
		}
	}
	void Pant2(){
		if(mBtnFlag == true)		
		{
	
		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetPantsParts(2);	
		SelectColor();
		}
	}
	void Pant3(){

		if(mBtnFlag == true)		
		{

		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetPantsParts(3);	
		SelectColor();
		}
	}
	void Pant4(){

		if(mBtnFlag == true)		
		{	
			
			SoundManager.Instance.Play_Effect_Sound("Click01");
			SetPantsParts(4);	
			SelectColor();
		}
	}
	
	void Socks1(){
		
		if(mBtnFlag == true)
		{	
	 
		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetSocksParts(1);
		SelectColor();
		
		}
	}
	void Socks2(){
		if(mBtnFlag == true)
		
		{	
		
		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetSocksParts(2);
		SelectColor();
		
		}
		
	}
	void Socks3(){
		
		if(mBtnFlag == true)
		{	
			SoundManager.Instance.Play_Effect_Sound("Click01");
			SetSocksParts(3);
			SelectColor();
			
		}

	}

	void Socks4(){
		if(mBtnFlag == true)
		{
		SoundManager.Instance.Play_Effect_Sound("Click01");
		SetSocksParts(4);
		SelectColor();
		
		}
	}
	
	/// <summary>
	/// Writes colour 1-8 into mG of each flagged part of the selected model and reloads; with no
	/// flag set, only the click plays. It does not check mBtnFlag, so the Col handlers do the
	/// gating.
	/// </summary>
	void SetBackColor(byte SetBackCol){
		
		
	
		SoundManager.Instance.Play_Effect_Sound("Click01");
		
		
		if(mSelectedKeeper == false )
		{
			if(mPartPants == true){
				mPants.mG = SetBackCol;
				SelectColor();
			}	
			if(mPartsShirts == true){
				mShirt.mG = SetBackCol;
				SelectColor();
			}
			if(mPartsSocks == true){
				mSocks.mG = SetBackCol;
				SelectColor();
			}
			
			
		}
		else
		{
			if(mPartPants == true){
				
				mGkPants.mG = SetBackCol;
				SelectColor();
			}			
			if(mPartsShirts == true){
				mGkShirt.mG = SetBackCol;
				SelectColor();
			}	
			if(mPartsSocks == true){
				
				mGkSocks.mG = SetBackCol;
				SelectColor();
			}
		}
	}
	
	/// <summary>
	/// Same as SetBackColor, but writes mB, the line colour.
	/// </summary>
	void SetLineColor(byte SetLineCol){
		
		
		
		SoundManager.Instance.Play_Effect_Sound("Click01");
		
		if(mSelectedKeeper == false){
			
			if(mPartPants == true){
				mPants.mB = SetLineCol;
				SelectColor();
			}			
			if(mPartsShirts == true){
				mShirt.mB = SetLineCol;
				SelectColor();
			}
			if(mPartsSocks == true){
				mSocks.mB = SetLineCol;
				SelectColor();
			}
		}		
		else
		{
			
			if(mPartPants == true ){
				mGkPants.mB = SetLineCol;
				SelectColor();
			}			
			if(mPartsShirts == true){
				mGkShirt.mB = SetLineCol;
				SelectColor();
			}
			if(mPartsSocks == true){
				mGkSocks.mB = SetLineCol;
				SelectColor();
			}
		}
	}
	
	
	/// <summary>
	/// Each colour handler passes the 1-based colour to SetBackColor and the 0-based button index
	/// to SelectedBackColor, from white with 1 and 0 up to black with 8 and 7.
	/// </summary>
	void ColWht(){
		if(mBtnFlag == true)
		{
		SetBackColor(1);
		SelectedBackColor(0);
		}
	}	
	void ColRed(){
		if(mBtnFlag == true)
		{
		SetBackColor(2);
		SelectedBackColor(1);
		}
	}
	void ColPink(){
		if(mBtnFlag == true)
		{
		SetBackColor(3);
		SelectedBackColor(2);
		}
		
	}	
	void ColYel(){
		if(mBtnFlag == true)
		{
		SetBackColor(4);
		SelectedBackColor(3);
		}
		
	}	
	void ColGrn(){
		if(mBtnFlag == true)
		{
		SetBackColor(5);
		SelectedBackColor(4);
		}
		
	}
	void ColBlu(){
		if(mBtnFlag == true)
		{
		SetBackColor(6);
		SelectedBackColor(5);
		}	
	}	
	void ColSky(){
		if(mBtnFlag == true)
		{
		SetBackColor(7);
		SelectedBackColor(6);
		}
		
	}
	void CoBlk(){
		if(mBtnFlag == true)
		{
		SetBackColor(8);
		SelectedBackColor(7);
		}
		
	}
	/// <summary>
	/// Line colour handlers use the same 1-based and 0-based pairing with SetLineColor and
	/// SelectedlineColor.
	/// </summary>
	void LineWht(){
		if(mBtnFlag == true)
		{
		SetLineColor(1);
		SelectedlineColor(0);
		}
		
	}		
	void LineRed(){
		if(mBtnFlag == true)
		{
		SetLineColor(2);
		SelectedlineColor(1);
		}
	}
	void LinePink(){
		if(mBtnFlag == true)
		{
		SetLineColor(3);
		SelectedlineColor(2);
		}
	}	
	void LineYel(){
		if(mBtnFlag == true)
		{
		SetLineColor(4);
		SelectedlineColor(3);
		}
	}	
	void LineGrn(){
		if(mBtnFlag == true)
		{
		SetLineColor(5);
		SelectedlineColor(4);
		}
		
	}		
	void LineBLu(){
		if(mBtnFlag == true)
		{
		SetLineColor(6);
		SelectedlineColor(5);
		}
		
	}	
	void LineSky(){
		if(mBtnFlag == true)
			{
		SetLineColor(7);
		SelectedlineColor(6);
		}	
	}		
	void LineBlk(){
		if(mBtnFlag == true)
		{
		SetLineColor(8);
		SelectedlineColor(7);
		}	
	}
	
	void SelectColor(){
		string mRkr = "UIsource/ClothTexture/Kicker";
		string mRkp = "UIsource/ClothTexture/Keeper";


		if(mSelectedKeeper == false ){
			
			if(mPartPants == true){
				mKickerPants = (Texture2D)Resources.Load(mRkr+"/Pants/Texture_Pants_"+mPants.mR+"_"+mPants.mG+"_"+mPants.mB);
				Debug.Log("PartsPants" + mPants.mR + "_" + mPants.mG +"_" + mPants.mB)	;
			}
			if(mPartsShirts == true){
				mKickerShirts = (Texture2D)Resources.Load(mRkr+"/Shirt/Texture_Shirt " +mShirt.mR+"_"+mShirt.mG+"_"+mShirt.mB);
				Debug.Log("PartsShirts" + mShirt.mR +"_"+ mShirt.mG + "_" + mShirt.mB )	;
			}
			if(mPartsSocks == true){
				mKickerSocks = (Texture2D)Resources.Load(mRkr+"/Socks/Texture_Socks_" + mSocks.mR+"_"+mSocks.mG+"_"+mSocks.mB);
				Debug.Log("PartsSocks" + mSocks.mR + "_"+ mSocks.mG + "_" + mSocks.mB);
			}
		}
		else
		{
			// Keeper pants and socks load from the Kicker folder; only the keeper shirt comes from
			// Keeper/Shirts, as Texture_LongShirt.
			if(mPartPants == true){
				mKeeperPants = (Texture2D)Resources.Load(mRkr+"/Pants/Texture_Pants_"+mGkPants.mR+"_"+mGkPants.mG+"_"+mGkPants.mB);	
				Debug.Log("PartsPants" + mPants.mR + "_" + mPants.mG +"_" + mPants.mB)	;
			}
			if(mPartsShirts == true){
				mKeeperShirts = (Texture2D)Resources.Load(mRkp+"/Shirts/Texture_LongShirt "+mGkShirt.mR+"_"+mGkShirt.mG+"_"+mGkShirt.mB);
				Debug.Log("PartsShirts" + mShirt.mR +"_"+ mShirt.mG + "_" + mShirt.mB )	;
			}
			if(mPartsSocks == true){
				mKeeperSocks = (Texture2D)Resources.Load(mRkr+"/Socks/Texture_Socks_"+mGkSocks.mR+"_"+mGkSocks.mG+"_"+mGkSocks.mB);	
				
				Debug.Log("PartsSocks" + mSocks.mR + "_"+ mSocks.mG + "_" + mSocks.mB);
			}
		}
		
		
	}
	
}
