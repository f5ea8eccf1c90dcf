/*
 * Drives a press-and-hold rain tool. While the parent is held over a collider tagged
 * "DiggedHole1", each OnTriggerStay call raises the progress bar and seed alpha by 0.005 and
 * lowers the hole texture's alpha by the same amount. OnParentPressed and OnParentRelease set the
 * shared pressed flag, toggle particles and the gesture hint, and rescale the parent. When the
 * hole fades out, the tool locks itself, tweens to cloudPlacementPosition, and a second later
 * hands over to cloud2.
 */
using UnityEngine;

public class ApplyCloud1 : MonoBehaviour {

	//particle gesture properties
	public GameObject gesture;
	bool pressed;
	bool toolDone;
	public ParticleEmitter particle;
	//end

	//seed
	public UITexture seed;
	public GameObject cloudPlacementPosition;
	public GameObject cloud2;

	//progress bar rain
	public GameObject progressBar;
	bool progressCheck;


	// Use this for initialization
	void Start () {
		progressCheck = false;
		toolDone = false;
	}
	
	/// <summary>
	/// progressCheck lets only the first press show the bar and reset it to 0, so later presses
	/// keep earlier progress. The parent's tweens are stopped so that the 0.9 press scale is not
	/// overwritten.
	/// </summary>
	public void OnParentPressed(){
		Singleton<SoundManager>.Instance.PlayRainingSound ();
		if(!progressCheck)
		{
		progressBar.transform.parent.gameObject.SetActive (true);
		progressBar.gameObject.GetComponent<UIProgressBar> ().value = 0;
		progressCheck = true;
		}
		transform.parent.gameObject.GetComponent<TweenPosition> ().enabled = false;

		transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
		
		transform.parent.localScale = new Vector3 (0.9f,0.9f,0.9f);
		// Once toolDone is set, pressing again no longer brings back the particles.
		if(!toolDone){
			gesture.SetActive (false);//hide gesture
			particle.emit = true;
		}
		pressed=true;
	}
	
	public void OnParentRelease(){
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		transform.parent.localScale = new Vector3 (1f,1f,1f);
		if(!toolDone){
			gesture.SetActive (true);//show gesture again
			particle.emit = false;
		}
		pressed = false;
	}



	void OnTriggerStay(Collider other){		
		// Progress only moves while pressed is true. Starting from alpha 1, the hole takes about
		// 200 stay calls to fade.
		if(other.gameObject.tag == "DiggedHole1" && pressed){
			progressBar.gameObject.GetComponent<UIProgressBar> ().value = progressBar.gameObject.GetComponent<UIProgressBar> ().value + 0.005f; 
			other.gameObject.GetComponent<UITexture> ().alpha = other.gameObject.GetComponent<UITexture> ().alpha - 0.005f;
			seed.alpha = seed.alpha + 0.005f;

			// A small threshold is used instead of zero because repeated float subtraction may not
			// land exactly on 0.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f){
							
				Singleton<SoundManager>.Instance.StopInGameLoop ();
				progressBar.transform.parent.gameObject.SetActive (false);
				transform.parent.localScale = new Vector3 (1f,1f,1f);
				particle.emit = false;
				gesture.SetActive (false);
				toolDone = true;
				// Turning off these colliders ends the trigger callbacks, so this completion block
				// runs once.
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject> ().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0);
				
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				
				EmitShineParticles.Instance.EmitTheParticles();
				
				// The 1 second delay outlasts the 0.7 second tween, so the move finishes before
				// the parent is hidden.
				Invoke("DeActivateCloud1",1f);
			}	
		}
	}

	void DeActivateCloud1()
	{	
		cloud2.SetActive (true);
		transform.parent.gameObject.SetActive (false);

		SendMessageUpwards("EnableNextItem","Sun1");
	}
}
