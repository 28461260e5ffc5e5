// Stand-in for Unity's Animator and legacy Animation. No clip is sampled: an Animator keeps its
// parameters and current state, and an Animation clip plays for its length.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		int state;

		/// <summary>A trigger reads true until it is reset.</summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
		public void Play(string stateName) { state = StringToHash(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = state }; }

		/// <summary>FNV-1a, 32 bits.</summary>
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name) hash = (hash ^ c) * 16777619;
			return (int)hash;
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		float endTime = float.MinValue;

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }
		public int GetClipCount() { return states.Count; }

		/// <summary>True while the last clip played runs its length.</summary>
		public bool isPlaying { get { return Time.time < endTime; } }

		public bool Play(string animationName)
		{
			AnimationState state = states.FirstOrDefault(s => s.name == animationName);
			if (state == null) return false;
			endTime = Time.time + state.clip.length;
			return true;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}
}
