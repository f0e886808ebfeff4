// Stand-in for the Spine runtime (Spine, Spine.Unity; a Unity plug-in): a skeleton renderer. It
// records which animation is playing and which are queued on each track; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class SkeletonData
    {
        public string name;
    }

    public class TrackEntry
    {
        public string animationName;
        public bool loop;
    }

    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
        private readonly Dictionary<int, List<TrackEntry>> queued = new Dictionary<int, List<TrackEntry>>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { animationName = animationName, loop = loop };
            current[trackIndex] = entry;
            Queue(trackIndex).Clear();
            return entry;
        }

        /// <summary>
        /// delay is ignored and a queued entry never becomes current; in Spine it plays after the
        /// current one, once the delay has passed.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry { animationName = animationName, loop = loop };
            if (current.ContainsKey(trackIndex))
                Queue(trackIndex).Add(entry);
            else
                current[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return current.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public List<TrackEntry> Queue(int trackIndex)
        {
            List<TrackEntry> list;
            if (!queued.TryGetValue(trackIndex, out list))
                queued[trackIndex] = list = new List<TrackEntry>();
            return list;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public SkeletonData GetSkeletonData(bool quiet)
        {
            // A new SkeletonData on each call, named after the asset; Spine's asset returns the
            // data it loaded.
            return new SkeletonData { name = name };
        }
    }

    public class SkeletonGraphic : UnityEngine.UI.Graphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        private Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get
            {
                if (state == null)
                    state = new Spine.AnimationState();
                return state;
            }
        }

        public void Initialize(bool overwrite)
        {
            if (overwrite)
                state = new Spine.AnimationState();
        }
    }
}
