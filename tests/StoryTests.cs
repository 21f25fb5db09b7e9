/*
 * Plays Level1 through Host with simulated frames and clicks. It checks how the power bar reacts
 * to right, wrong and missing answers, the countdown text, the rank and save at the end, and how
 * the flag queue advances. The state is read through static members such as
 * AnswerButton.canAnswer, NewGameManager.CorrectAnswerPos and Scores.AnswerCount, and through
 * counts of spawned objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : GameTest
{
	/// <summary>
	/// Reads PowerBar's absolute value fresh on every access.
	/// </summary>
	static float Bar => Get<ProgressBarController>("PowerBar").Absolute;

	/// <summary>Runs frames and answers right each time the answers have been open for the given seconds.</summary>
	static void PlayRight(float seconds, float answerAfter)
	{
		float open = 0f;
		for (int frame = 0; frame < seconds / Host.FrameTime; frame++)
		{
			// The open time drops back to zero whenever the answers are closed, so each new
			// question waits answerAfter again; with 0 the click comes on the first open frame.
			open = AnswerButton.canAnswer ? open + Host.FrameTime : 0f;
			if (open > answerAfter)
				Host.Click("Answer" + NewGameManager.CorrectAnswerPos);
			Host.Step();
		}
	}

	[Fact]
	public void ARightAnswerRaisesTheBarASecondLaterAWrongOneLowersItAndTheQueueMovesOn()
	{
		Host.Load("Level1");
		Host.Run(2.1f);
		Assert.True(AnswerButton.canAnswer);
		float before = Bar;
		Host.Click("Answer" + NewGameManager.CorrectAnswerPos);
		Host.Run(0.9f);
		// At 0.9 s the raise has not arrived yet, so only the drain shows.
		Assert.True(Bar < before);
		Host.Run(0.2f);
		// The bar gains 0.1 and drains 0.02 per second over the 1.1 s: before + 0.1 − 0.022 =
		// before + 0.078, within 0.005.
		Assert.Equal(before + 0.1f - 1.1f * 0.02f, Bar, 0.005);
		Assert.Equal(1, new[] { "Great", "Right", "Correct", "Oohyeah" }.Sum(Spawned));

		// The next flag comes to the front and its name is among the new answers, at CorrectAnswerPos.
		Host.Run(1.3f);
		Assert.Equal(new Vector3(1.55f, 1.5f, 0), Host.Find("Slot2").transform.position);
		Assert.Equal(Get<Renderer>("Slot2").sharedMaterial.mainTexture.name, Get<Text>("Answer" + NewGameManager.CorrectAnswerPos).text);
		Assert.True(AnswerButton.canAnswer);

		before = Bar;
		// Shifts the position by one and wraps 4 to 1, so the answer is always wrong: 2 gives 3,
		// and 4 gives 1.
		Host.Click("Answer" + (NewGameManager.CorrectAnswerPos % 4 + 1));
		Assert.False(AnswerButton.canAnswer);
		Host.Run(1.1f);
		Assert.Equal(before - 0.1f - 1.1f * 0.02f, Bar, 0.005);
		Assert.Equal(1, Spawned("Wrong") + Spawned("Bad"));
		Assert.Equal(2, Scores.AnswerCount);
	}

	[Fact]
	public void AnUnansweredQuestionTimesOutAfterSevenSecondsAndTheTimerWarnsOfALowBar()
	{
		Host.Load("Level1");
		Host.Run(1f);
		Assert.Equal("60.0", Get<Text>("TimerText").text);
		// After 8.9 s in total there is still no timeout; by 9.1 s there is one.
		Host.Run(7.9f);
		Assert.Equal(0, Spawned("TooSlow"));
		Host.Run(0.2f);
		Assert.Equal(1, Spawned("TooSlow"));
		float before = Bar;
		Host.Run(2.9f);
		Assert.True(Bar < before - 0.1f);
		Assert.Equal("50.0", Get<Text>("TimerText").text);

		// Left alone, the bar sinks to 0.1: the danger sound starts once.
		Assert.Equal(0, Spawned("Audio_Danger"));
		Host.Run(20f);
		Assert.True(Bar <= 0.1f);
		Assert.Equal(1, Spawned("Audio_Danger"));
	}

	[Fact]
	public void TheBarAtTheEndGivesTheRankAndOnlyABetterRankIsSaved()
	{
		Host.Load("Level1");
		// Each run is replayed from the end screen, as a player would.
		foreach ((float bar, string medal, int saved, string next) in new[] {
			(0.45f, "Bronze", 1, "Replay"), (0.65f, "Silver", 2, "Replay"), (0.9f, "Gold", 3, "Replay"), (0.45f, "Bronze", 3, "FreePlay") })
		{
			PlayRight(60f, 1f);
			Assert.Equal(1, Spawned("Audio_10sec"));
			Host.Run(1.5f);
			// Sets the bar 1.5 s after the level's 60 s, so that the rank depends on it alone.
			Get<ProgressBarController>("PowerBar").Absolute = bar;
			Host.Run(6.1f);
			Assert.Equal(saved, PlayerPrefs.GetInt("Level1"));
			Assert.Equal(0.4f, Host.Find(medal).transform.localScale.x);
			foreach (string button in new[] { "Menu", "Replay", "FreePlay" })
				Assert.Equal(3.3f, Host.Find(button).transform.localScale.x);
			// Clears the host log between runs; the next pass again expects exactly one
			// Audio_10sec.
			Host.log.Clear();
			Host.Click(next);
			Host.Run(0.5f);
		}
		Assert.Equal("FreePlay1", Host.scene);
	}

	[Fact]
	public void AnEmptyBarFailsAndSavesNothingAndMenuMidLevelGoesBack()
	{
		Host.Load("Level1");
		Host.Run(3f);
		Host.Click("Menu");
		Host.Run(0.5f);
		Assert.Equal("TitleScreen2", Host.scene);
		Assert.False(NewGameManager.levelInPlay);

		Host.Load("Level1");
		// With no answers for 40 s, timeouts and drain take the bar to 0.
		Host.Run(40f);
		Assert.Equal(0f, Bar);
		Assert.Equal(1, Spawned("Audio_FailedTheLevel"));
		Host.Run(5f);
		Assert.Equal(0.075f, Host.Find("FailText").transform.localScale.x);
		Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
		Host.Click("Menu");
		Host.Run(0.5f);
		Assert.Equal("TitleScreen2", Host.scene);
	}

	[Fact]
	public void TwentyFiveQuickRightAnswersEndTheQueueWithoutAnError()
	{
		Host.Load("Level1");
		PlayRight(55f, 0f);
		Assert.Equal(25, Scores.AnswerCount);
		// After 25 answers only one flag is left in the queue, and the answers stay closed.
		Assert.Single(Get<NewGameManager>("Manager").Pos);
		Assert.False(AnswerButton.canAnswer);
		// The 7 s matches the seven-second timeout, after which the count reaches 26.
		Host.Run(7f);
		Assert.Equal(26, Scores.AnswerCount);
	}
}
