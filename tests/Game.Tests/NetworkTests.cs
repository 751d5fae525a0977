using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The network layer (issue 11): recovery, pause and resume, the remaining requests and
/// AmNetwork's chain rules, through the Player's Game class against the server stand-in.</summary>
public class NetworkTests
{
    // The server stand-in's log lines from now on.
    static List<string> Listen(Run pRun)
    {
        List<string> aLines = new List<string>();
        pRun.mGame.mServer.Log = s => { lock (aLines) aLines.Add(s); };
        return aLines;
    }

    // PIDs the server received, in order, keep-alives left out.
    static List<int> Pids(List<string> pLines)
    {
        lock (pLines)
            return pLines.Select(l => Regex.Match(l, @"<- PID (\d+)")).Where(m => m.Success)
                .Select(m => int.Parse(m.Groups[1].Value)).Where(p => p != 2).ToList();
    }

    // Boot until the login screen has settled.
    static void Settle(Run pRun, string pFBState)
    {
        pRun.Until(() => Application.loadedLevelName == "menu" && Ag.mFBState == pFBState && Ag.net.IsNetworkIdle());
    }

    // A request through Ac, then frames until its chain is done.
    static void Ask(Run pRun, System.Func<bool> pRequest)
    {
        pRequest();
        pRun.Until(() => Ag.net.IsNetworkIdle());
    }

    // Not signed in at start: a new account registered from the login screen (AccountTests).
    static void SignUp(Run pRun)
    {
        Settle(pRun, "NotValid");
        AccountTests.SignUp(pRun.Do("tap Login"), "KIMCHI", "SouthKorea", "Age20");
        Assert.True(Ag.mgServerLoggedIn);
    }

    [Fact]
    public void NoReplyDropsTheHeadAndAutoRestartLogsInAgain()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            SignUp(aRun);
            List<string> aHeard = Listen(aRun);
            // Real time from here: the reconnect must beat ThreadStart's 5 s limit.
            Time.timeScale = 1;
            aRun.Do("silent", "touch");
            aRun.Until(() => aRun.Log.Contains("Receive Limit Over"), 15);
            Assert.False(Ag.mgServerLoggedIn);
            aRun.Until(() => Ag.mFBState == "Nothing");
            aRun.Until(() => Ag.mFBState == "Ready" && Ag.net.IsNetworkIdle());
            Assert.True(Ag.mgServerLoggedIn);
            Assert.Equal("NetOn", Ag.GetWorldState());
            // MyRank went unanswered and was dropped; the new connection replaced the rest of the
            // menu chain; then Login and ReadUserInfo (UserInfo, MyRank).
            Assert.Equal(new[] { 200, 10, 26, 200 }, Pids(aHeard));
            Assert.Contains("Unwanted network problem", aRun.Log);
        }
    }

    [Fact]
    public void ThreadWatchRestartsTheEndedThreadAndDebugLogsOutOfSignIn()
    {
        using (Run aRun = new Run("--speed", "4", "--debug", "--fb-signed-in"))
        {
            List<string> aHeard = Listen(aRun);
            aRun.Do("wait 1", "key D");
            Assert.Equal("NetOff", Ag.GetWorldState());
            aRun.Until(() => aRun.Log.Contains("Thread Watch Error"));
            aRun.Until(() => aRun.Log.Contains("Thread is NULL >> Create & Start Thread"));
            aRun.Until(() => Ag.GetWorldState() == "NetOn");
            lock (aHeard) Assert.Contains("#2 connected, version 1.1 sent", aHeard);
            // The debug GUI's FB Log Out button, cell (1,13) of a 4x17 grid.
            aRun.Do("click 384 610");
            Assert.False(Prime31.FacebookAndroid.isSessionValid());
        }
    }

    [Fact]
    public void ASplitReplyIsReadWholeAndAStuckThreadIsStartedAnew()
    {
        // The test's own server: its first hello comes in two parts, and its answer to the first
        // request is a header alone, the rest never following; a second connection gets it whole.
        TcpListener aListener = new TcpListener(IPAddress.Loopback, 0);
        aListener.Start();
        byte[] aHello = { 18, 0, 1, 0, 0, 0, 0, 0, 7, 0, 0, 0, 0, 0, 0, 0, 1, 1 };
        int aAccepted = 0;
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    Socket aSocket = aListener.AcceptSocket();
                    if (aAccepted++ > 0) { aSocket.Send(aHello); continue; }
                    aSocket.Send(aHello, 9, SocketFlags.None);
                    Thread.Sleep(300);
                    aSocket.Send(aHello, 9, 9, SocketFlags.None);
                    aSocket.Receive(new byte[1024]);
                    aSocket.Send(new byte[] { 20, 0, 3, 0, 0, 0, 0, 0 });
                }
            }
            catch (SocketException) { }
        }) { IsBackground = true }.Start();
        using (Run aRun = new Run("--server", "127.0.0.1:" + ((IPEndPoint)aListener.LocalEndpoint).Port))
        {
            aRun.Until(() => aRun.Log.Contains("Current Version"));
            Assert.Contains("Current Version :: ___ 1.1 ___", aRun.Log);
            aRun.Until(() => aRun.Log.Contains("Thread Watch Error"), 30);
            aRun.Until(() => aAccepted == 2);
            Assert.Contains("Thread is NOT NULL >> Just Re-Start Thread", aRun.Log);
        }
        aListener.Stop();
    }

    [Fact]
    public void PauseShowsResumeAndItsClickReconnectsToMenu()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            Settle(aRun, "NotValid");
            Register aRegister = GameObject.Find("Register").GetComponent<Register>();
            aRun.Do("pause");
            Assert.Equal("NetOff", Ag.GetWorldState());
            Assert.False(Ag.mgServerLoggedIn);
            // After the resume: the frame after the pause itself may still see the old state name
            // (AgNet4EveryScene reads it from OnGUI) and restart on its own.
            aRun.Do("resume");
            Assert.Contains("Texture (184.54,236.4,654.93,295.2) 100Total/Logout", Host.GuiRecord);
            Time.timeScale = 1;
            aRun.Do("click 512 384");
            Assert.Contains("ExceptionProcess >>>  Resume", aRun.Log);
            aRun.Until(() => Ag.mFBState == "LogInFail" && Ag.GetWorldState() == "NetOn");
            Assert.Equal("menu", Application.loadedLevelName);
            Assert.NotSame(aRegister, GameObject.Find("Register").GetComponent<Register>());
            Assert.DoesNotContain("100Total/Logout", string.Join("\n", Host.GuiRecord));
        }
    }

    [Fact]
    public void PauseIsIgnoredOnOsxAndWhenMeant()
    {
        using (Run aRun = new Run("--speed", "4", "--platform", "OSX"))
        {
            Settle(aRun, "Valid");
            aRun.Do("pause");
            Assert.Equal("NetOn", Ag.GetWorldState());
            Assert.DoesNotContain("100Total/Logout", string.Join("\n", Host.GuiRecord));
        }
        using (Run aRun = new Run("--speed", "4"))
        {
            Settle(aRun, "NotValid");
            // Registration's sign-in step marks the coming pause as meant.
            aRun.Do("tap Login");
            aRun.Until(() => Ag.mIsSuspendOnPurpose);
            aRun.Do("pause");
            Assert.Equal("NetOn", Ag.GetWorldState());
            Assert.DoesNotContain("100Total/Logout", string.Join("\n", Host.GuiRecord));
        }
    }

    [Fact]
    public void RequestsNoJobSendsChangeWhatTheirRepliesCarry()
    {
        using (Run aRun = Run.GuestInStartMenu("--speed", "4"))
        {
            AmUser aMe = Ag.mySelf;
            List<string> aHeard = Listen(aRun);

            // the ranking list: the one account, at the rank MyRank gave
            Ag.arrRankList = null;
            Ask(aRun, Ac.RankingList);
            Assert.Equal(aMe.mRankObj.mRank, Ag.arrRankList.Cast<Rank>().Single().mRank);
            // the country rank's reply carries nothing past its header: it is read, the chain goes on
            PackCountryRank aCountry = new PackCountryRank();
            Ask(aRun, () => Ag.net.SetCurrentPacket(aCountry));
            Assert.True(aCountry.mIsReceived);

            // training counted (send-only), as the user info then reads it
            uint aTrained = aMe.mTrainCnt;
            Ag.net.SetCurrentPacket(new PackTrainingUp());
            Ask(aRun, Ac.ReadUserInfo);
            Assert.Equal(aTrained + 1, aMe.mTrainCnt);

            // the receipts: a shoe bought in the shop, at the time the item list gave
            aRun.Do("tap item", "send Menu_M1 ItemShoose1", "send Menu_M1 ItemShoose1", "send Menu_M1 BuyOk");
            aRun.Until(() => aMe.arrItem.Count == 1 && Ag.net.IsNetworkIdle());
            Ask(aRun, () => Ag.net.SetCurrentPacket(new PackMyPreciousItem()));
            AmItem aReceipt = (AmItem)aMe.arrItemReceit.Cast<object>().Single();
            Assert.Equal(aMe.arrItem.Single().mItemUNO, aReceipt.mItemUNO);
            Assert.Equal(aMe.arrItem.Single().mBuyTime, aReceipt.mBuyTime);

            // potions: five drinks bought in the shop, counted, then one used and counted again
            aRun.Do("send Menu_M1 DidBuyOk", "send Menu_M1 Drink2", "send Menu_M1 Drink2", "send Menu_M1 BuyOk");
            aRun.Until(() => aMe.mPorsion > 0 && Ag.net.IsNetworkIdle());
            uint aPotions = aMe.mPorsion;
            aMe.mPorsion = 0;
            Ask(aRun, Ac.PotionCount);
            Assert.Equal(aPotions, aMe.mPorsion);
            Ag.mgIsThePacketSent2theServer = false;
            Ask(aRun, Ac.DoPorsionUse);
            Assert.True(Ag.mgIsThePacketSent2theServer);
            Assert.Equal(aPotions - 1, aMe.mPorsion);

            // the market: the players the user does not own
            Ag.arrPlayerAvailable = new List<AmPlayer>();
            Ask(aRun, Ac.PlayerAvailable);
            System.Func<AmPlayer, string> aKind = x => x.mPlayerUNO + (x.mIsKicker ? " kicker" : " keeper");
            Assert.Equal(aMe.arrKickFA.Concat(aMe.arrGoalFA).Select(aKind), Ag.arrPlayerAvailable.Select(aKind));

            // the rest: no-return (header only), game stats, a match apply cancelled (send-only)
            PackNoReturn aNoReturn = new PackNoReturn();
            Ask(aRun, () => Ag.net.SetCurrentPacket(aNoReturn));
            Assert.True(aNoReturn.mIsReceived);
            Ag.mgUserNum = Ag.mgGameRoomNum = -1;
            Ask(aRun, () => Ag.net.SetCurrentPacket(new PackGameStat()));
            Assert.Equal(1, Ag.mgUserNum);
            Assert.Equal(0, Ag.mgGameRoomNum);
            Ac.GameMatchApply(false);
            aRun.Until(() => { lock (aHeard) return aHeard.Any(l => l.EndsWith("waits for an opponent")); });
            Ask(aRun, () => Ag.net.SetCurrentPacket(new PackMatchCancel()));
            Assert.Equal(Ag.WorkState.INIT, Ag.mgWorkState);
            lock (aHeard) Assert.Contains(aHeard, l => l.EndsWith("leaves the queue (match cancel 0)"));
            Assert.Equal("NetOn", Ag.GetWorldState());
        }
    }

    // A request's bytes: the header (u16 size, u16 PID, u32 UNO 0x01020304) and the body.
    static byte[] Wire(int pPid, params byte[] pBody)
    {
        int aSize = 8 + pBody.Length;
        return new byte[] { (byte)aSize, (byte)(aSize >> 8), (byte)pPid, (byte)(pPid >> 8), 4, 3, 2, 1 }.Concat(pBody).ToArray();
    }

    static byte[] Le(int pValue)
    {
        return System.BitConverter.GetBytes(pValue);
    }

    [Fact]
    public void RemainingRequestsHaveTheirWireLayout()
    {
        Ag.mySelf = new AmUser { mUNO = 0x01020304 };
        Ag.mgMatchUNO = 9;
        Ag.mySelf.arrKicker.Add(new AmPlayer { mSerialNo = 11, mPlayerUNO = 1, mIsKicker = true, mOrder = 1, mBackNo = 7 });
        Ag.mySelf.arrGlKper.Add(new AmPlayer { mSerialNo = 12, mPlayerUNO = 101, mOrder = 1, mBackNo = 1 });
        Ag.mySelf.arrItem.Add(new AmItem { mServerUNO = 5, mItemUNO = 4, mUserPlayerUNO = 11, mBuyTime = 1000 });

        Assert.Equal(Wire(202, Le(3).Concat(new byte[] { 5 }).ToArray()), new PackUserRank(3, 5).mSendPack.GetWrappedBytes());
        Assert.Equal(Wire(206, Le(3).Concat(new byte[] { 5 }).ToArray()), new PackRankingList(3, 5).mSendPack.GetWrappedBytes());
        Assert.Equal(Wire(162, new byte[] { 2 }.Concat(Le(11)).Concat(Le(1)).Concat(new byte[] { 1, 1, 7 })
            .Concat(Le(12)).Concat(Le(101)).Concat(new byte[] { 2, 1, 1 }).ToArray()), new PackPlayerLineupUpdate().mSendPack.GetWrappedBytes());
        PackPayedItemApply aApply = new PackPayedItemApply();
        Assert.Equal(Wire(167, new byte[] { 1 }.Concat(Le(5)).Concat(Le(4)).Concat(Le(11)).Concat(Le(1000)).ToArray()), aApply.mSendPack.GetWrappedBytes());
        PackMatchCancel aCancel = new PackMatchCancel();
        Assert.Equal(Wire(107, Le(9)), aCancel.mSendPack.GetWrappedBytes());
        Assert.True(aApply.mIsSendOnly && aCancel.mIsSendOnly);

        // header-only requests: PID and send-only
        var aBare = new (AmPack, int, bool)[]
        {
            (new PackGameStat(), 120, false), (new PackTrainingUp(), 88, true), (new PackCountryRank(), 204, false),
            (new PackMyPreciousItem(), 38, false), (new PackNoReturn(), 4, false), (new PackPorsionCount(), 54, false),
            (new PackPorsionUse(), 52, false), (new PackPlayerAvailable(), 58, false), (new PackPlayerList(), 150, false),
            (new PackTextureRead(), 155, false), (new PackUserInfo(), 26, false), (new PackMyRank(), 200, false),
        };
        foreach (var (aPack, aPid, aSendOnly) in aBare)
        {
            Assert.Equal(Wire(aPid), aPack.mSendPack.GetWrappedBytes());
            Assert.Equal(aSendOnly, aPack.mIsSendOnly);
        }
    }

    [Fact]
    public void ChainAppendsSendOnlyMovesOnAndAnotherPidIsSkipped()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            Settle(aRun, "NotValid");
            List<string> aHeard = Listen(aRun);

            // appended while the head waits for its reply: sent after the chain, the head once
            Ag.arrRankList = null;
            Ag.mySelf.mPorsion = 7;
            Ac.UserRank();
            aRun.Until(() => Pids(aHeard).Count > 0);
            Ask(aRun, Ac.PotionCount);
            Assert.Equal(new[] { 200, 206, 54 }, Pids(aHeard));
            Assert.NotNull(Ag.arrRankList);
            Assert.Equal(0u, Ag.mySelf.mPorsion);

            // a send-only head: the next request goes out without waiting for a reply
            Ask(aRun, Ac.ApplyLineupItem2Svr);
            Assert.Equal(new[] { 167, 162 }, Pids(aHeard).Skip(3));
            Assert.Contains("PackPlayerLineupUpdate", aRun.Log);
            Assert.Equal("NetOn", Ag.GetWorldState());

            // a reply read with another PID is skipped, and the chain goes on
            PackPorsionCount aOdd = new PackPorsionCount();
            aOdd.mSendPack = new PackRequest(200);
            aOdd.mSendPack.Rapping();
            aOdd.mNextPacket = new PackMyRank();
            Ag.mySelf.mPorsion = 7;
            Ag.mySelf.mRankObj.mRank = 5;
            Ask(aRun, () => Ag.net.SetCurrentPacket(aOdd));
            Assert.Equal(7u, Ag.mySelf.mPorsion);
            Assert.Equal(0, Ag.mySelf.mRankObj.mRank);
            Assert.Equal(new[] { 200, 200 }, Pids(aHeard).Skip(5));
        }
    }
}
