/*
 * Tests of AnimationSpeed, which records the speeds of its object's animation states in Start and
 * then sets them for pause, resume, slow motion and tutorial speed. Each test builds a rider with
 * two states, Run at 2 and Hit stopped, and sets the GameData multipliers the component reads.
 */
using UnityEngine;
using Xunit;

public class AnimationSpeedTests
{
	// A rider whose Run state plays at 2 and whose Hit state is stopped, after its Start.
	private static AnimationSpeed Rider(out AnimationState run, out AnimationState hit)
	{
		TestScene.StartMenu();
		// Both multipliers at 1 leave the recorded speeds unscaled; the tests that change them set
		// them back at the end.
		GameData.TutorialSpeed = 1;
		GameData.UpdateTimeMultiplier = 1;
		GameObject rider = new GameObject("Rider");
		Animation animation = rider.AddComponent<Animation>();
		run = animation["Run"];
		run.speed = 2;
		hit = animation["Hit"];
		hit.speed = 0;
		AnimationSpeed speed = rider.AddComponent<AnimationSpeed>();
		// Start runs in this frame, registering the component and reading both states.
		Host.Frame();
		return speed;
	}

	[Fact]
	public void StartRegistersItsStatesAndPauseAndResumeRestoreTheirSpeeds()
	{
		AnimationState run, hit;
		AnimationSpeed speed = Rider(out run, out hit);
		Assert.Contains(speed, AnimationSpeedController.AnimationPauseList);
		Assert.Equal(new[] { run, hit }, speed.animationStates.ConvertAll(s => s.state));
		speed.PauseAnimations();
		// A second pause does not overwrite the recorded 2 with the paused 0.
		speed.PauseAnimations();
		Assert.Equal((0f, 0f), (run.speed, hit.speed));
		speed.ResumeAnimations();
		Assert.Equal((2f, 0f), (run.speed, hit.speed));
		Object.Destroy(speed.gameObject);
		// Destroy takes the component off the pause list at once, with no frame in between.
		Assert.DoesNotContain(speed, AnimationSpeedController.AnimationPauseList);
	}

	[Fact]
	public void SlowMotionSparesStoppedStatesAndSetsTheSpeedAPauseResumesTo()
	{
		AnimationState run, hit;
		AnimationSpeed speed = Rider(out run, out hit);
		GameData.UpdateTimeMultiplier = 0.5f;
		// Slow motion sets Run to the multiplier itself, 0.5, not 2 × 0.5, and leaves the stopped
		// Hit at 0.
		speed.SlowMoAnimations();
		Assert.Equal((0.5f, 0f), (run.speed, hit.speed));
		speed.PauseAnimations();
		GameData.UpdateTimeMultiplier = 0.25f;
		// While paused, slow motion keeps Run at 0 but changes the speed that resume restores,
		// here to 0.25.
		speed.SlowMoAnimations();
		Assert.Equal(0f, run.speed);
		speed.ResumeAnimations();
		Assert.Equal(0.25f, run.speed);
		GameData.UpdateTimeMultiplier = 1;
	}

	[Fact]
	public void TutorialSpeedScalesTheRecordedSpeedWithoutCompoundingAndNormalSpeedRestoresIt()
	{
		AnimationState run, hit;
		AnimationSpeed speed = Rider(out run, out hit);
		speed.UpdateNormalSpeed();
		GameData.TutorialSpeed = 0.5f;
		speed.UpdateTutorialSpeed();
		// Tutorial speed scales the recorded 2, not the current speed, so two calls at 0.5 give 1,
		// not 0.5.
		speed.UpdateTutorialSpeed();
		Assert.Equal(1f, run.speed);
		speed.UpdateNormalSpeed();
		Assert.Equal(2f, run.speed);
		speed.UpdateTutorialSpeed();
		speed.PauseAnimations();
		// Resume restores the recorded 2, not the tutorial-scaled 1.
		speed.ResumeAnimations();
		Assert.Equal(2f, run.speed);
		GameData.TutorialSpeed = 1;
	}
}
