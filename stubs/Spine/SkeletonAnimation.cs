// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton animation component that keeps
// the current animation of each track. Nothing is drawn or animated.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    /// <summary>An animation set on a track.</summary>
    public class TrackEntry
    {
        public TrackEntry(string animationName, bool loop)
        {
            AnimationName = animationName;
            Loop = loop;
        }

        public string AnimationName { get; private set; }

        public bool Loop { get; private set; }
    }

    /// <summary>The current animation of each track.</summary>
    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        /// <summary>Replaces the track's current animation.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(animationName, loop);
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>The track's current animation, null for an empty track.</summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return m_Tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();
    }
}
