// Stand-in for the Unity engine (not Unity's code): Animation, played against game time only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One clip's state. Any clip name exists; it lasts 1 s of game time unless length is set.
    public class AnimationState
    {
        public static float DefaultLength = 1f;

        internal readonly Animation mOwner;
        readonly string mName;
        float mSpeed = 1f;
        float mTime;          // time when last anchored
        double mAnchor;       // game time of that anchor (while playing)
        public float length = DefaultLength;

        internal AnimationState(Animation owner, string name)
        {
            mOwner = owner;
            mName = name;
        }

        internal AnimationState(Animation owner, AnimationState from) : this(owner, from.mName)
        {
            mSpeed = from.mSpeed;
            mTime = from.mTime;
            mAnchor = from.mAnchor;
            length = from.length;
        }

        public string name { get { return mName; } }

        internal bool Playing { get { return ReferenceEquals(mOwner.mPlaying, this); } }

        public float speed
        {
            get { return mSpeed; }
            set { Anchor(); mSpeed = value; }
        }

        public float time
        {
            get { return Playing ? (float)(mTime + (Time.GameTime - mAnchor) * mSpeed) : mTime; }
            set { mTime = value; mAnchor = Time.GameTime; }
        }

        internal void Anchor()
        {
            mTime = time;
            mAnchor = Time.GameTime;
        }

        // True when the clip has run past its end (or back past 0).
        internal bool Ended()
        {
            float t = time;
            return mSpeed >= 0 ? t >= length : t <= 0;
        }

        internal void Rewind()
        {
            mTime = 0;
            mAnchor = Time.GameTime;
        }
    }

    // Rule 5: Play(name) plays that clip honouring speed and time; isPlaying turns false at its end.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
        internal AnimationState mPlaying;
        string mDefault;

        // The clip playing now (null when none), for the host.
        public string playingClip
        {
            get { AnimationState s = PlayingState; return s?.name; }
        }

        // The playing state, after stopping a clip that has reached its end.
        internal AnimationState PlayingState
        {
            get
            {
                AnimationState s = mPlaying;
                if (!(s is null) && s.Ended())
                {
                    mPlaying = null;
                    s.Rewind();
                }
                return mPlaying;
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!mStates.TryGetValue(name, out s))
                {
                    s = new AnimationState(this, name);
                    mStates[name] = s;
                }
                return s;
            }
        }

        public bool isPlaying { get { return !(PlayingState is null); } }

        // Plays the default clip: the last one played, or "default".
        public bool Play()
        {
            return Play(mDefault ?? "default");
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            AnimationState current = PlayingState;
            mDefault = animation;
            if (ReferenceEquals(current, s))
                return true;    // already playing: not rewound
            if (!(current is null))
                Stop();
            // a clip at its far end plays again from the start
            if (s.speed >= 0 && s.time >= s.length)
                s.time = 0;
            s.time = s.time;    // anchor at the current game time
            mPlaying = s;
            return true;
        }

        public void Stop()
        {
            AnimationState s = mPlaying;
            mPlaying = null;
            if (!(s is null))
                s.Rewind();
        }

        internal override void AfterClone()
        {
            Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
            AnimationState playing = null;
            foreach (KeyValuePair<string, AnimationState> kv in mStates)
            {
                AnimationState copy = new AnimationState(this, kv.Value);
                states[kv.Key] = copy;
                if (ReferenceEquals(kv.Value, mPlaying))
                    playing = copy;
            }
            mStates = states;
            mPlaying = playing;
        }
    }
}
