// Stand-in for the engine's built-in components: Camera, AudioSource, AudioLowPassFilter,
// MeshRenderer and Animation with its AnimationStates. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public sealed class Camera : Behaviour
	{
		// The first active camera stands for the one tagged MainCamera.
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1.0f;
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public sealed class AudioLowPassFilter : Behaviour { }

	public sealed class MeshRenderer : Behaviour { }

	public sealed class AnimationState
	{
		public string name;
		public float speed = 1.0f;
		public float time;
		public bool enabled;
	}

	// Clips are not played; each named state keeps its speed, time and whether it plays.
	public sealed class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> m_States = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in m_States)
				{
					if (state.name == name)
						return state;
				}
				AnimationState added = new AnimationState { name = name };
				m_States.Add(added);
				return added;
			}
		}

		public bool Play(string name)
		{
			foreach (AnimationState state in m_States)
				state.enabled = false;
			this[name].enabled = true;
			return true;
		}

		public AnimationState PlayQueued(string name)
		{
			return this[name];
		}

		public void Rewind(string name)
		{
			this[name].time = 0;
		}

		public void Stop()
		{
			foreach (AnimationState state in m_States)
				state.enabled = false;
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.GetEnumerator();
		}
	}
}
