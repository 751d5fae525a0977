/*
 * Runs the TCP link to the game server on a background thread that is steered by the world-state
 * machine in Ag.mgWorldStateArray. The constructor registers the network states and their entry
 * actions. ConnectNet starts the worker and switches to NetConnectTry, whose entry action opens
 * the socket and installs the connection packet. Requests are AmPack objects chained through
 * mNextPacket. SetCurrentPacket appends to the chain or replaces its head under mMutex. Each
 * worker pass sends the head, polls for its reply, reads the reply into Ag.recvBuffer, and
 * Received moves on to the next packet. The worker sleeps 100 ms per pass while a request is
 * pending and 500 ms at rest.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Threading;
using System;

public class AmNetwork
{
    /// <summary>
    /// When true, the worker logs a trace line on every unpaused pass; the constructor copies it
    /// from Ag.mIsDebug.
    /// </summary>
    public bool     mDebugLog = false;
    private string mEndLog = " _____[ N ][ E ][ T ]_____ \n";
    private string mEndLogSim = " _____[ N ][ E ][ T ]_____ ";
    #region Core
    /// <summary>
    /// Replaced on each NetConnectTry entry; set to null when a connect fails and by NetworkEnd.
    /// </summary>
    private TcpClient    mTcpClient;
    private Thread          mThread;
    /// <summary>
    /// Only serves as the lock object for the packet chain; lock takes its monitor, not the Mutex
    /// handle.
    /// </summary>
    private Mutex              mMutex;
    /// <summary>
    /// Counts worker passes since the last reset; requests, replies and connection loss reset it,
    /// and the idle branch compares it with LIMIT_IDLE.
    /// </summary>
    public long                 mCounter;
    /// <summary>
    /// Wraps back to 0 once it passes 1,000,000.
    /// </summary>
    public long                 mAccumCounter;
    /// <summary>
    /// Head of the pending request chain; null means idle, which is what IsNetworkIdle reports.
    /// </summary>
    private AmPack         mCurPacket = null;
    /// <summary>
    /// False after JustREQuested, so the worker's next pass writes the head's send packet; true
    /// while the worker waits for the head's reply.
    /// </summary>
    private bool               mWasSentTheSendPacket;
    public bool                 mYesNo;

    /// <summary>
    /// With LIMIT_IDLE at 20, the idle branch fires on the 21st rest pass, about 10.5 s after the
    /// last reset.
    /// </summary>
    private static int         INT_REST = 500; //  msec per thread loop
    /// <summary>
    /// A packet whose mPackNoReceiveLimit is 30 reaches NetNoReply on its 32nd empty poll, about
    /// 3.2 s at this rate.
    /// </summary>
    private static int         INT_RESPONSE = 100; //  msec per thread loop
    /// <summary>
    /// Current sleep per pass: set to INT_RESPONSE when a head is armed and back to INT_REST on a
    /// reply or a connection reset.
    /// </summary>
    private int                 mInterbal;
    private static int         LIMIT_IDLE = 20; //  RE-Request ??? 초 이상 패킷에 대한 응답이 없으면
    /// <summary>
    /// While set, the worker still sleeps and counts but skips all network work.
    /// </summary>
    private bool                mIsPause;
    private bool                mIsHeartBeatOn;
    #endregion
    /// <summary>
    /// PID of the last packet sent, shown only in the waiting log.
    /// </summary>
    int mPID4debug;
    #region ctor & Delegate
    //---------------------------------------------------- ctor
    public AmNetwork()
    {
        Ag.LogNewLine(5);
        Ag.LogString("AmNetwork Creation ..... ");

        mDebugLog = (Ag.mIsDebug == true)? true : false;

        mMutex = new Mutex(true);
        
        mInterbal = INT_REST;
        mIsPause = false;


        // The calls that follow name no state, so they go with the member added just before.
        // NetOff's entry resets the stream and timing.
        Ag.mgWorldStateArray.AddAMember("NetOff", 0.0f, "Normal");
        Ag.mgWorldStateArray.AddEntryAction(  new FunctionPointer(Delegate_NoNetEntry));
        Ag.mgWorldStateArray.AddExitCondition(new FunctionPointerBool(
            delegate()
            {
                return false;
            }
            ));

        Ag.mgWorldStateArray.AddAMember("NetConnectTry", 0.0f, "Packet");
        Ag.mgWorldStateArray.AddEntryAction(new FunctionPointer(

            delegate()
            {
                Ag.LogString("Net Connect Stated");

                // Any earlier client is closed before a new one is made, so one socket is open at
                // a time.
                if (mTcpClient != null) mTcpClient.Close();
                mTcpClient = new TcpClient();

                try
                {
                    Ag.LogString("Try Net Connect ");
                    // On any exception the state becomes NetNoReply, whose entry action clears the
                    // stream and drops the head, and the client is nulled so IsNetworkOK reports
                    // false.
                    mTcpClient.Connect(Ag.mgIPAddr, Ag.mgPort);
                }
                catch (System.Exception ex)
                {
                    Ag.LogString("NetConnect::  __________ >>>> Catch <<<< __________ Ag.SetWorldState('NetNoReply'');");
                    Ag.SetWorldState("NetNoReply");
                    Ag.LogString("NetConnect:: Exception :: " + ex);
                    mTcpClient.Close();
                    mTcpClient = null;
                    return;
                }

                // This shared stream is used by every later read and write, in the worker and in
                // the packets.
                Ag.mNetworkStream = mTcpClient.GetStream();
                Ag.LogString("Net Connect 010");

                PackConnectionResp aPack = new PackConnectionResp();
                Ag.LogString("PackConnectionResp  >>>>>");

                // The true flag makes the connection packet the head and drops any chained
                // requests.
                SetCurrentPacket(aPack, true);

                Ag.mgWorldStateArray.mCurState.mPackOfState = aPack;
                Ag.LogString("Net Connect  Last....");

                // Set after the packet is armed so the worker skips sending and goes straight to
                // waiting for the server's reply, which this packet parses.
                mWasSentTheSendPacket = true;
            }// Delegate End
            ));

        Ag.mgWorldStateArray.AddAMember("NetOn", 0.0f, "Normal");

        Ag.mgWorldStateArray.AddAMember("FB", 0.0f, "Normal");
        Ag.mgWorldStateArray.AddAMember("Match", 0.0f, "Normal");
        Ag.mgWorldStateArray.AddAMember("Game", 0.0f, "Normal");
        Ag.mgWorldStateArray.AddAMember("Shop", 0.0f, "Packet");
        Ag.mgWorldStateArray.AddAMember("LU", 0.0f, "Packet");
        Ag.mgWorldStateArray.AddAMember("NetNoReply", 0.0f, "Normal");


        // NetNoReply's entry action follows.
        Ag.mgWorldStateArray.AddEntryAction(new FunctionPointer(

            delegate()
            {
                Ag.mNetworkStream = null; 
                // Received(false) marks the head as not received and arms the next chained packet
                // if there is one. That packet waits, because the worker skips NetNoReply.
                Received(false);
                // Runs after Received, so the rest interval set here overrides the fast interval
                // that JustREQuested may have just set.
                Delegate_NoNetEntry();
                Debug.Log("Entry of NetNoReply");
            }// Delegate End
            ));

        Ag.mgWorldStateArray.SetNextStateOf("NetConnectTry", "NetOn");

        // Starting in NetOff keeps the worker idle until ConnectNet switches to NetConnectTry.
        Ag.mgWorldStateArray.SetStateWithNameOf("NetOff");
    } // ctor




    //---------------------------------------------------- destructor    
    ~AmNetwork()
    {
        Ag.LogIntense(5, true);
        Ag.LogString(" Destruct of AmNetwork !!!");

        if (mThread != null)
        {
            mThread.Abort();
        }
        mThread = null;
        mTcpClient = null;
    }


    //---------------------------------------------------- Delegate_NoNetEntry() 
    private void Delegate_NoNetEntry()
    {
        // Shared by the NetOff and NetNoReply entry actions; the counter reset restarts the idle
        // count.
        Ag.LogString("Delegate_NoNetEntry");
        Ag.mNetworkStream = null;
        mInterbal = INT_REST;
        mCounter = 0;    // re-Counting ...
    }


    //---------------------------------------------------- Ping() from Server 
    public void HeartBeatInit()
    {

    }
    public void HeartBeatReceive()
    {

    }
    public void HeartBeatCheck()
    {

    }


    //---------------------------------------------------- CancelRightNow()
    public void CancelRightNow()
    {
        // Sends at once on the calling thread, outside the chain and the worker, and leaves
        // mCurPacket as it is.
        PackCancelAll aPack = new PackCancelAll();

        aPack.SendTheSendPacket();
    }

    #endregion

    #region Thread Operation
    //----------------------------------------------------  StartThread()
    public void StartThread()
    {
        Ag.LogIntenseWord("Start Thread");

        // Each call makes a new thread, so callers abort any running worker first, as ConnectNet
        // does.
        mThread = new Thread(new ThreadStart(ThreadWorker));
        mThread.Start();

        Ag.mThreadStopped = false;
    }


    //----------------------------------------------------  ConnectNet()
    public void ConnectNet()
    {
        Ag.LogIntense(2, true);

        Ag.LogIntense(0, true);

        // A worker is created only if none exists or the old one is flagged stopped; otherwise the
        // running worker is reused.
        if (mThread == null)
        {
            StartThread();
            Ag.LogString(" Thread is NULL >> Create & Start Thread ");
        }
        else
        {
            if (Ag.mThreadStopped == true)
            {
                // A thread starts only once: the stopped worker is ended and a new one started.
                mThread.Abort();
                StartThread();
                Ag.mThreadStopped = false;
                Ag.LogString(" Thread is NOT NULL >> Just Re-Start Thread ");
            }
        }


        // Entering NetConnectTry runs its entry action, which reconnects even if a client already
        // exists.
        Ag.mgWorldStateArray.SetStateWithNameOf("NetConnectTry");       // << Make Connection<<


        Ag.LogIntense(2, false);
    }


    //---------------------------------------------------- IsNetStateON()
    public bool IsNetStateON()
    {
        string aState = Ag.GetWorldState();

        // Any other name counts as on, including NetOn, FB, Match, Game, Shop, LU and names never
        // registered.
        if ((aState == "NetNoReply") || (aState == "NetConnectTry")||(aState == "NetOff")  )
        {
            return false;
        }

       return true;
    } // IsNetStateON


    //----------------------------------------------------  IsNetworkOK()
    public bool IsNetworkOK()
    {
        // A non-null client is not a live connection; only NetworkEnd and a failed connect null
        // it.
        if (mTcpClient == null)
        {
            return false;
        }

        return true;
    }


    //---------------------------------------------------- IsNetworkIdle() 
    public bool IsNetworkIdle()
    {
        // Read without the lock, so the answer can be stale by the time the caller acts on it.
        if (mCurPacket == null)
        {
            return true;
        }

        return false;
    }


    //---------------------------------------------------- OnSuspend() 
    public void OnSuspend()
    {
        // Unlike OnApplicationQuit, this leaves the socket open; a later ConnectNet starts a new
        // worker and its NetConnectTry entry closes the old client.
        Ag.SetWorldState("NetOff");
        if (mThread != null)
        {
            mThread.Abort();
        }
        mThread = null;
    }



    //---------------------------------------------------- OnApplicationQuit()  
    public void OnApplicationQuit()
    {
        Ag.LogIntense(5, true);
        Ag.LogString("OnApplicationQuit");
        Ag.LogNewLine(5);

        // NetOff is set before the stream is closed, so a worker pass that sees it skips stream
        // access.
        Ag.mgWorldStateArray.SetStateWithNameOf("NetOff");
        NetworkEnd();

        if (mThread != null)
        {
            mThread.Abort();
        }
        mThread = null;
    }

    //-----------------------------------------------------  NetworkEnd()
    public void NetworkEnd()
    {
        Ag.LogNewLine(2);
        Ag.LogString("NetworkEnd");

        // Both handles are null-checked and then nulled, so a repeat call only logs and resets the
        // interval.
        if (Ag.mNetworkStream != null)
        {
            Ag.mNetworkStream.Close();
        }

        if (mTcpClient != null)
        {
            mTcpClient.Close();
        }

        Ag.mNetworkStream = null;
        mTcpClient = null;

        mInterbal = INT_REST;
    }


    //-----------------------------------------------------  ReSetCounter()
    public void ReSetCounter()
    {
        // Restarts the idle count, which delays the next idle-branch call.
        mCounter = 0;
    }
    #endregion
    #region Packet Operation
    //-----------------------------------------------------  
    private AmPack   GetLastPacketOfCurPacket()
    {
        // Walks from the head to the packet with no successor; for A→B→C it returns C, and for an
        // empty chain it returns null.
        for (AmPack aPack = mCurPacket; aPack != null; aPack = aPack.mNextPacket)
        {
            if (aPack.mNextPacket == null)
            {
                return aPack;
            }
        }

        return null;
    }


    //-----------------------------------------------------  SetCurrentPacket( AmPack       pPacket  )
    public bool SetCurrentPacket(AmPack       pPacket , Boolean pWillRemoveCurrentPacketAndSet = false)
    {
        Ag.LogNewLine(2);

        // mSendPack may be null here, in which case nothing is logged.
        if( pPacket.mSendPack != null )
        {
        Ag.LogString("SetCurrentPacket ... With  " + pPacket.mSendPack.wPID);
        }

        // The worker ends the chain in Received under the same lock, so an append is not lost.
        lock (mMutex)
        {
            if (mCurPacket != null)
            {
                // Append case: with chain A→B, passing C gives A→B→C and leaves A's send and wait
                // state untouched.
                if (pWillRemoveCurrentPacketAndSet == false)
                {
                    // Append To Chain !!!!
                    AmPack theLastPack = GetLastPacketOfCurPacket();


                    if (theLastPack == null)
                    {
                        UnityEngine.Debug.Log("Curr  " + mCurPacket.wPID + "mCurPacket.mNextPacket = pPacket; <<<<<<< \n");
                        mCurPacket.mNextPacket = pPacket;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("theLast.mNextPacket = pPacket; <<<<<<< \n");
                        theLastPack.mNextPacket = pPacket;
                    }

                }
                else
                {
                    // Urgent case: the old chain is dropped unless pPacket itself links to it.
                    UnityEngine.Debug.Log(" pWillRemoveCurrentPacketAndSet  is true  .Urgent Case  <<<<<<< \n");
                    mCurPacket = pPacket;
                }
            }
            else
            {
                UnityEngine.Debug.Log(" mCurPacket is NULL  .....  Normal Case  <<<<<<< \n");
                mCurPacket = pPacket;
            }


            // Only a new head is armed; an appended packet waits for its turn.
            if (mCurPacket == pPacket) JustREQuested();
        }


        // Always returns true.
        return true;
    } // SetCurrentPacket
   #endregion
    #region Packet Operation    
    //---------------------------------------------------- ThreadWorker()
    private void ThreadWorker()
    {
        try
        {
            _ThreadWorker();
        }
        catch (System.Exception ex)
        {
            // Abort from OnSuspend, OnApplicationQuit, ConnectNet or the finalizer is expected and
            // stays silent, unless it lands in a stream read, which logs it wrapped in an
            // IOException; any other exception ends the thread.
            if (!(ex is System.Threading.ThreadAbortException))
            {
                Debug.LogError("Unexpected Death: " + ex);
            }
        }
    }


    public string GetState()
    {
        return "Stt:: " + Ag.GetWorldState() + " ,  " + mCounter + " Pause? " + mIsPause.ToString();
    }


    //---------------------------------------------------- Pause()
    public void Pause()
    {
        mIsPause = true;
    }


    //---------------------------------------------------- UnPause()
    public void UnPause()
    {
        mIsPause = false;
    }
    #endregion
    #region Thread Work
    //---------------------------------------------------- _ThreadWorker()
    private void _ThreadWorker()
    {
        while (true)
        {
            // Both counters advance even while paused or offline.
            mCounter++;
            mAccumCounter++;

            // The sleep comes first, so every pass, including the first, waits the current
            // interval.
            Thread.Sleep(mInterbal);

            if (mAccumCounter > 1000000)
            {
                mAccumCounter = 0;
            }

            // Since mCounter keeps rising during a pause, the idle branch can fire on the first
            // pass after UnPause; a pending reply's no-reply counter does not advance while
            // paused.
            if (mIsPause == true)
            {
                continue;   // Wait until Pause Removed.
            }
            

            // Ag.UpdateAction runs on this worker thread, once per unpaused pass, before the state
            // name is read.
            Ag.UpdateAction();
            string aStateName = Ag.mgWorldStateArray.GetCurStateName();

            string pID =  (mCurPacket != null) ? mCurPacket.wPID.ToString() : "NULL";

            if (mDebugLog == true)
            {
                Debug.Log("___  >>> " + aStateName + "<<< [  " + mCounter + "  ]  ||||| Work Stage >> " +
                Ag.mgWorkState + "  |||  CurPack : " + pID + "  >> Sent? " + mWasSentTheSendPacket +
                " << " + mEndLogSim + Ag.mgFBisValid);

            }


            // A chain left in these states waits, unsent and unpolled, until another state is set.
            if ((aStateName == "NetNoReply") || (aStateName == "NetOff"))
            {
                continue;   // go to Wait
            }


            //................... Beset of Nothing reply ~~~~ Fast Receive~~~~~
            if (mCurPacket == null)
            {
                // With no request pending, Match and Game read data the server pushes, one message
                // into the shared buffer each pass.
                if ((aStateName == "Match") || ( aStateName == "Game"))
                {
                    if (Ag.mNetworkStream.DataAvailable)
                    {
                        Ag.LogIntense(3, true);
                        Ag.LogString("Parsing <<<<<<  " + mEndLogSim);

                        // The message is read whole first; then a receive-only packet chosen by
                        // state parses it. Received(true) with a null head only resets the
                        // interval and counter.
                        ReadAMessage();

                        AmPack theNext;
                        if (aStateName == "Match")
                        {
                            theNext = new PackMatchReceiveOnly();
                        }
                        else
                        {
                            theNext = new PackGameReceiveOnly();
                        }

                        theNext.Parsing();
                        Ag.LogIntense(3, false);
                        Received(true);
                    }
                }
                else if ((aStateName != "Game") && (aStateName != "Match") && (mCounter > LIMIT_IDLE))
                {
                    mCounter = 0;
                    Ac.EmptyPacket();
                }

                continue;
            }
            //.................................

            if( mWasSentTheSendPacket == false )
            {
                if (mCurPacket != null)
                {
                    // The head's mSendPack is taken to be non-null from here on.
                    mPID4debug = mCurPacket.mSendPack.wPID;

                    Ag.LogIntense(2, true);

                    // An unwritable stream just retries on the next pass, without counting toward
                    // the receive limit.
                    if(Ag.mNetworkStream.CanWrite == false)
                    {
                        continue;
                    }

                    // The write happens on this worker thread.
                    mCurPacket.SendTheSendPacket();
                    Ag.LogString("<< Send Packet >> " + "PID:["+ mCurPacket.mSendPack .wPID  + "] " + mEndLogSim);

                    Ag.LogIntense(1, false);

                    mWasSentTheSendPacket = true;

                    // A send-only packet is finished as soon as it is written, so the chain
                    // advances on this same pass; other packets wait for a reply from the next
                    // pass on.
                    if (mCurPacket.mIsSendOnly == true)
                    {
                        Ag.LogIntense(1, true); Ag.LogString("Send Only Case >>>>>"); Ag.LogIntense(1, false);
                        Received(true);
                    }
                    else
                    {
                        Ag.mNetPackWaiting = true;
                    }
                }
                // Polling for the reply starts on the next pass, after one more sleep.
                continue;
            }

            // Finish 
            if (mCurPacket.mIsReceived == true)
            {
                continue;
            }


            // check Receive
            else          //  >> packet is on the way 
            {
                Debug.Log("________ <<<<<<<<<<<<<<<<<<<<<<<<<<<<<< Packet Waiting ___  >>>>> PID : "+ mPID4debug +" <<<<< " + mEndLog);

                // DataAvailable only shows that some bytes have arrived; ReadAMessage blocks until
                // the rest of the message comes in.
                if ((Ag.mNetworkStream != null) && (Ag.mNetworkStream.DataAvailable))
                {
                    Ag.LogIntense(3, true);
                    Ag.LogString("Parsing <<<<<< " + mEndLogSim);
                    ReadAMessage();

                    // The head parses its reply from Ag.recvBuffer, which ReadAMessage has just
                    // filled.
                    mCurPacket.Parsing();


                    Ag.LogIntense(3, false);
                    Received(true);
                }

                // No Reply ..
                else
                {
                    // Counts empty polls; for a limit of 30, the 32nd gives 31 > 30 and switches
                    // to NetNoReply.
                    mCurPacket.mPacketNoReceiveCounter++;
                    if (mCurPacket.mPacketNoReceiveCounter - 1 > ((mCurPacket.mPackNoReceiveLimit)))
                    {
                        Ag.LogIntense(5, true);
                        Ag.LogString("Receive Limit Over !!!");

                        // NetNoReply's entry action then drops this head and arms the next, and
                        // the logged-in flag is cleared.
                        Ag.SetWorldState("NetNoReply");
                        Ag.mgServerLoggedIn = false;

                        Ag.LogIntense(5, false);
                    }
                }
            }
        } //------------end of while--------------
    } // ThreadWorker()


    //---------------------------------------------------- ReadAMessage()
    // Reads one whole message into Ag.recvBuffer: the header, then the rest of the size it gives
    // (at most the buffer), so a split reply is read whole and the next one stays in the stream.
    private void ReadAMessage()
    {
        // The first target is the header alone; each read asks only for the bytes still missing,
        // so it can never run past the header boundary.
        int aSize = AmPack.HEADER_SIZE;
        for (int aGot = 0, aRead; aGot < aSize; aGot += aRead)
        {
            aRead = Ag.mNetworkStream.Read(Ag.recvBuffer, aGot, aSize - aGot);
            // A read of zero means the stream has ended, so the loop stops and leaves a partial
            // message.
            if (aRead <= 0) break;
            // The first two bytes give the total size in little-endian order: bytes 0x2C 0x01 give
            // 300, which a 256-byte buffer caps to 256, leaving the rest in the stream. A size at
            // or below the header size ends the loop.
            if (aGot + aRead == AmPack.HEADER_SIZE)
                aSize = Math.Min(Ag.recvBuffer[0] | (Ag.recvBuffer[1] << 8), Ag.recvBuffer.Length);
        }
    } // ReadAMessage


    //---------------------------------------------------- JustREQuested() 
    private void JustREQuested()
    {
            // Arms the current head; both callers hold mMutex and have just made mCurPacket
            // non-null.
            mInterbal          = INT_RESPONSE;
            mCounter             = 0;
            mWasSentTheSendPacket    = false;
            mCurPacket.mIsReceived     = false;
    } // JustRequested


    //---------------------------------------------------- Received() 
    private void Received(bool pSuccess)
    {
            // Timing and send flags reset even when there is no head, as in the receive-only
            // branch.
            mInterbal = INT_REST;

        mCounter = 0;
        Ag.mNetPackWaiting = mWasSentTheSendPacket = false;

        if (mCurPacket == null)
        {
            return;
        }

        // False marks a failed head, as on NetNoReply entry; it is discarded either way.
        mCurPacket.mIsReceived = (pSuccess == true)? true : false;


        //--- Chain check
        lock (mMutex)
        {
            // Taken under the lock so that a packet appended by SetCurrentPacket cannot slip in
            // between this check and the head being cleared.
            if (mCurPacket.mNextPacket != null)
            {
                Ag.LogString("Received ::: mCurPacket = mCurPacket.mNextPacket;  ");
                mCurPacket = mCurPacket.mNextPacket;

                JustREQuested();
            }
            else
            {
                mCurPacket = null;
            }
        }

    } // Rceived()
    #endregion
} // class AmNetwork
