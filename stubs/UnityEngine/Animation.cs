// Stand-in for Unity's Animation and AnimationClip (the engine cannot be had here): which clip plays and for how long; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;
        float startTime;

        // The host registers the clips the animation asset would hold.
        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips[newName] = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationClip clip;
            clips.TryGetValue(name, out clip);
            return clip;
        }

        public bool Play(string animation)
        {
            playing = animation;
            startTime = Time.time;
            return clips.ContainsKey(animation);
        }

        public bool IsPlaying(string name)
        {
            return playing == name && isPlaying;
        }

        public bool isPlaying
        {
            get
            {
                AnimationClip clip = playing != null ? GetClip(playing) : null;
                return clip != null && Time.time - startTime < clip.length;
            }
        }
    }
}
