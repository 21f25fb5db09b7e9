/*
 * Tests level 1's free-play quiz. Each test loads FreePlay1 and steps frames until
 * FreePlayManager3 allows an answer. It then reads the shown flag's texture name and the four
 * choice texts, and clicks a choice by its position. The first test traces how one right answer
 * and one wrong answer change the saved counts and the accuracy text and bar, then checks that the
 * Chinese and phonetic sliders hide their texts. The second test answers 31 rounds right and
 * checks that no flag repeats among the first 30.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreePlayTests : GameTest
{
	/// <summary>
	/// The flag on screen is known by the name of the texture on the FlagPos renderer's shared
	/// material. The right choice's English text is compared with this name.
	/// </summary>
	static string Shown => Get<Renderer>("FlagPos").sharedMaterial.mainTexture.name;

	/// <summary>
	/// Steps one frame at a time, with no frame limit, until the manager opens the round for
	/// answers.
	/// </summary>
	static void WaitForRound()
	{
		while (!FreePlayManager3.CanAnswer)
			Host.Step();
	}

	[Fact]
	public void ARoundShowsOneFlagAndFourChoicesAndAnswersCountTowardsAccuracy()
	{
		Host.Load("FreePlay1");
		WaitForRound();
		int right = FreePlayManager3.CorrectAnswerPos;
		Assert.Equal(Shown, Get<Text>("English" + right).text);
		// A distinct count of 4 means the four English choices all name different flags.
		Assert.Equal(4, Enumerable.Range(1, 4).Select(k => Get<Text>("English" + k).text).Distinct().Count());
		Transform flag = Get<FreePlayManager3>("Manager").Final4[0].transform;
		Assert.Equal(flag.FindChild("Chinese").GetComponent<Text>().text, Get<Text>("Chinese" + right).text);
		Assert.Equal(flag.FindChild("Phonetic").GetComponent<Text>().text, Get<Text>("Phonetic" + right).text);
		// A right answer ticks and counts in both keys, a wrong one crosses and counts as an attempt only.
		foreach ((bool isRight, string mark, float attempts, string accuracy, float fill) in new[] {
			(true, "Tick", 1f, "100%", 1f), (false, "Cross", 2f, "50%", 0.5f) })
		{
			WaitForRound();
			// A wrong answer picks the next position round the four. For example, 4 % 4 + 1 gives
			// 1 and 2 % 4 + 1 gives 3, so it never equals the right position.
			int choice = isRight ? FreePlayManager3.CorrectAnswerPos : FreePlayManager3.CorrectAnswerPos % 4 + 1;
			Host.Click("Choice" + choice);
			Host.Run(1f);
			Assert.True(Get<Image>(mark + choice).shownAlpha > 0f);
			// The correct count stays at 1 through both passes, while attempts go from 1 to 2. So
			// accuracy goes from 1/1 = 100% to 1/2 = 50%, and the bar's fill is the same fraction.
			Assert.Equal(1f, PlayerPrefs.GetFloat("FP_Acc_Level1_Correct"));
			Assert.Equal(attempts, PlayerPrefs.GetFloat("FP_Acc_Level1_Att"));
			Assert.Equal(accuracy, Get<Text>("AccuracyText").text);
			Assert.Equal(fill, Get<Image>("Accuracy").fillAmount);
		}

		// Setting a slider value from code raises onValueChanged, so the texts hide or show with
		// no frame stepped. Host.Find returns only active objects, so null means hidden.
		Get<Slider>("ChineseSlider").value = 1f;
		Assert.All(Enumerable.Range(1, 4), k => Assert.Null(Host.Find("Chinese" + k)));
		Assert.NotNull(Host.Find("Phonetic1"));
		Get<Slider>("ChineseSlider").value = 0f;
		Assert.All(Enumerable.Range(1, 4), k => Assert.NotNull(Host.Find("Chinese" + k)));
		Get<Slider>("PhoneticSlider").value = 1f;
		Assert.All(Enumerable.Range(1, 4), k => Assert.Null(Host.Find("Phonetic" + k)));
	}

	[Fact]
	public void EveryFlagIsShownOnceUntilAllAreAnsweredRightThenRoundsGoOn()
	{
		Host.Load("FreePlay1");
		List<string> shown = new List<string>();
		for (int round = 0; round < 31; round++)
		{
			WaitForRound();
			shown.Add(Shown);
			Host.Click("Choice" + FreePlayManager3.CorrectAnswerPos);
			Host.Step();
		}
		// Thirty distinct names in the first 30 rounds means no flag came back before every flag
		// had been answered right. The 31st round still runs, and it leaves exactly one entry in
		// FlagBlockList.
		Assert.Equal(30, shown.Take(30).Distinct().Count());
		Assert.Single(Get<FreePlayManager3>("Manager").FlagBlockList);
	}
}
