/*
 * Lets a held sun tool grow the first flower: while pressed and overlapping an object tagged
 * flower1, each physics step fades the flower in, fades the seed out and fills a progress bar.
 * Press and release switch the held flag, hint gesture, ray particles and panel depth. Once the
 * flower is fully shown, the tool locks, glides to its placement point and, a second later,
 * GameManager's flower count picks the next step.
 */
using UnityEngine;

public class ApplySun4 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject sun5;
	public GameObject progressBar;
	private bool progressCheck;


	// Use this for initialization
	void Start () {
		progressCheck=false;
		toolDone=false;
	}
	
	public void OnParentPressed () {

		Singleton<SoundManager>.Instance.PlaySunRaysSound ();
		// Only the first press shows and zeroes the bar, so later presses continue from the amount
		// already filled.
		if (!progressCheck) {
			progressBar.transform.parent.gameObject.SetActive (true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value=0;
			progressCheck=true;
		}


		transform.parent.gameObject.GetComponent<TweenPosition>().enabled=false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled=false;
		// Depth 16 while held and 15 on release and completion, so the panel is raised only during
		// use.
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=16;
		if (!toolDone) {
				gesture.SetActive (false);
				particle.SetActive (true);
		}



		pressed=true;
	}

	public void OnParentRelease(){
		Singleton<SoundManager>.Instance.StopInGameLoop();
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
		if (!toolDone) {
			gesture.SetActive (true);
			particle.SetActive(false);
		}
		pressed=false;
	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag=="flower1" && pressed) {

				// Alpha and bar rise by 0.005 per overlapping physics step. From alpha 0, passing
				// 0.999 takes 200 steps.
				progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.005f;
				other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
				seed.alpha-=0.005f;
				if(other.gameObject.GetComponent<UITexture>().alpha>0.999f){
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone=true;
					// Turning off both colliders and the parent's drag and ToolController stops
					// further trigger steps and moves on the finished tool.
					transform.parent.gameObject.GetComponent<BoxCollider>().enabled=false;
					gameObject.GetComponent<BoxCollider>().enabled=false;
					transform.parent.gameObject.GetComponent<UIDragObject>().enabled=false;
					transform.parent.gameObject.GetComponent<ToolController>().enabled=false;
			    	Vector3 endPosition= new Vector3 (sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);

				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay outlasts the 0.7 s glide.
				Invoke("DeActivateSun4",1f);
			}
			
		}
	}
	void DeActivateSun4(){
		// A count of 1 sends Next up the hierarchy, and 2 or more swaps this sun for sun5 and
		// requests Cloud5. A count of 0 does nothing.
		if(Singleton<GameManager>.Instance.numberOfFlowers==1){
			SendMessageUpwards("EnableNextItem","Next");
		}
		else if(Singleton<GameManager>.Instance.numberOfFlowers>=2){
			sun5.SetActive(true);
			transform.parent.gameObject.SetActive(false);
			SendMessageUpwards("EnableNextItem","Cloud5");
		}
	}
}
