/*
 * Tracks every AnimationState of this object's Animation so they can be paused, resumed and
 * re-timed together. Each instance joins AnimationSpeedController.AnimationPauseList in Start and
 * leaves it in OnDestroy. Each state's prevSpeed holds the speed to restore when a pause or a
 * tutorial slowdown ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationSpeed : MonoBehaviour {
	
	public Animation m_Animation;
	
	public List<InternalAnimationStates> animationStates = new List<InternalAnimationStates>();
	
	public class InternalAnimationStates
	{
		public bool animationPaused = false;
		public float animationSpeed = 0;
		public AnimationState state;
		public float prevSpeed;
	}
	
	public Animation Animation
	{	
		get 
		{ 
			// Falls back to the Animation component on the same GameObject the first time it is
			// read.
			if (m_Animation == null) 
			{ 
				m_Animation = animation; 
			} 
			return m_Animation;
		}
	}
	
	public void Start()
	{	
		foreach (AnimationState a in Animation) 
		{
			InternalAnimationStates temp = new InternalAnimationStates();
			temp.state = a;
			animationStates.Add(temp);
		}
		
		AnimationSpeedController.AnimationPauseList.Add(this);
	}
	
	public void OnDestroy()
	{
		AnimationSpeedController.AnimationPauseList.Remove(this);
	}

	public void SlowMoAnimations()
	{
		for(int i = 0; i < animationStates.Count; i ++)
		{
			animationStates[i].prevSpeed = GameData.UpdateTimeMultiplier;
			// Paused states and states stopped at speed 0 keep their current speed, but the new
			// multiplier is still recorded as their prevSpeed.
			if(!animationStates[i].animationPaused && animationStates[i].state.speed != 0)
				animationStates[i].state.speed = animationStates[i].prevSpeed;
		}
	}
	
	public void PauseAnimations()
	{
		for(int i = 0; i < animationStates.Count; i ++)
		{
			if( !animationStates[i].animationPaused )
			{
				animationStates[i].animationPaused = true;
				
				// prevSpeed is captured only at tutorial speed 1, so pausing during a tutorial
				// slowdown keeps the earlier unscaled speed.
				if(GameData.TutorialSpeed == 1.0f)
				{
					animationStates[i].prevSpeed = animationStates[i].state.speed;
				}
				
				animationStates[i].state.speed = 0;
			}
		}
	}
	
	public void ResumeAnimations()
	{
		for(int i = 0; i < animationStates.Count; i ++)
		{
			if( animationStates[i].animationPaused )
			{
				animationStates[i].animationPaused = false;
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
		}
	}
	
	public void UpdateTutorialSpeed()
	{
		for(int i = 0; i < animationStates.Count; i ++)
		{
			// Scales the stored speed, not the current one, so repeated calls don't compound:
			// prevSpeed 1 with TutorialSpeed 0.5 always gives 0.5.
			animationStates[i].state.speed = animationStates[i].prevSpeed * GameData.TutorialSpeed;
		}
	}
	
	public void UpdateNormalSpeed()
	{		
		for(int i = 0; i < animationStates.Count; i ++)
		{
			// A zero prevSpeed is treated as unset, so the current speed is captured instead of
			// the state being forced to stop.
			if(animationStates[i].prevSpeed != 0)
			{
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
			else
			{
				animationStates[i].prevSpeed = animationStates[i].state.speed;
			}
		}
	}
}
