/*
 * Tests StateArray by building small machines and checking which member is current after stepping
 * game time. NewMachine resets the Host and speeds the clock up. Each test then adds members with
 * timers, exit conditions, entry and exit actions or timeouts, picks a start state and drives it
 * with Step. The order of setup calls matters: the tests rely on each Add call attaching to the
 * member added just before it, and on SetSerialExitMember linking only the members that exist when
 * it is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the start rests on: StateArray's moves.</summary>
public class CoreRulesTests
{
    // Steps the machine once a frame: a first frame (a pending entry runs alone), then pSeconds of
    // game time, however long a frame takes.
    static void Step(StateArray pMachine, float pSeconds)
    {
        // One frame runs before the end time is read, so the pending entry gets a frame of its own
        // and the requested seconds count from after it.
        Host.Frame(); pMachine.DoAction();
        float aEnd = Time.time + pSeconds;
        // The do-while always runs at least one more frame. It stops at the first frame whose
        // Time.time reaches the end, so it may overshoot by up to one frame.
        do { Host.Frame(); pMachine.DoAction(); } while (Time.time < aEnd);
    }

    static StateArray NewMachine()
    {
        Host.Reset();
        // At a scale of 20, the one-second timers pass in a few frames. Step measures in game
        // time, so the seconds in the asserts keep their meaning.
        Time.timeScale = 20;
        return new StateArray();
    }

    [Fact]
    public void TimerIsAMinimumStayAConditionGatesTheExitAndSerialLinksOnlyReachMembersAddedSoFar()
    {
        StateArray aMachine = NewMachine();
        bool aOpen = false;
        List<string> aSeen = new List<string>();
        aMachine.AddAMember("Wait", 1f, "Normal");
        aMachine.AddExitCondition(() => aOpen);
        aMachine.AddExitAction(() => aSeen.Add("exit Wait"));
        aMachine.AddAMember("Pass", 0.5f, "Normal");
        aMachine.AddEntryAction(() => aSeen.Add("Pass"));
        aMachine.AddAMember("Stay", 0f, "Normal");
        aMachine.SetSerialExitMember(false);
        aMachine.AddAMember("Late", 0.1f, "Normal");
        aMachine.SetStateWithNameOf("Wait");

        // Wait's 1 s timer is over after 1.5 s, but aOpen is still false.
        Step(aMachine, 1.5f);
        Assert.Equal("Wait", aMachine.GetCurStateName());    // timer over, condition still shut
        aOpen = true;
        // Within 0.2 s the exit action of Wait runs, and then the entry action of Pass, in that
        // order.
        Step(aMachine, 0.2f);
        Assert.Equal(new[] { "exit Wait", "Pass" }, aSeen);
        Step(aMachine, 1f);
        Assert.Equal("Stay", aMachine.GetCurStateName());    // a timer with no condition leaves
        Step(aMachine, 1f);
        Assert.Equal("Stay", aMachine.GetCurStateName());    // no timer, no condition: stays

        aMachine.SetStateWithNameOf("Late");                 // added after the serial links
        // Late has no serial link, so leaving it once its 0.1 s timer ends must throw.
        Assert.Throws<InvalidOperationException>(() => Step(aMachine, 1f));
    }

    [Fact]
    public void NextStateOverridesTheSerialLinkAJumpInTheExitWinsAndATimeoutFiresOnce()
    {
        StateArray aMachine = NewMachine();
        int aTimeouts = 0;
        bool aJump = false;
        aMachine.AddAMember("A", 0.2f, "Normal");
        aMachine.AddExitAction(() => { if (aJump) aMachine.SetStateWithNameOf("C"); });
        aMachine.AddAMember("B", 0f, "Normal");
        aMachine.AddExitCondition(() => false);
        // B's condition never opens, so B stays put while the 0.5 s timeout counts.
        aMachine.AddTimeOutProcess(0.5f, () => aTimeouts++);
        aMachine.AddAMember("C", 0f, "Normal");
        aMachine.SetSerialExitMember(false);
        // This overrides A's serial link to B.
        aMachine.SetNextStateOf("A", "C");
        aMachine.SetStateWithNameOf("A");
        Step(aMachine, 0.5f);
        Assert.Equal("C", aMachine.GetCurStateName());

        aMachine.SetNextStateOf("A", "B");
        aMachine.SetStateWithNameOf("A");
        // Two seconds is four timeout lengths, yet aTimeouts ends at 1.
        Step(aMachine, 2f);
        Assert.Equal("B", aMachine.GetCurStateName());
        Assert.Equal(1, aTimeouts);

        // A's exit action now jumps to C, which wins over the next state B.
        aJump = true;
        aMachine.SetStateWithNameOf("A");
        Step(aMachine, 0.5f);
        Assert.Equal("C", aMachine.GetCurStateName());
        Assert.ThrowsAny<Exception>(() => aMachine.SetStateWithNameOf("Nowhere"));
    }

    [Fact]
    public void PacketMemberLeavesOnceItsPackIsReceived()
    {
        StateArray aMachine = NewMachine();
        PackUserInfo aPack = new PackUserInfo();
        aMachine.AddAMember("Try", 0f, "Packet");
        // The Packet member waits on the pack its entry action attaches to the current state.
        aMachine.AddEntryAction(() => aMachine.mCurState.mPackOfState = aPack);
        aMachine.AddAMember("On", 0f, "Normal");
        aMachine.SetSerialExitMember(false);
        aMachine.SetStateWithNameOf("Try");
        Step(aMachine, 1f);
        // A zero timer does not let a Packet member leave before its pack is received.
        Assert.Equal("Try", aMachine.GetCurStateName());
        aPack.mIsReceived = true;
        Step(aMachine, 0.1f);
        Assert.Equal("On", aMachine.GetCurStateName());
    }
}
