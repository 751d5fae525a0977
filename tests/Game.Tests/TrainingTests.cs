/*
 * Tests training mode. Most tests bring a guest from StartMenu into Training with InTraining and
 * drive it with taps and sends on ScriptObject. They read TrainingGame's private arrState and
 * mStage through reflection. Time.timeScale is raised after the scene loads to speed up play and
 * is dropped to 1 only around a tap in SlowTap. The last three tests call AmPlayer and AmStage
 * directly to pin down the direction bar's areas, the skill bands and the cursor's bounce.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Training (issue 8): a logged-in guest plays five kicks from the start menu; and the bars' rules.</summary>
public class TrainingTests
{
    /// <summary>
    /// Prefix of the lineup rows, which are numbered from 1.
    /// </summary>
    const string Rows = "MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer";

    /// <summary>
    /// Looked up on every call, because Retry and a tap on the result replace the TrainingGame
    /// component.
    /// </summary>
    static TrainingGame Game() { return GameObject.Find("ScriptObject").GetComponent<TrainingGame>(); }

    static T Field<T>(object pObj, string pName)
    {
        // Reads a private instance field by name; an unknown name makes GetField return null and
        // the test fail.
        return (T)pObj.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObj);
    }

    static string State()
    {
        StateArray aStates = Field<StateArray>(Game(), "arrState");
        // Empty until arrState is set.
        return aStates == null ? "" : aStates.GetCurStateName();
    }

    static AmStage Stage() { return Field<AmStage>(Game(), "mStage"); }

    static string Texture(string pPath) { return GameObject.Find(pPath).renderer.material.mainTexture.name; }

    static string Text(string pPath) { return GameObject.Find(pPath).GetComponent<TextMesh>().text; }

    static Run InTraining(float pSpeed)
    {
        Run aRun = Run.GuestInStartMenu("--speed", "4").Do("tap trainingmode").Reach("Training").Do("wait 0.1");
        // The time scale is set only after Training has loaded.
        Time.timeScale = pSpeed;
        return aRun;
    }

    // A tap at game speed 1, so the cursor barely moves before the tap is taken.
    static void SlowTap(Run pRun)
    {
        // The previous time scale is restored after the tap.
        float aSpeed = Time.timeScale;
        Time.timeScale = 1;
        pRun.Do("tap ScriptObject");
        Time.timeScale = aSpeed;
    }

    [Fact]
    public void LineupShowsTheOwnedKickersAndAKickerCanBeChosen()
    {
        using (Run aRun = InTraining(4))
        {
            List<AmPlayer> aKickers = Ag.mySelf.arrKicker;
            for (int i = 0; i < aKickers.Count; i++)
            {
                // Each owned kicker's row shows its picture, its direction bar, a stat arrow for
                // its mBio and the kicker item slot.
                Assert.Equal(aKickers[i].mPlayerPic.name, Texture(Rows + (i + 1) + "/Menu_PlayerPic"));
                Assert.Equal(aKickers[i].mPlayerDirBar.name, Texture(Rows + (i + 1) + "/Menu_DirectionBar"));
                Assert.Equal("UIsource/LogIn/Manage_Stat_Arrow_" + aKickers[i].mBio, Texture(Rows + (i + 1) + "/Menu_Stat"));
                Assert.Equal("UIsource/Manage_ItemSlot_Kicker", Texture(Rows + (i + 1) + "/Menu_Item"));
            }
            // The row after the last kicker is inactive.
            Assert.False(GameObject.Find(Rows + (aKickers.Count + 1)).active);

            GameObject aModel = Game().mPlayer;
            // KIckerNum2 picks the second kicker (index 1). It replaces the model, colours row 2's
            // background blue and turns row 1 back to white.
            aRun.Do("send ScriptObject KIckerNum2");
            Assert.NotSame(aModel, Game().mPlayer);
            Assert.Same(aKickers[1], Game().mCurPlayInList.mPlayerObj);
            Assert.Equal(new Color(0.14f, 0.67f, 1f), GameObject.Find(Rows + "2/Background").GetComponent<UISprite>().color);
            Assert.Equal(Color.white, GameObject.Find(Rows + "1/Background").GetComponent<UISprite>().color);
        }
    }

    [Fact]
    public void FiveKicksAreAimedRatedKickedAndScored()
    {
        using (Run aRun = InTraining(8))
        {
            aRun.Do("send ScriptObject StartTraining");
            int aDirTaps = 0, aSkillTaps = 0, aGreens = 0;
            for (int k = 0; k < 5; k++)
            {
                // At speed 8 a tap can miss its phase, so each phase's checks run only when
                // mIsTouched shows the tap was taken.
                aRun.Until(() => State() == "GameDir");
                SlowTap(aRun);
                AmPlayer aKicker = Game().mCurPlayInList.mPlayerObj;
                if (Stage().mIsTouched)
                {
                    aDirTaps++;
                    // The direction is the bar area under the frozen cursor.
                    Assert.Equal(aKicker.GetPosition(Stage().mCursorPosition), Ag.mgDirection);
                }

                aRun.Until(() => State() == "GameSkl");
                SlowTap(aRun);
                if (Stage().mIsTouched)
                {
                    aSkillTaps++;
                    Assert.Equal(aKicker.GetPosition(Stage().mCursorPosition), Ag.mgSkill);
                    // Skill 0, 1 and 2 pick the words Miss, Good and Perfect; the sound calls them
                    // Bad, Good and Perfect.
                    string aWord = new[] { "Miss", "Good", "Perfect" }[Ag.mgSkill];
                    Assert.Contains(Host.GuiRecord, l => l.Contains("Effect/Text_" + aWord));
                    aRun.Until(() => aRun.Log.Contains("Play_Effect_Sound " + new[] { "Bad", "Good", "Perfect" }[Ag.mgSkill]));
                }

                aRun.Until(() => State() == "AnimaPlay");
                // A kick scores only with a rating above 0 and a direction above 0. A Perfect
                // plays Kick02 and anything else plays Kick01.
                bool aGoal = Ag.mgSkill > 0 && Ag.mgDirection > 0;
                Assert.Equal(Ag.mgSkill == 2 ? "Kick02" : "Kick01", Game().mPlayer.animation.playingClip);
                Assert.True(Game().mKball.animation.isPlaying);
                // mNextTrun reaches k + 1 once the kick is over, and only then are the dot and the
                // score updated.
                aRun.Until(() => Game().mNextTrun == k + 1);
                if (aGoal) aGreens++;
                Assert.Equal(aGoal ? "UIsource/PointGreen" : "UIsource/PointRed", Texture("UICamera/VsBarPlane/RedDot/RedDot" + (k + 1)));
                Assert.Equal(aGreens.ToString(), Text("UICamera/ResultPoint"));
            }
            // At least one tap in each phase must have been taken, or the checks above never ran.
            Assert.True(aDirTaps > 0 && aSkillTaps > 0, "no tap was taken");
            Assert.Contains("Play_Effect_Sound whistle", aRun.Log);
        }
    }

    [Fact]
    public void AfterFiveKicksTheResultShowsTheCountsAndItsButtonsLeadOn()
    {
        using (Run aRun = InTraining(20))
        {
            // At speed 20, with no taps, the five kicks end in the result screen within 30
            // seconds.
            aRun.Do("send ScriptObject StartTraining").Until(() => State() == "ShowResult" && GameObject.Find("ResultCam").active, 30);
            // No tap: five harmless misses.
            Assert.Equal(new[] { "0", "0", "0", "5", "0" },
                new[] { "ScoreGoalTex", "GoodTex", "PerFectTex", "MissTex", "ComBoTex" }.Select(n => Text("ResultCam/" + n)));
            Assert.Equal("SoundWin", GameObject.Find("SoundWin").audio.lastPlayed.name);

            TrainingGame aOld = Game();
            // Tapping the result starts a new TrainingGame in Init with the result camera hidden;
            // ResultRetry does the same.
            aRun.Do("tap ScriptObject").Until(() => Game() != aOld && State() == "Init");
            Assert.False(GameObject.Find("ResultCam").active);
            aOld = Game();
            aRun.Do("send ScriptObject ResultRetry").Until(() => Game() != aOld && State() == "Init");
            // ResultQuit returns to StartMenu, and BackBtn does the same from a fresh Training.
            aRun.Do("send ScriptObject ResultQuit").Reach("StartMenu");
            aRun.Do("wait 0.5", "tap trainingmode").Reach("Training");
            aRun.Do("send ScriptObject BackBtn").Reach("StartMenu");
        }
    }

    [Fact]
    public void TriggersDropTheBallIntoTheNetAndSwapTheBalls()
    {
        using (Run aRun = InTraining(4))
        {
            // The balls are set so that each swap below shows up as a change.
            GameObject.Find("deleveryBall").renderer.enabled = true;
            GameObject.Find("KickBall").renderer.enabled = false;
            // The hand trigger, sent with "Point", hides the delivery ball and shows the kick
            // ball.
            aRun.Do("send HandAddforce OnTriggerEnter Point");
            Assert.False(GameObject.Find("deleveryBall").renderer.enabled);
            Assert.True(GameObject.Find("KickBall").renderer.enabled);
            // The right glove pushes the kick ball with (400, 20, -200) and plays the punching
            // sound.
            aRun.Do("send RightAddforce OnTriggerEnter");
            Assert.Equal(new Vector3(400, 20, -200), GameObject.Find("KickBall").rigidbody.force);
            Assert.Contains("Play_Effect_Sound punching", aRun.Log);

            aRun.Do("send ScriptObject StartTraining", "wait 0.2");
            GameObject aBall = Game().mKball;
            Game().mDeleveryBall.renderer.enabled = true;
            aBall.renderer.enabled = false;
            // After StartTraining, the addforce trigger hit by Ball(Clone) swaps the game's own
            // balls in the same way.
            aRun.Do("send addforce OnTriggerEnter Ball(Clone)");
            Assert.False(Game().mDeleveryBall.renderer.enabled);
            Assert.True(aBall.renderer.enabled);

            aBall.animation.Play("B_BUL_DD");
            // The left fence stops the ball's animation and hands it to physics, with gravity on
            // and a solid collider. Its net plays goalleftdown.
            aRun.Do("send fencetrigger OnTriggerEnter");
            Assert.False(aBall.animation.isPlaying);
            Assert.True(aBall.rigidbody.useGravity);
            Assert.False(aBall.collider.isTrigger);
            Assert.Equal("goalleftdown", GameObject.Find("fencetrigger/goalfence").animation.playingClip);
            aRun.Do("send fenceTriggerR OnTriggerEnter");
            Assert.Equal("goal_Rightdown", GameObject.Find("fenceTriggerR/goalfence").animation.playingClip);
            Assert.Contains("Play_Effect_Sound Goal in_1", aRun.Log);
        }
    }

    [Fact]
    public void GameResultScoresAGoalOnlyForARatedShotWithADirection()
    {
        using (Run aRun = InTraining(4))
        {
            // skill, direction, dot, points after; the Perfects in a row make a combo of 1
            object[][] aKicks = { new object[] { 0, 3, "Red", 0 }, new object[] { 1, 0, "Red", 0 },
                new object[] { 2, 2, "Green", 1 }, new object[] { 2, 0, "Red", 1 }, new object[] { 1, 4, "Green", 2 } };
            for (int k = 0; k < aKicks.Length; k++)
            {
                Ag.mgSkill = (byte)(int)aKicks[k][0];
                Ag.mgDirection = (byte)(int)aKicks[k][1];
                aRun.Do("send ScriptObject GameResult");
                Assert.Equal("UIsource/Point" + aKicks[k][2], Texture("UICamera/VsBarPlane/RedDot/RedDot" + (k + 1)));
                Assert.Equal(aKicks[k][3].ToString(), Text("UICamera/ResultPoint"));
            }
            Assert.Equal(new[] { 1, 2, 2, 5, 1 }, new[] { Game().mMiss, Game().mGood, Game().mPerfect, Game().mNextTrun, Game().mCombo });
        }
    }

    [Fact]
    public void GetPositionReadsTheDirectionBar()
    {
        // Each arrArea entry is {direction, start, end}. The areas must join end to start from 0
        // to 1000, and directions 1 to 4 must each appear exactly once.
        AmPlayer aPlayer = new AmPlayer { mGood = 200, mPerfect = 40 };
        aPlayer.SetRandomlyDirectionObj();
        int aEnd = 0;
        List<int> aDirections = new List<int>();
        foreach (int[] aArea in aPlayer.arrArea)
        {
            Assert.Equal(aEnd, aArea[1]);
            aEnd = aArea[2];
            // An area's midpoint and its start both read as its direction, so a start is
            // inclusive.
            Assert.Equal(aArea[0], aPlayer.GetPosition((aArea[1] + aArea[2]) / 2f));
            Assert.Equal(aArea[0], aPlayer.GetPosition(aArea[1]));
            if (aArea[0] > 0) aDirections.Add(aArea[0]);
        }
        Assert.Equal(1000, aEnd);
        Assert.Equal(new[] { 1, 2, 3, 4 }, aDirections.OrderBy(d => d));
    }

    [Fact]
    public void SkillBandsAreCentredOn300AndPerfectWidensWhenOn()
    {
        AmPlayer aPlayer = new AmPlayer { mGood = 200, mPerfect = 40 };
        aPlayer.SetSkillPositions(false, false);
        // Good 200..400, Perfect 280..320, ends exclusive.
        Assert.Equal(new byte[] { 0, 1, 1, 2, 2, 1, 1, 0 },
            new[] { 199.9f, 200f, 279.9f, 280f, 319.9f, 320f, 399.9f, 400f }.Select(c => aPlayer.GetPosition(c)));
        // With the second flag on, 277 and 322 read as Perfect and 270 still reads as Good.
        aPlayer.SetSkillPositions(false, true);
        Assert.Equal(2, aPlayer.GetPosition(277f));
        Assert.Equal(2, aPlayer.GetPosition(322f));
        Assert.Equal(1, aPlayer.GetPosition(270f));
    }

    [Fact]
    public void CursorBouncesOnTheBarAndATouchFreezesItOnlyWhileItMoves()
    {
        // A bare run gives Time a clock; no scene is needed for AmStage.
        using (Run aRun = new Run())
        {
            aRun.Do("wait 0.1");
            // Only the state name matters to AmStage: in GameSkl it draws the skill bar and the
            // cursor, and in MidPaus the direction.
            StateArray aStates = new StateArray();
            aStates.AddAMember("GameSkl", 0, "Normal");
            aStates.AddAMember("MidPaus", 0, "Normal");
            aStates.SetStateWithNameOf("GameSkl");
            aStates.DoAction();
            AmStage aStage = new AmStage { arrTheState = aStates };

            float aStart = Time.time;
            aStage.InitCursorMove(0.8f, 300);
            Assert.Equal(300f, aStage.GetCursorPosition());
            aRun.Do("wait 0.5");
            // 800 a second towards 0, then back up.
            float aDt = Time.time - aStart;
            // Example: after dt = 0.5 s, |300 - 400| = 100, so the cursor has passed 0 and come
            // back up. The comparison is to one decimal place.
            Assert.Equal(System.Math.Abs(300 - 800 * aDt), aStage.GetCursorPosition(), 1);
            Assert.True(aStage.WillDrawSkill() && aStage.WillDrawCursor() && !aStage.WillDrawDirection());

            // The first touch is taken and freezes the cursor; a second touch is refused, and the
            // cursor stays frozen while time passes.
            Assert.True(aStage.TouchProcess());
            float aFrozen = aStage.mCursorPosition;
            Assert.Equal(aFrozen, aStage.GetCursorPosition());
            Assert.False(aStage.TouchProcess());
            aRun.Do("wait 0.1");
            Assert.Equal(aFrozen, aStage.GetCursorPosition());

            aStates.SetStateWithNameOf("MidPaus");
            aStates.DoAction();
            // InitCursorMove clears mIsTouched, and in MidPaus a touch is refused.
            aStage.InitCursorMove(0.8f, 800);
            Assert.False(aStage.mIsTouched);
            Assert.False(aStage.TouchProcess());
            Assert.True(aStage.WillDrawDirection() && !aStage.WillDrawCursor() && !aStage.WillDrawSkill());
        }
    }
}
