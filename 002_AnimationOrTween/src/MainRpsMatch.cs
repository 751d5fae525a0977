using UnityEngine;

/// <summary>
/// Script of the match scene (310Game_2) on "MainControllView": plays the online match's rounds
/// with a StateArray, as TrainingGame and Tutorial play theirs. Each round: Ready2Go (the push says
/// who kicks), the user's direction and skill for that role, the result push, the kick and both win
/// counts. When the match is finished (the result's end flag, or the GameFinish push when the other
/// player left) it shows won or lost and goes back to StartMenu.
/// </summary>
public class MainRpsMatch : MonoBehaviour
{
	public GameObject mBall;		// delivery ball, hidden at the kick
	public GameObject mKickBall;	// kicked ball (animation, rigidbody, collider)

	GameObject mKicker;
	GameObject mKeeper;
	TextMesh mMyWinNo;
	TextMesh mEnemWinNo;
	TextMesh mResultText;

	StateArray arrState;
	AmStage mStage;
	bool mResultDue;			// a result is asked for, or its end flag ended the match
	bool mDidDragStarted;
	Vector2 mVecInit;

	void Start()
	{
		arrState = new StateArray();
		mStage = new AmStage();
		mStage.arrTheState = arrState;

		mKicker = GameObject.Find("kicker").gameObject;
		mKeeper = GameObject.Find("keeper").gameObject;
		mMyWinNo = GameObject.Find("UICamera/MyWinNo").GetComponent<TextMesh>();
		mEnemWinNo = GameObject.Find("UICamera/EnemWinNo").GetComponent<TextMesh>();
		mResultText = GameObject.Find("UICamera/ResultText").GetComponent<TextMesh>();
		mMyWinNo.text = mEnemWinNo.text = "0";
		mResultText.text = "";

		// A new match: no round sent, no win, nothing finished.
		Ag.mgStepSend = Ag.mgSelfWinNo = Ag.mgEnemWinNo = 0;
		Ag.mgDidWin = Ag.mgEnemGiveup = Ag.mgDidGameFinish = Ag.mgGamePackReceived = false;
		// The in-game pushes are read only in the world state "Game".
		Ag.SetWorldState("Game");

		StateMachineSetup();
	}

	void Update()
	{
		// The state is read after DoAction, so a touch in the frame a bar appears counts for it.
		arrState.DoAction();
		string statename = arrState.GetCurStateName();

		// A finish that no result brings is the GameFinish push: the other player left.
		if (Ag.mgDidGameFinish && !mResultDue && statename != "Finish")
		{
			Ag.mgEnemGiveup = true;
			arrState.SetStateWithNameOf("Finish");
			return;
		}
		// The keeper's direction is a drag, as in the tutorial's keeper half.
		if (!Ag.mgIsKick && statename == "GameDir")
		{
			if (Input.GetMouseButtonDown(0))
			{	mVecInit = Input.mousePosition; mDidDragStarted = true; }
			if (Input.GetMouseButtonUp(0) && mDidDragStarted)
				DirectionDrag(Input.mousePosition);
			return;
		}
		// The kicker's direction and either side's skill are taps or touches on the moving bar.
		if ((Input.GetMouseButtonDown(0) || Input.touchCount > 0) && mStage.TouchProcess())
		{
			if (statename == "GameSkl")
				Ag.mgSkill = Ag.mySelf.mCurPlayer.GetPosition(mStage.mCursorPosition);
			if (statename == "GameDir")
				Ag.mgDirection = Ag.mySelf.mCurPlayer.GetPosition(mStage.mCursorPosition);
			Ag.LogIntenseWord("Touched in " + statename + " >> Direction " + Ag.mgDirection + "  Skill " + Ag.mgSkill);
		}
	}

	/// <summary>
	/// As Tutorial.DirectionDrag: a drag shorter than 10% of the screen width is ignored; right-up
	/// 1, left-up 2, right-down 3, left-down 4.
	/// </summary>
	void DirectionDrag(Vector2 pVecFin)
	{
		Vector2 lVecSub = pVecFin - mVecInit;
		mDidDragStarted = false;
		if (Mathf.Sqrt(lVecSub.x * lVecSub.x + lVecSub.y * lVecSub.y) < 0.1 * Ag.mgScrX)
			return;
		if (lVecSub.x > 0)
			Ag.mgDirection = (byte)(lVecSub.y > 0 ? 1 : 3);
		else
			Ag.mgDirection = (byte)(lVecSub.y > 0 ? 2 : 4);
		mStage.TouchProcess();
		Ag.LogIntenseWord("Dragged Direction is >> " + Ag.mgDirection);
	}

	/// <summary>
	/// The kick of the round: the kicker's direction and skill pick the ball's flight as in
	/// TrainingGame.GamePlayAni, the keeper's skill its save.
	/// </summary>
	void GamePlayAni()
	{
		byte lDir = Ag.mgIsKick ? Ag.mgDirection : Ag.mgEnemDirec;
		byte lSkill = Ag.mgIsKick ? Ag.mgSkill : Ag.mgEnemSkill;
		byte lKeep = Ag.mgIsKick ? Ag.mgEnemSkill : Ag.mgSkill;
		string[] missAnim = new string[5]{"B_CEN_DD","B_BUR_DD","B_BUL_DD","B_BDR_DD","B_BDL_DD"};
		string[] keepAnim = new string[5]{"B_CEN_DD","B_BUOHR_G","B_BUOHL_G","B_BDOHR_G","B_BDOHL_G"};
		string[] jumAnim = new string[5]{"B_CENM_DD_K2","B_BUTHR_G_K2","B_BUTHL_G_K2","B_BDTHR_G_K2","B_BDTHL_G_K2"};

		SoundManager.Instance.Play_Effect_Sound("whistle");
		mKicker.animation.Play(lSkill == 2 ? "Kick02" : "Kick01");
		mKickBall.animation.Play(lSkill == 0 ? missAnim[lDir] : (lSkill == 1 ? keepAnim[lDir] : jumAnim[lDir]));
		mKeeper.animation.Play(lKeep == 2 ? "GKRM02" : "GKRM01");
	}

	void StateMachineSetup()
	{
		// Ready: the round's step is sent and the Ready2Go push says who kicks.
		arrState.AddAMember("Ready", 0, "Normal");
		arrState.AddEntryAction(delegate() {
			mResultDue = false;
			Ag.mgStepSend++;
			Ag.mgGamePackReceived = false;
			Ac.GameReady2Go();
		});
		arrState.AddExitCondition(delegate() { return Ag.mgGamePackReceived; });

		// A round with no input sends direction 0 and skill 0, as training counts it.
		arrState.AddAMember("PosInit", 2, "Normal");
		arrState.AddEntryAction(delegate() {
			Ag.mgDirection = Ag.mgSkill = 0;
			mBall.renderer.enabled = true;
			mKickBall.renderer.enabled = false;
			mKickBall.collider.isTrigger = true;
			mKickBall.rigidbody.useGravity = false;
			mKicker.animation.Play("kickPos");
			mKeeper.animation.Play("goalready_1");
			mStage.InitCursorMove(0.8f, 800);
		});

		// The kicker's bar is its direction layout from the Ready2Go push.
		arrState.AddAMember("GameDir", 2, "Normal");
		arrState.AddEntryAction(delegate() {
			Debug.Log("GameDir>>>>>>>>>> " + (Ag.mgIsKick ? "Kick: tap the direction bar" : "Keep: drag to a corner"));
			SoundManager.Instance.Play_Effect_Sound("BarMoving_01");
		});

		arrState.AddAMember("MidPaus", 1, "Normal");

		arrState.AddAMember("GameSkl", 2, "Normal");
		arrState.AddEntryAction(delegate() {
			Ag.mySelf.mCurPlayer.SetSkillPositions(!Ag.mgIsKick, Ag.mySelf.IsPerfectOn());
			mStage.InitCursorMove(0.8f, 300);
			Debug.Log("GameSkl>>>>>>>>>> tap the accuracy bar");
			SoundManager.Instance.Play_Effect_Sound("BarMoving_01");
		});

		// Result: the choice is sent and the result push brings both win counts.
		arrState.AddAMember("Result", 0, "Normal");
		arrState.AddEntryAction(delegate() {
			mResultDue = true;
			Ag.mgGamePackReceived = false;
			Ac.GameResult();
		});
		arrState.AddExitCondition(delegate() { return Ag.mgGamePackReceived || Ag.mgDidGameFinish; });

		arrState.AddAMember("AnimaPlay", 3.7f, "Normal");
		arrState.AddEntryAction(delegate() {
			if (Ag.mgGamePackReceived)
			{
				// The flag is raised last, so the end flag is read whole here.
				mResultDue = Ag.mgDidGameFinish;
				GamePlayAni();
			}
		});

		arrState.AddAMember("RoundEnd", 0.5f, "Normal");
		arrState.AddEntryAction(delegate() {
			// Finished with no result: the other player left while the choice was on its way.
			if (!Ag.mgGamePackReceived)
				Ag.mgEnemGiveup = true;
			mMyWinNo.text = Ag.mgSelfWinNo.ToString();
			mEnemWinNo.text = Ag.mgEnemWinNo.ToString();
		});
		arrState.AddExitAction(delegate() {
			if (!Ag.mgDidGameFinish)
				arrState.SetStateWithNameOf("Ready");
		});

		// Finish: won or lost, then the world is back to NetOn and the points are read again.
		arrState.AddAMember("Finish", 3, "Normal");
		arrState.AddEntryAction(delegate() {
			mResultText.text = (Ag.mgDidWin || Ag.mgEnemGiveup) ? "WIN" : "LOSE";
			Ag.LogIntenseWord("Match Finished >> " + mResultText.text + "  " + Ag.mgSelfWinNo + " : " + Ag.mgEnemWinNo);
			Ag.SetWorldState("NetOn");
			Ac.ReadUserInfo();
		});
		arrState.AddExitAction(delegate() {
			Application.LoadLevel("StartMenu");
		});

		arrState.SetSerialExitMember(false);
		arrState.SetStateWithNameOf("Ready");
	}
}
