/*
 * Shows a medal from the saved int under key thisLevelVar: 1 bronze, 2 silver, 3 gold. Any other
 * value, including an unset key read as 0, shows none. Only gold is hidden first.
 */
using UnityEngine;

public class CurrentRankDisplay : MonoBehaviour {

	public GameObject Rank_Gold, Rank_Silver, Rank_Bronze;
	public string thisLevelVar;
	private int thisLevelrank;

	// Use this for initialization
	void Start () {

		Rank_Gold.SetActive(false);

		thisLevelrank = PlayerPrefs.GetInt(thisLevelVar);

		if (thisLevelrank == 1)
		{
			Rank_Bronze.SetActive(true);
		}
		else if (thisLevelrank == 2)
		{
			Rank_Silver.SetActive(true);
		}
		else if (thisLevelrank == 3)
		{
			Rank_Gold.SetActive(true);
		}

	}


	
}
