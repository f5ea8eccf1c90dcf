/*
 * Displays a panel whose OK button plays a click sound and pops it.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{

	// Use this for initialization
	void Start ()
    {
	}
	
	

    public void OnOkButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButton1Sound();
        GameNavigationController.Instance.PopMenu();
    }
}
