/*
 * Runs the game through the quick-match lobby and the match scene, with a second client, Peer, on
 * the same server port. Every message is an 8-byte header (u16 size, u16 PID, u32 UNO) and a
 * little-endian body built by Cat. The helpers build on one another: Meet gets both sides to a
 * found match, EnterMatch goes on through the coin toss into 310Game_2, and PlayRound plays one
 * round from the match scene's Ready state. Push bypasses the socket and writes one message
 * straight into Ag.recvBuffer before calling a parser. State and MatchState read the scenes'
 * private state machines by reflection, so the Until conditions can wait on them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>Issue 10, the online match: the lobby (300PrepareGame) against a second client speaking
/// the protocol, the match pushes, and the match scene 310Game_2.</summary>
public class OnlineMatchTests
{
    [Fact]
    public void TwoPlayersFindEachOtherTossTheCoinAndLoadTheMatch()
    {
        using (Run aRun = Lobby(false))
        using (Peer aPeer = new Peer(aRun))
        {
            // aFound is the peer's 101, header included, so body offset n is byte 8 + n.
            byte[] aFound = Meet(aRun, aPeer);
            Assert.Equal(aPeer.mNick, Ag.myEnem.mNick);
            Assert.Equal(aPeer.mNick, Shown("PrepareGame/mEnemyNick"));
            Assert.Equal(Ag.myEnem.mRankObj.mRank.ToString(), Shown("PrepareGame/mEnemyRank"));
            Assert.Equal("Kukki/" + Ag.myEnem.mRankObj.mCountry, Host.Lookup("Menu_Camera2/Menu_Back_Enemyinfo/Text_VALUE_Kukki").renderer.material.mainTexture.name);
            Assert.Equal(2, Host.Roots.Count(o => o.name == "Kicker(Clone)"));   // own and enemy model
            // Body layout of 101, as PushParsersReadEachFieldInWireOrder fills it: three ints and
            // two bytes of player (34 bytes with five more ints), the match UNO at 34, the nick
            // length byte at 38, five ints, then the nick at 59. With the nick RIVAL, byte 38
            // holds 5 and bytes 59 to 63 hold the letters.
            Assert.Equal(Ag.mySelf.mNick, Encoding.ASCII.GetString(aFound, 8 + 59, aFound[8 + 38]));

            aRun.Do("tap Menu_Ready");
            // The peer confirms with the match UNO it got at body offset 34 of its 101.
            aPeer.Send(105, Cat(BitConverter.ToUInt32(aFound, 8 + 34)));
            List<string> aClips = new List<string>();
            aRun.Until(() =>
            {
                GameObject aReferee = Host.Lookup("Referee");
                // Sampled every frame until the scene changes, so each referee clip is caught
                // while it plays.
                if (aReferee != null && aReferee.animation.isPlaying) aClips.Add(aReferee.animation.playingClip);
                return Application.loadedLevelName == "310Game_2";
            });
            byte[] aWait = aPeer.Read(106);
            // The 106 body is the room UNO at offset 0 and a flag at offset 4. A 2 in the peer's
            // copy means the game kicks, and the pushed 106 below shows a 2 leaves the receiving
            // side not kicking.
            Assert.Equal(BitConverter.ToUInt32(aWait, 8), Ag.mgRoomUNO);
            Assert.Equal(aWait[12] == 2, Ag.mgIsKick);
            // Distinct keeps first-seen order, so the coin toss must come before the winner's
            // clip; refree02 is dropped from the check.
            Assert.Equal(new[] { "ThrowCoin", Ag.mgIsKick ? "PlayerWin" : "EnemyWin" }, aClips.Distinct().Where(c => c != "refree02"));
            Assert.Equal("NetOn", Ag.GetWorldState());
        }
    }

    [Fact]
    public void ALonePlayerGetsNobodyAndIsBackInInit()
    {
        using (Run aRun = Lobby(true))
        {
            // Set before the match request. The test then waits for the apply to fall back to Init
            // with no peer connected.
            aRun.mGame.mServer.NobodySeconds = 1;
            // Lobby(true) clicks Yes on the review pop-up, and that click opens the review URL.
            Assert.Contains("OpenURL " + AgUtil.mAppleReviewURL, aRun.Log);
            aRun.Until(() => Ag.mySelf.mEventItem == 1 && Ag.net.IsNetworkIdle());
            aRun.Do("tap Menu_MatchRequire").Until(() => State() == "MatchApply");
            aRun.Until(() => State() == "Init").Until(() => Ag.net.IsNetworkIdle());
            // Only log text after the first PID 102 is searched, so a PID 6 sent earlier cannot
            // satisfy the check.
            string aAfter = aRun.Log.Substring(aRun.Log.IndexOf("PID :: 102"));
            Assert.Contains("[Send] PID 6 ", aAfter);   // CancelAll
            // The lineup animation back at speed 1 and the back button active show the lobby
            // restored to its idle layout.
            Assert.Equal(1f, Host.Lookup("Menu_Camera2/Menu_Lineup").animation["Build_Lineup"].speed);
            Assert.True(Host.Lookup("Menu_Camera2/Bar_Onlinemode/BackButton").active);
        }
    }

    [Fact]
    public void EitherSideQuitsTheFoundMatchAndBackLeaves()
    {
        using (Run aRun = Lobby(false))
        using (Peer aPeer = new Peer(aRun))
        {
            Meet(aRun, aPeer);
            aPeer.Send(6);   // the partner cancels: MatchSuccessOff here
            aRun.Until(() => State() == "Init");
            // The cancel arrives as the game waiting on PID 103.
            Assert.Contains("wPID >> 103", aRun.Log);
            Assert.False(Host.Lookup("Menu_Camera2/Menu_Ready").active);

            Meet(aRun, aPeer);
            aRun.Do("tap Menu_Quit");
            // Blocks until the game's 103 reaches the peer, so the state check that follows sees
            // the game after it has sent the quit.
            aPeer.Read(103);
            Assert.Equal("Init", State());
            aRun.Do("tap BackButton").Reach("StartMenu");
        }
    }

    [Fact]
    public void AMatchIsPlayedRoundByRoundToItsEndAndBothGoBackToStartMenu()
    {
        using (Run aRun = Lobby(false))
        using (Peer aPeer = new Peer(aRun))
        {
            uint aRoom = EnterMatch(aRun, aPeer);
            // The peer wins each round, so the match is over after six.
            byte[] aResult = null;
            for (int i = 1; i <= 6; i++)
            {
                aResult = PlayRound(aRun, aPeer, aRoom);
                // The peer's 113 counts from its own side: body offset 1 is its own wins and
                // offset 2 the other's. They land swapped in the game.
                Assert.Equal(aResult[10], Ag.mgSelfWinNo);   // the peer's counts, from its side
                Assert.Equal(aResult[9], Ag.mgEnemWinNo);
                // mgStepSend matches the number of rounds played so far.
                Assert.Equal(i, Ag.mgStepSend);
                Assert.Equal("Game", Ag.GetWorldState());
            }
            // After six rounds, the peer's final 113 reads result 1, six wins for the peer, none
            // for the game.
            Assert.Equal(new byte[] { 1, 6, 0, 1 }, new[] { aResult[8], aResult[9], aResult[10], aResult[13] });
            aRun.Until(() => Shown("UICamera/ResultText") != "");
            Assert.Equal(new[] { "0", "6", "LOSE" }, new[] { Shown("UICamera/MyWinNo"), Shown("UICamera/EnemWinNo"), Shown("UICamera/ResultText") });
            aRun.Reach("StartMenu");
            Assert.Equal("NetOn", Ag.GetWorldState());
            aPeer.Send(26);
            // A second user info request on the peer's socket; body offset 8 of its 27 carries the
            // points.
            Assert.Equal(10, BitConverter.ToInt32(aPeer.Read(27), 16));   // the winner's points
        }
    }

    [Fact]
    public void TheOtherPlayerLeavingMidMatchEndsItAsAWin()
    {
        using (Run aRun = Lobby(false))
        using (Peer aPeer = new Peer(aRun))
        {
            uint aRoom = EnterMatch(aRun, aPeer);
            // Room plus flag 0, the same ready message PlayRound sends, so the match moves on to
            // GameDir before the peer disconnects.
            aPeer.Send(110, Cat(aRoom, (byte)0));
            aRun.Until(() => MatchState() == "GameDir");
            // Disposing closes the socket mid-match. The using block disposes the peer again at
            // its end.
            aPeer.Dispose();   // the partner leaves: GameFinish
            aRun.Until(() => Shown("UICamera/ResultText") == "WIN").Reach("StartMenu");
            Assert.Equal("NetOn", Ag.GetWorldState());
        }
    }

    [Fact]
    public void PauseInTheLobbyCancelsAtOnceAndGoesOffline()
    {
        using (Run aRun = Lobby(false))
        {
            List<string> aSaid = new List<string>();
            // Server log lines come from another thread, so reads and writes share the list's
            // lock.
            aRun.mGame.mServer.Log = s => { lock (aSaid) aSaid.Add(s); };
            Func<string, bool> Said = w => { lock (aSaid) return aSaid.Any(s => s.Contains(w)); };
            aRun.Do("tap Menu_MatchRequire").Until(() => Said("waits for an opponent"));
            // Paused directly while the apply waits in the server's queue. The world state flips
            // at once, but the server hears the cancel only later.
            Host.Pause(true);
            Assert.Equal("NetOff", Ag.GetWorldState());
            aRun.Until(() => Said("leaves the queue (cancel all)"));
        }
    }

    [Fact]
    public void MatchSceneTriggersReachTheBallsAndTheCameraFollows()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            Application.LoadLevel("310Game_2");
            aRun.Reach("310Game_2").Do("wait 0.5", "send fencetrigger OnTriggerEnter", "send fenceTriggerR OnTriggerEnter");
            MainRpsMatch aMain = Host.Lookup("MainControllView").GetComponent<MainRpsMatch>();
            // fencetrigger's OnTriggerEnter leaves the kick ball with force (0, 40, 40), gravity
            // on and a solid collider.
            Assert.Equal(new Vector3(0, 40, 40), aMain.mKickBall.rigidbody.force);
            Assert.True(aMain.mKickBall.rigidbody.useGravity);
            Assert.False(aMain.mKickBall.collider.isTrigger);
            Assert.Equal("goalleftdown", Host.Lookup("fencetrigger/goalfence").animation.playingClip);
            Assert.Equal("goal_Rightdown", Host.Lookup("fenceTriggerR/goalfence").animation.playingClip);

            aRun.Do("send addforce OnTriggerEnter mKickBall");
            Assert.False(aMain.mBall.renderer.enabled);
            Assert.True(aMain.mKickBall.renderer.enabled);
            Ag.mgIsKick = true;
            Ag.mgDirection = 2;
            // With the game kicking and direction 2, leftAddforce gives the ball (-400, 60, -160).
            aRun.Do("send leftAddforce OnTriggerEnter");
            Assert.Equal(new Vector3(-400, 60, -160), aMain.mKickBall.rigidbody.force);

            // The axis stands behind the keeper and turns toward the kicker's side.
            Transform aAxis = Host.Lookup("CerAxis").transform;
            // Yaw taken before the players move, between 1 and 10 degrees.
            float aRight = aAxis.eulerAngles.y;
            // Kicker at x = -1, keeper at x = 0.3. After 0.3 s the axis sits at the keeper's x and
            // yaws into 350 to 359 degrees, just left of zero.
            Host.Lookup("kicker/Bip001").transform.position = new Vector3(-1, 0, 11);
            Host.Lookup("keeper/Bip001").transform.position = new Vector3(0.3f, 0, 0);
            aRun.Do("wait 0.3");
            Assert.InRange(aRight, 1f, 10f);
            Assert.InRange(aAxis.eulerAngles.y, 350f, 359f);
            Assert.Equal(0.3f, aAxis.position.x, 3);
        }
    }

    [Fact]
    public void PushParsersReadEachFieldInWireOrder()
    {
        using (Run aRun = new Run())
        {
            // Waits for idle so that no reply of the run's own start-up is being read into
            // Ag.recvBuffer while Push fills it.
            aRun.Until(() => Ag.GetWorldState() == "NetOn" && Ag.net.IsNetworkIdle());
            // Bytes 1 to 48: the first 24 make up our kit (shirt texture 1, red 2 … keeper socks
            // blue 24), the next 24 the enemy's (shirt texture 25 … socks blue 48).
            byte[] aKits = Enumerable.Range(1, 48).Select(i => (byte)i).ToArray();
            Push(new PackMatchReceiveOnly(), 101, Cat(5, -2, 77, (byte)9, (byte)2, 1, 4, 0, 0, 0,
                4242u, (byte)5, 11, 12, 13, 14, 410, "RIVAL", aKits));
            AmPlayer aEnem = Ag.myEnem.mCurPlayer;
            Assert.Equal(new[] { 5, -2, 77, 9, 2, 4 }, new[] { aEnem.mPlayerUNO, aEnem.mBio, aEnem.mTalent, aEnem.mBackNo, aEnem.mItemCount, aEnem.GetSkillItem() });
            Assert.Equal(4242u, Ag.mgMatchUNO);
            Assert.Equal(new[] { 11, 12, 13, 14, 410 }, new[] { Ag.myEnem.mWin, Ag.myEnem.mLose, Ag.myEnem.mRankObj.mRank, Ag.myEnem.mRankObj.mScore, Ag.myEnem.mRankObj.mCountry });
            Assert.Equal("RIVAL", Ag.myEnem.mNick);
            Assert.Equal(new[] { 1, 2, 24 }, new int[] { Ag.mySelf.mShirt.mTexture, Ag.mySelf.mShirt.mR, Ag.mySelf.mGlSocks.mB });
            Assert.Equal(new[] { 25, 48 }, new int[] { Ag.myEnem.mShirt.mTexture, Ag.myEnem.mGlSocks.mB });
            Assert.Equal(Ag.WorkState.FOUND101, Ag.mgWorkState);

            Push(new PackMatchReceiveOnly(), 106, Cat(77u, (byte)2));
            Assert.Equal(77u, Ag.mgRoomUNO);
            Assert.False(Ag.mgIsKick);

            // Kick flag 2: the first block is the enemy's kicker, the second our keeper.
            Push(new PackGameReceiveOnly(), 110, Cat((byte)3, (byte)2, 6, 1, 50, (byte)7, (byte)0, 0, 0, 0, 0, 0,
                102, -1, 60, (byte)1, (byte)0, 0, 0, 0, 0, 0, 101, 102, 103, 104, 201, 202, 203, 204));
            Assert.Equal(3, Ag.mySelf.mStep);
            Assert.Equal(new[] { 6, 7, 102, -1 }, new[] { Ag.myEnem.mCurPlayer.mPlayerUNO, Ag.myEnem.mCurPlayer.mBackNo, Ag.mySelf.mCurPlayer.mPlayerUNO, Ag.mySelf.mCurPlayer.mBio });
            Assert.Equal(new[] { 101, 102, 103, 104 }, Ag.myEnem.mCurPlayer.mDirectObj.mWidth);
            Assert.Equal(new[] { 201, 202, 203, 204 }, Ag.myEnem.mCurPlayer.mDirectObj.mPosition);
            Assert.True(Ag.mgGamePackReceived);

            // 113 body: result, own wins, enemy wins, enemy direction, enemy skill, one more byte.
            // Result 1 sets win and finish; skill 3 is read as 2.
            Push(new PackGameReceiveOnly(), 113, Cat((byte)1, (byte)2, (byte)3, (byte)4, (byte)3, (byte)1));
            Assert.Equal(new[] { 2, 3, 4, 2 }, new int[] { Ag.mgSelfWinNo, Ag.mgEnemWinNo, Ag.mgEnemDirec, Ag.mgEnemSkill });
            Assert.True(Ag.mgDidWin && Ag.mgDidGameFinish && !Ag.mgEnemGiveup);
            // Result 2 is the enemy giving up; skill 1 passes unchanged.
            Push(new PackGameReceiveOnly(), 113, Cat((byte)2, (byte)0, (byte)0, (byte)0, (byte)1, (byte)0));
            Assert.True(Ag.mgDidWin && Ag.mgEnemGiveup && Ag.mgDidGameAway && !Ag.mgDidGameFinish);
            Assert.Equal(1, Ag.mgEnemSkill);

            // 115 has no body; its header alone sets the finish flag.
            Push(new PackGameReceiveOnly(), 115, new byte[0]);
            Assert.True(Ag.mgDidGameFinish);
        }
    }

    // ---- helpers

    /// <summary>A new guest in 300PrepareGame, the review pop-up answered No or Yes.</summary>
    static Run Lobby(bool pYes)
    {
        Run aRun = Run.GuestInStartMenu("--speed", "4");
        // Yes sits at (560, 500), No at (750, 500). The short wait lets the pop-up appear before
        // the click.
        aRun.Do("tap Quickmatch").Reach("300PrepareGame").Do("wait 0.2", pYes ? "click 560 500" : "click 750 500");
        return aRun;
    }

    /// <summary>The peer waits first, then the game applies: both find each other (MatchFound's entry
    /// has shown Ready). The peer's 101.</summary>
    static byte[] Meet(Run pRun, Peer pPeer)
    {
        // The peer's 100 goes first, so the game's apply finds it already waiting.
        pPeer.Send(100);
        pRun.Do("tap Menu_MatchRequire").Until(() => State() == "MatchFound" && Host.Lookup("Menu_Camera2/Menu_Ready").active);
        return pPeer.Read(101);
    }

    /// <summary>Both confirm the found match, the coin is tossed and 310Game_2 starts. The room.</summary>
    static uint EnterMatch(Run pRun, Peer pPeer)
    {
        Meet(pRun, pPeer);
        pRun.Do("tap Menu_Ready");
        // Confirms with the match UNO the game stored from its own 101.
        pPeer.Send(105, Cat(Ag.mgMatchUNO));
        pRun.Reach("310Game_2");
        // Body offset 0 of the peer's 106 is the room UNO that PlayRound's messages carry.
        return BitConverter.ToUInt32(pPeer.Read(106), 8);
    }

    /// <summary>One round: both are ready, the user gives the input for its role (a kicker taps the
    /// bars, a keeper drags up-left, then taps the accuracy bar), and the peer chooses to win: a goal
    /// past the keeper, or a save in the kick's corner. The peer's 113.</summary>
    static byte[] PlayRound(Run pRun, Peer pPeer, uint pRoom)
    {
        pRun.Until(() => MatchState() == "Ready");
        // The peer's ready: room plus a zero byte. The 110 read back carries the kick flag at body
        // offset 1, where a 2 means the game kicks.
        pPeer.Send(110, Cat(pRoom, (byte)0));
        byte[] aReady = pPeer.Read(110);
        pRun.Until(() => MatchState() == "GameDir");
        Assert.Equal(aReady[9] == 2, Ag.mgIsKick);
        // A kicker's input is a single touch. A keeper's drag from (600, 300) to (400, 500) picks
        // direction 2, which the check below confirms.
        pRun.Do(Ag.mgIsKick ? "touch" : "drag 600 300 400 500");
        pRun.Until(() => MatchState() == "GameSkl").Do("touch").Until(() => MatchState() == "Result");
        if (!Ag.mgIsKick) Assert.Equal(2, Ag.mgDirection);
        // 112 body: room, zero, the flag echoed, a direction and 3. Against a game kicker the peer
        // keeps in the kick's own direction and saves. Against a game keeper it shoots at 3, away
        // from the keeper's 2, and scores.
        pPeer.Send(112, Cat(pRoom, (byte)0, aReady[9], (byte)(Ag.mgIsKick ? Ag.mgDirection : 3), (byte)3));
        pRun.Until(() => MatchState() == "AnimaPlay");
        return pPeer.Read(113);
    }

    static string State()
    {
        return StateOf<PrepareGame>("PrepareGame");
    }

    static string MatchState()
    {
        return StateOf<MainRpsMatch>("MainControllView");
    }

    static string StateOf<T>(string pPath) where T : Component
    {
        GameObject aObj = Host.Lookup(pPath);
        // Null while the object is absent, for example before the scene loads, so polling
        // conditions just stay false.
        if (aObj == null) return null;
        // arrState is private, hence the reflection lookup on the component type.
        object aState = typeof(T).GetField("arrState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aObj.GetComponent<T>());
        return aState == null ? null : ((StateArray)aState).GetCurStateName();
    }

    static string Shown(string pPath)
    {
        return Host.Lookup(pPath).GetComponent<TextMesh>().text;
    }

    /// <summary>A push as the network thread reads it: one message in Ag.recvBuffer, then Parsing.</summary>
    static void Push(AmPack pPack, ushort pPid, byte[] pBody)
    {
        // Cleared first so bytes of a longer earlier message cannot trail a shorter one.
        Array.Clear(Ag.recvBuffer, 0, Ag.recvBuffer.Length);
        // Size counts the 8-byte header; the UNO is 0.
        Cat((ushort)(8 + pBody.Length), pPid, 0u, pBody).CopyTo(Ag.recvBuffer, 0);
        pPack.Parsing();
    }

    /// <summary>Little-endian wire bytes: int, uint, ushort, byte, ASCII string or raw bytes.</summary>
    static byte[] Cat(params object[] pParts)
    {
        MemoryStream aOut = new MemoryStream();
        BinaryWriter aW = new BinaryWriter(aOut);
        foreach (object aPart in pParts)
        {
            // Dispatch goes on the boxed type, so bare numeric literals count as int. Callers cast
            // to byte, uint or ushort for narrower fields.
            if (aPart is int) aW.Write((int)aPart);
            else if (aPart is uint) aW.Write((uint)aPart);
            else if (aPart is ushort) aW.Write((ushort)aPart);
            else if (aPart is byte) aW.Write((byte)aPart);
            else if (aPart is string) aW.Write(Encoding.ASCII.GetBytes((string)aPart));
            else aW.Write((byte[])aPart);
        }
        return aOut.ToArray();
    }

    /// <summary>The second player: a raw socket client of the same server, signed in as a guest.</summary>
    sealed class Peer : IDisposable
    {
        readonly TcpClient mTcp = new TcpClient();
        readonly NetworkStream mStream;
        public readonly string mNick;

        public Peer(Run pRun)
        {
            mTcp.Connect("127.0.0.1", pRun.mGame.mServer.Port);
            mStream = mTcp.GetStream();
            // A read that gets nothing for 20 s throws, failing the test instead of hanging it.
            mStream.ReadTimeout = 20000;
            // Connection start-up: read the hello (PID 1), then 32/33 and 26/27 on the peer's own
            // socket.
            Read(1);
            Send(32);
            Read(33);
            Send(26);
            // The nick lies at body offset 91 of 27, 50 bytes padded with zeros.
            mNick = Encoding.ASCII.GetString(Read(27), 8 + 91, 50).TrimEnd('\0');
        }

        public void Send(ushort pPid, byte[] pBody = null)
        {
            // A missing body becomes an empty array, since Cat casts anything it does not know to
            // byte[].
            byte[] aMsg = Cat((ushort)(8 + (pBody ?? new byte[0]).Length), pPid, 0u, pBody ?? new byte[0]);
            mStream.Write(aMsg, 0, aMsg.Length);
        }

        /// <summary>The next message with that PID (others are skipped), header included.</summary>
        public byte[] Read(ushort pPid)
        {
            while (true)
            {
                byte[] aHead = Take(8);
                // The size field includes the header, so the body is size − 8 bytes.
                byte[] aMsg = aHead.Concat(Take(BitConverter.ToUInt16(aHead, 0) - 8)).ToArray();
                // Messages with other PIDs are read in full and dropped, so the stream stays
                // aligned on headers.
                if (BitConverter.ToUInt16(aHead, 2) == pPid) return aMsg;
            }
        }

        byte[] Take(int pCount)
        {
            byte[] aBuf = new byte[pCount];
            for (int aGot = 0; aGot < pCount; )
            {
                // Read may return fewer bytes than asked, hence the loop. A return of 0 means the
                // server closed the connection.
                int aRead = mStream.Read(aBuf, aGot, pCount - aGot);
                if (aRead <= 0) throw new IOException("peer: connection closed");
                aGot += aRead;
            }
            return aBuf;
        }

        public void Dispose()
        {
            mTcp.Close();
        }
    }
}
