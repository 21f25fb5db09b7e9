using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreePlayTests : GameTest
{
	static string Shown => Get<Renderer>("FlagPos").sharedMaterial.mainTexture.name;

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
		Assert.Equal(4, Enumerable.Range(1, 4).Select(k => Get<Text>("English" + k).text).Distinct().Count());
		Transform flag = Get<FreePlayManager3>("Manager").Final4[0].transform;
		Assert.Equal(flag.FindChild("Chinese").GetComponent<Text>().text, Get<Text>("Chinese" + right).text);
		Assert.Equal(flag.FindChild("Phonetic").GetComponent<Text>().text, Get<Text>("Phonetic" + right).text);
		Host.Click("Choice" + right);
		Host.Run(1f);
		Assert.True(Get<Image>("Tick" + right).shownAlpha > 0f);
		Assert.Equal(1f, PlayerPrefs.GetFloat("FP_Acc_Level1_Correct"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("FP_Acc_Level1_Att"));
		Assert.Equal("100%", Get<Text>("AccuracyText").text);

		WaitForRound();
		int wrong = FreePlayManager3.CorrectAnswerPos % 4 + 1;
		Host.Click("Choice" + wrong);
		Host.Run(1f);
		Assert.True(Get<Image>("Cross" + wrong).shownAlpha > 0f);
		Assert.Equal(1f, PlayerPrefs.GetFloat("FP_Acc_Level1_Correct"));
		Assert.Equal(2f, PlayerPrefs.GetFloat("FP_Acc_Level1_Att"));
		Assert.Equal("50%", Get<Text>("AccuracyText").text);
		Assert.Equal(0.5f, Get<Image>("Accuracy").fillAmount);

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
		Assert.Equal(30, shown.Take(30).Distinct().Count());
		Assert.Single(Get<FreePlayManager3>("Manager").FlagBlockList);
	}
}
