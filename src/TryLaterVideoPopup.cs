/*
 * Shows a popup that closes itself when OK is pressed.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{

	// Use this for initialization
	void Start ()
    {
	}
	
	public void OnOKButtonClicked()
    {
        GameNavigationController.Instance.PopMenu();
    }
}
