/*
 * Drives the sun tool for the second flower, tagged flower2. While the tool is pressed, each
 * overlapping physics step fades that flower in, fades the seed out and fills a progress bar. The
 * parent also shrinks to 0.8 scale while held. On completion the tool is locked and glides to its
 * placement point. After one second, GameManager's flower count decides whether to finish the
 * round or hand over to sun6.
 */
using UnityEngine;

public class ApplySun5 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject sun6;
	public GameObject progressBar;
	private bool progressCheck;
	// Use this for initialization
	void Start () {
		progressCheck=false;
		toolDone=false;
	}
	
	public void OnParentPressed () {

		Singleton<SoundManager>.Instance.PlaySunRaysSound ();

		// The bar is reset just once, on the first press, so progress carries over between
		// presses.
		if(!progressCheck){
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value=0;
			progressCheck=true;
			
		}
		
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=16;
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled=false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled=false;
		// The 0.8 scale is undone on release and again on completion, so the tool never stays
		// shrunk.
		transform.parent.localScale=new Vector3(0.8f,0.8f,0.8f);
		if(!toolDone){
			gesture.SetActive(false);
			particle.SetActive(true);
		}
		
		pressed=true;
	}

	public void OnParentRelease(){

		Singleton<SoundManager>.Instance.StopInGameLoop ();
		transform.parent.localScale=new Vector3(1,1,1);
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
		if (!toolDone) {
				gesture.SetActive (true);
				particle.SetActive(false);
		}
		pressed=false;
	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag=="flower2"&& pressed) {

				// Each step adds 0.005. A flower starting at alpha 0 therefore needs 200
				// overlapping steps to exceed 0.999, with the bar rising in step.
				progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.005f;
				other.gameObject.GetComponent<UITexture>().alpha+=0.005f;
				seed.alpha-=0.005f;
				if(other.gameObject.GetComponent<UITexture>().alpha>0.999f){

				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth=15;
					transform.parent.localScale=new Vector3(1,1,1);
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone=true;
					// Disabling the colliders ends further trigger calls, and disabling drag and
					// ToolController keeps the placed sun still.
					transform.parent.gameObject.GetComponent<BoxCollider>().enabled=false;
					gameObject.GetComponent<BoxCollider>().enabled=false;
					transform.parent.gameObject.GetComponent<UIDragObject>().enabled=false;
					transform.parent.gameObject.GetComponent<ToolController>().enabled=false;
			    	Vector3 endPosition= new Vector3 (sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
					EmitShineParticles.Instance.EmitTheParticles();
				Invoke("DeActivateSun5",1f);
			}
			
		}
	}
	void DeActivateSun5(){
		// Only counts 2 and 3 act: 2 sends Next, and 3 shows sun6, hides this tool and asks for
		// Cloud6. Any other count leaves the scene unchanged.
		if(Singleton<GameManager>.Instance.numberOfFlowers==2){
			SendMessageUpwards("EnableNextItem","Next");
		}
		else if(Singleton<GameManager>.Instance.numberOfFlowers==3){
			sun6.SetActive(true);
			transform.parent.gameObject.SetActive(false);
			SendMessageUpwards("EnableNextItem","Cloud6");
		}
	}
}
