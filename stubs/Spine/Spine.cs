// Stand-in for the Spine runtime (Spine.AnimationState, Spine.TrackEntry, Spine.Unity.SkeletonAnimation,
// SpineAnimationAttribute): it records the animation set on each track and raises Complete when a
// non-looping one has played for its duration.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public string Animation;
        public bool Loop;
        public float TrackTime;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Complete;
        /// <summary>Seconds that a non-looping animation plays before Complete.</summary>
        public float duration = 1;
        public readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { Animation = animationName, Loop = loop };
        }
        public void ClearTrack(int trackIndex) { tracks.Remove(trackIndex); }

        public void Update(float delta)
        {
            foreach (var e in new List<TrackEntry>(tracks.Values))
            {
                bool wasDone = e.TrackTime >= duration;
                e.TrackTime += delta;
                if (!e.Loop && !wasDone && e.TrackTime >= duration && Complete != null) Complete(e);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public AnimationState state = new AnimationState();
        void Update() { state.Update(UnityEngine.Time.deltaTime); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
        public SpineAnimation(string startsWith = "") { }
    }
}
