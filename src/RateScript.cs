/*
 * Shows a row of star images filled up to the star the player taps. On submit, a rating of one or
 * two stars opens a prefilled email and a higher one opens the store page, with an analytics event
 * logged for each choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel
{
	public Texture emptyStar;
	public Texture fullStar;
    List<GameObject> stars;
    
    public GameObject starsRoot;

    string rateUsURL = "market://details?id=com.example.android.princessgardenmakeover";
	/// <summary>
	/// Starts at 1, so submitting without tapping a star takes the email path.
	/// </summary>
	int currentStars = 1;

    void Start()
    {
		stars = new List<GameObject>();
		
		// Children are added in hierarchy order, which decides which stars Enable fills first.
		foreach(Transform child in starsRoot.transform) {
			stars.Add(child.gameObject);
		}

		currentStars = 1;
    }

	void DisableAll() {

		foreach(GameObject star in stars) {
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	void Enable(int count) {
		DisableAll();
		for(int i = 0; i < count; i++) {
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

    public void btnStarClicked(GameObject star)
    {
		// The star's object name is its rating, so "4" fills stars 0 to 3; a number above the star
		// count makes Enable throw.
		int count = int.Parse(star.gameObject.name);
		Enable(count);
		currentStars = count;
    }

    public void btnNotNow()
    {
		GoogleAnalytics.LogEvent (Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_NOTNOW, Constants.GA_LABEL_NO_FEEDBACK, 0);
        GameNavigationController.Instance.PopMenu();
    }
    public void btnRate()
    {
		GameNavigationController.Instance.PopMenu();
		if (currentStars <= 2) {
			GoogleAnalytics.LogEvent (Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_EMAIL, 0);
			SendEmail ();
		} else {
			GoogleAnalytics.LogEvent (Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_STORE, 0);
			Application.OpenURL(rateUsURL);
		}
	}

	private void SendEmail(){
		string email = "info@gamestudio.example";
		string subject = MyEscapeURL("Deficiencies in Princess Garden Makeover");
		string body = MyEscapeURL("Hello! Following is what you think can improve the game Princess Garden Makeover\n");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	string MyEscapeURL (string url){
		// EscapeURL encodes spaces as '+', which a mailto body shows literally, so they become
		// %20; a real '+' is already escaped as %2B and stays unchanged.
		return WWW.EscapeURL(url).Replace("+","%20");
	}

}
