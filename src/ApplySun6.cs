/*
 * Handles the sun tool for the third flower, tagged flower3. While held, it ramps that flower's
 * alpha and a progress bar up by 0.005 per overlapping physics step and fades the seed. Pressing
 * shrinks the tool, shows ray particles and raises its panel, and releasing reverses this.
 * Finishing locks the tool, places it and shows the next button a second later.
 */
using UnityEngine;

public class ApplySun6 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject nextButton;
	public GameObject progressBar;
	private bool progressCheck;


	// Use this for initialization
	void Start () {
		progressCheck=false;
		toolDone=false;
	}
	
	public void OnParentPressed () {
		Singleton<SoundManager>.Instance.PlaySunRaysSound ();

		// The first press alone zeroes and shows the bar, so partial progress survives a release.
		if(!progressCheck){
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value=0;
			progressCheck=true;
			
		}
		transform.parent.localScale=new Vector3(0.8f,0.8f,0.8f);
		// Depth 16 lifts the panel while held, and 15 restores it on release and on completion.
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=16;
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled=false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled=false;
		if(!toolDone){
			gesture.SetActive(false);
			particle.SetActive(true);
		}
		
		pressed=true;
	}

	public void OnParentRelease(){
		Singleton<SoundManager>.Instance.StopInGameLoop();
		transform.parent.localScale=new Vector3(1,1,1);
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
		if (!toolDone) {
			gesture.SetActive (true);
			particle.SetActive(false);
		}
		pressed=false;
	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag=="flower3" && pressed) {
				// 200 steps of 0.005 take alpha from 0 past the 0.999 threshold.
				other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
				progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.005f;

				seed.alpha-=0.005f;
				if(other.gameObject.GetComponent<UITexture>().alpha>0.999f){
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
					transform.parent.localScale=new Vector3(1,1,1);
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone=true;
						// With colliders, drag and ToolController off, the finished tool takes no
						// more input or trigger steps.
						transform.parent.gameObject.GetComponent<BoxCollider>().enabled=false;
						gameObject.GetComponent<BoxCollider>().enabled=false;
						transform.parent.gameObject.GetComponent<UIDragObject>().enabled=false;
						transform.parent.gameObject.GetComponent<ToolController>().enabled=false;
					Vector3 endPosition= new Vector3 (sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0);
					TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
					EmitShineParticles.Instance.EmitTheParticles();
				// The one-second wait lets the 0.7 s placement glide finish before the next button
				// appears.
				Invoke("DeActivateSun6",1f);
			}
			
		}
	}
	void DeActivateSun6(){
		nextButton.SetActive(true);

	}
}
