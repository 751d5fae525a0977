/*
 * Tests the tutorial scene. A guest from StartMenu opens HowToPlay through InTutorial. The tests
 * step the speech-bubble pages with taps on ScriptObject and read Tutorial's private arrState and
 * mStage through reflection. Page is the bubble's texture name without the common speech prefix.
 * RateTheShot and PlayTheKickerHalf wrap the kicker half so the keeper test starts from the second
 * half. Other tests set Ag's static shot values and drag vectors directly, then send trigger or
 * drag messages to check the gloves and the quadrant rules.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Tutorial (issue 9): a logged-in guest plays the kicker half and the keeper half from HowToPlay.</summary>
public class TutorialTests
{
    static Tutorial Tut() { return GameObject.Find("ScriptObject").GetComponent<Tutorial>(); }

    /// <summary>
    /// The FieldInfo both reads private fields and writes them: the drag test sets mVecInit and
    /// mVecFin.
    /// </summary>
    static FieldInfo Field(string pName)
    {
        return typeof(Tutorial).GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance);
    }

    static string State()
    {
        StateArray aStates = (StateArray)Field("arrState").GetValue(Tut());
        return aStates == null ? "" : aStates.GetCurStateName();
    }

    static AmStage Stage() { return (AmStage)Field("mStage").GetValue(Tut()); }

    // The speech bubble's page.
    static string Page() { return GameObject.Find("TutUICam/malpungsung").renderer.material.mainTexture.name.Replace("260_Tutorial/UI/tutorial_speech_", ""); }

    /// <summary>
    /// Given arguments replace the default speed arguments entirely, so callers must repeat
    /// --speed.
    /// </summary>
    static Run InTutorial(float pSpeed, params string[] pArgs)
    {
        Run aRun = Run.GuestInStartMenu(pArgs.Length > 0 ? pArgs : new[] { "--speed", "4" });
        aRun.Do("wait 0.5", "send Menu_M1 HowToPlay").Reach("Tutorial").Do("wait 0.1");
        Time.timeScale = pSpeed;
        return aRun;
    }

    // Touches as GameSkl starts, at game speed 1, until the shot is rated good or perfect.
    static void RateTheShot(Run pRun)
    {
        float aSpeed = Time.timeScale;
        // The first touch is always made. Further touches follow only while the rating is 0, up to
        // five in all, each at the start of a fresh, untouched GameSkl.
        for (int i = 0; i < 5 && (i == 0 || Ag.mgSkill == 0); i++)
        {
            pRun.Until(() => State() == "GameSkl" && !Stage().mIsTouched);
            Time.timeScale = 1;
            pRun.Do("touch");
            Time.timeScale = aSpeed;
        }
        Assert.NotEqual(0, Ag.mgSkill);
    }

    static void PlayTheKickerHalf(Run pRun)
    {
        // Three taps step the bubble from page 1 to page 4, where the kick starts.
        pRun.Do("tap ScriptObject", "tap ScriptObject", "tap ScriptObject");
        RateTheShot(pRun);
        pRun.Until(() => !Ag.mgIsKick && State() == "PreGame");
    }

    [Fact]
    public void KickerHalfStepsThePagesRetriesAMissAndKicks()
    {
        using (Run aRun = InTutorial(4))
        {
            Assert.Equal("1", Page());
            aRun.Do("tap ScriptObject", "tap ScriptObject");
            Assert.Equal("3", Page());
            aRun.Do("tap ScriptObject");
            Assert.Equal("4", Page());
            // Direction passes on its own: GameDir and then MidPaus come without a touch.
            aRun.Until(() => State() == "GameDir").Until(() => State() == "MidPaus");

            aRun.Until(() => State() == "GameSkl");
            Time.timeScale = 1;
            // At speed 1, a touch with the cursor below 100 is rated 0 and leads to the miss page.
            aRun.Until(() => Stage().GetCursorPosition() < 100);
            aRun.Do("touch");
            Assert.Equal(0, Ag.mgSkill);
            aRun.Until(() => Page() == "6_miss");
            Time.timeScale = 4;
            RateTheShot(aRun);
            aRun.Until(() => State() == "AnimaPlay");
            // The retried shot picks the bubble page and the kick clip from its rating: 2 gives
            // Perfect and Kick02.
            Assert.Equal(Ag.mgSkill == 2 ? "6_Perfect" : "6_good", Page());
            Assert.Equal(Ag.mgSkill == 2 ? "Kick02" : "Kick01", Tut().mPlayer.animation.playingClip);
            aRun.Until(() => !Ag.mgIsKick && State() == "PreGame");
            Assert.Equal("7", Page());
        }
    }

    [Fact]
    public void KeeperHalfTakesAnUpLeftDragThenTheSaveAndOffersRetryAndFinish()
    {
        using (Run aRun = InTutorial(8))
        {
            PlayTheKickerHalf(aRun);
            aRun.Do("tap ScriptObject");
            Assert.Equal("8", Page());
            // The keeper half starts at page 8 and moves to page 9 by itself once GameDir begins.
            aRun.Until(() => State() == "GameDir").Until(() => Page() == "9");
            KickerInfo aInfo = GameObject.Find("TutUICam/KickerInfo").GetComponent<KickerInfo>();
            aRun.Do("tap ScriptObject");
            Assert.Equal("10", Page());
            string aArrow = aInfo.renderer.material.mainTexture.name;
            // KickerInfo's arrow texture changes by itself between pages 10 and 11.
            aRun.Until(() => aInfo.renderer.material.mainTexture.name != aArrow);
            aRun.Do("tap ScriptObject");
            Assert.Equal("11", Page());

            // Up-right (1) is a harmless mistake: page 12, and GameDir again.
            aRun.Do("drag 600 300 700 500").Until(() => Page() == "12" && State() == "GameDir");
            Assert.Equal(1, Ag.mgDirection);
            // Left and up gives direction 2; the LeftUP bar lights, and the bubble moves on to
            // pages 13 and 14.
            aRun.Do("drag 600 300 400 500");
            Assert.Equal(2, Ag.mgDirection);
            Assert.True(GameObject.Find("KickerDirbarF/LeftUP").renderer.enabled);
            aRun.Until(() => Page() == "13").Until(() => Page() == "14");

            RateTheShot(aRun);
            aRun.Until(() => State() == "AnimaPlay");
            // The keeper's dive clip follows the rating: BUTHLM_K2 for a Perfect, BUTHL otherwise.
            Assert.Equal(Ag.mgSkill == 2 ? "BUTHLM_K2" : "BUTHL", Tut().mPlayerKeeper.animation.playingClip);
            // The gloves punch the ball away.
            aRun.Do("send leftAddforce OnTriggerEnter");
            Assert.Equal(new Vector3(-400, 20, -200), Tut().mKball.rigidbody.force);
            Assert.Contains("Play_Effect_Sound punching_GoodPerfect", aRun.Log);

            aRun.Until(() => State() == "ShowRetryAgain" && Page() == "16");
            // The first two taps after page 16 leave ReadyBtn hidden; the third shows it with
            // KeeperRetry.
            aRun.Do("tap ScriptObject", "tap ScriptObject");
            Assert.False(GameObject.Find("TutUICam/ReadyBtn").active);
            aRun.Do("tap ScriptObject");
            Assert.True(GameObject.Find("TutUICam/ReadyBtn").active && GameObject.Find("TutUICam/KeeperRetry").active);
            // The last bubble texture lacks the speech prefix, so Page returns its full name.
            Assert.Equal("260_Tutorial/UI/malpung", Page());
        }
    }

    [Fact]
    public void FinishMarksTheTutorialDoneRetryRestartsAndBackLeaves()
    {
        using (Run aRun = InTutorial(4, "--speed", "4", "--load-time", "1.5"))
        {
            Tutorial aOld = Tut();
            // ResultRetry builds a new Tutorial starting in PreGame.
            aRun.Do("send ScriptObject ResultRetry").Until(() => Tut() != aOld && State() == "PreGame");
            aRun.Do("send ScriptObject BackBtn").Reach("StartMenu");
            // Leaving by BackBtn keeps the tutorial bonus button, so Back does not mark the
            // tutorial as done.
            Assert.True(GameObject.Find("Axis/Camera/BonusCoinButton2").active);

            aRun.Do("wait 0.5", "send Menu_M1 HowToPlay").Reach("Tutorial");
            aRun.Do("send ScriptObject ResultQuit").Reach("StartMenu").Do("wait 0.1");
            // ResultQuit sets mEventTutorial to 1 and hides the bonus button.
            Assert.Equal(1, Ag.mySelf.mEventTutorial);
            Assert.False(GameObject.Find("Axis/Camera/BonusCoinButton2").active);
        }
    }

    [Fact]
    public void GlovesPunchOnlyInTheKeeperHalfAndSoundOnlyForAGoodOrPerfectSave()
    {
        using (Run aRun = InTutorial(4))
        {
            Rigidbody aBall = Tut().mKball.rigidbody;
            Ag.mgDirection = 2;
            Ag.mgSkill = 1;
            // While the kicker half runs, the gloves push nothing even for a rated shot.
            aRun.Do("send leftAddforce OnTriggerEnter");
            Assert.Equal(Vector3.zero, aBall.force);

            Ag.mgIsKick = false;
            Ag.mgDirection = 1;
            Ag.mgSkill = 0;
            // Once mgIsKick is false, a skill-0 shot still gets no push and no sound.
            aRun.Do("send leftAddforce OnTriggerEnter");
            Assert.Equal(Vector3.zero, aBall.force);
            Assert.DoesNotContain("punching_GoodPerfect", aRun.Log);

            Ag.mgDirection = 4;
            Ag.mgSkill = 2;
            aRun.Do("send leftAddforce OnTriggerEnter");
            // A Perfect save pushes the ball with (-400, 20, -200), makes its collider solid and
            // plays the save sound.
            Assert.Equal(new Vector3(-400, 20, -200), aBall.force);
            Assert.False(aBall.collider.isTrigger);
            Assert.Contains("punching_GoodPerfect", aRun.Log);
        }
    }

    [Fact]
    public void DirectionDragTakesTheQuadrantOfALongDragAndIgnoresAShortOne()
    {
        using (Run aRun = InTutorial(4))
        {
            // drag vector, direction: right-up 1, left-up 2, right-down 3, left-down 4; zero x is left, zero y down
            float[][] aDrags = { new[] { 150f, 100f, 1 }, new[] { -150f, 100f, 2 }, new[] { 150f, -100f, 3 },
                new[] { -150f, -100f, 4 }, new[] { 0f, 150f, 2 }, new[] { 150f, 0f, 3 }, new[] { -60f, 60f, 3 } };
            foreach (float[] aDrag in aDrags)
            {
                // The fields are written before each send, so DirectionDrag reads only this drag.
                Field("mVecInit").SetValue(Tut(), new Vector2(500, 300));
                Field("mVecFin").SetValue(Tut(), new Vector2(500 + aDrag[0], 300 + aDrag[1]));
                aRun.Do("send ScriptObject DirectionDrag");
                // The last is shorter than a tenth of the screen's width: the direction stays.
                Assert.Equal((byte)aDrag[2], Ag.mgDirection);
            }
        }
    }
}
