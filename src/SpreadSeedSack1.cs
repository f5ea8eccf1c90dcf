/*
 * Drives the seed sack tool. Dragging is enabled a second after start. When the sack touches an
 * object with its own tag, it locks, glides into place and tilts. Seed particles then pour while a
 * progress bar fills. After three seconds the sack tilts back and slides away, and the parent is
 * asked to enable the next items.
 */
using UnityEngine;

public class SpreadSeedSack1 : MonoBehaviour {
	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public GameObject sackPlacement;
	public GameObject progressBar;
	private bool progressCheck;
	// Use this for initialization
	void Start () {
		toolDone=false;
		// Dragging and the hint gesture switch on after 1 s.
		Invoke ("ActiveToolController", 1f);
		progressCheck=false;
	}
	void OnPress(bool isPressed) {
				if (isPressed) {
						if (!toolDone) {
								gesture.SetActive (false);
						} 
						pressed = true;

				} else {
						if (!toolDone) {
								gesture.SetActive (true);

						} 
						pressed=false;
				}
		}
	void OnTriggerEnter(Collider other) {
		// Matching tags mark the drop target, and the sack locks itself there at once.
		if (other.gameObject.tag==gameObject.tag) {
			gesture.SetActive(false);
			toolDone=true;
			gameObject.GetComponent<BoxCollider>().enabled=false;
			gameObject.GetComponent<UIDragObject>().enabled=false;
			gameObject.GetComponent<ToolController>().enabled=false;
			Vector3 endPosition= new Vector3 (sackPlacement.transform.position.x,sackPlacement.transform.position.y,0);
			TweenPosition.Begin(gameObject,0.7f,endPosition,true);	
			// The two rotation tweens are picked by component order: index 1 tilts the sack into
			// place and index 0 moves it during pouring.
			gameObject.GetComponents<TweenRotation>()[1].PlayForward();
			Invoke ("EmitParticle",0.7f);

		

		}

	}
	void EmitParticle(){
		Singleton<SoundManager>.Instance.PlaySeedsAddingSound ();
		particle.emit = true;
				gameObject.GetComponents<TweenRotation> () [0].PlayForward ();
		if (!progressCheck) {
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value=0;
			progressCheck=true;
			
		}

		// Every 0.02 s the bar gains 0.007, reaching 1 after about 143 calls, roughly 2.86 s, just
		// before the 3 s reset.
		InvokeRepeating("FillProgressBar",0.001f,0.02f);
		Invoke ("ResetFlourRotation", 3f);
	}

	void FillProgressBar(){
		progressBar.gameObject.GetComponent<UIProgressBar> ().value += 0.007f;

	}

	void ResetFlourRotation () {
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		gameObject.GetComponents<TweenRotation> () [0].enabled=false;
		progressBar.transform.parent.gameObject.SetActive (false);
		// CancelInvoke stops the repeating fill.
		CancelInvoke ();
		particle.emit = false;
		gameObject.GetComponents<TweenRotation> () [1].PlayReverse ();
		// ToolController is enabled only for the 1.2 s until SendFlourBack disables it again.
		GetComponent<ToolController> ().enabled=true;
		Invoke ("SendFlourBack", 1.2f);
	}

	void SendFlourBack(){
		GetComponent<ToolController> ().enabled = false;
		// Slides 5 units to the right over 1.5 s; ActiveNext deactivates this object once the slide
		// is done.
		Vector3 endPosition= new Vector3 (transform.position.x + 5f,transform.position.y,0);
		TweenPosition.Begin(gameObject,1.5f,endPosition,true);	
		Invoke ("ActiveNext", 1.5f);
	}
	void ActiveNext(){
		EmitShineParticles.Instance.EmitTheParticles ();
		// The three messages go up the parent hierarchy before this object is deactivated.
		SendMessageUpwards ("ActivateBushesItems");
		SendMessageUpwards ("ActivateFlowerItems");
		SendMessageUpwards ("ActivateMainButtons");
		gameObject.SetActive (false);
	}




	void ActiveToolController(){
		gameObject.GetComponent<ToolController>().enabled=true;
		gameObject.GetComponent<UIDragObject>().enabled=true;
		gesture.SetActive (true);
	}

}
