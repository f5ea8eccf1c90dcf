/*
 * Runs the first sun tool, which turns a seed into its next stage. While the parent is held it
 * shrinks to 0.8 and a particle object is shown. Each physics step that the trigger overlaps the
 * object tagged seed1 fades that object out and the seed texture in, while the progress bar fills.
 * When the old texture is transparent, the tool locks and tweens to sunPlacementPosition. One
 * second later DeActivateSun1 picks the next sun and the next EnableNextItem message from
 * GameManager.numberOfBushes.
 */
using UnityEngine;

public class ApplySun1 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public  UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject sun2;
	public GameObject sun4;
	public GameObject progressBar;
	
	/// <summary>
	/// Set on the first press so the bar is zeroed once and keeps its value across later grabs.
	/// </summary>
	private bool progressCheck;
	
	// Use this for initialization
	void Start () {
		progressCheck = false;
		toolDone = false;			
	}
	
	public void OnParentPressed()
	{
		
		Singleton<SoundManager>.Instance.PlaySunRaysSound();
		
		if(!progressCheck)
		{
			
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
			progressCheck = true;	
		}
		// Stops idle tweens that would otherwise overwrite the drag and the 0.8 pressed scale.
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.8f,0.8f,0.8f);
		if(!toolDone)
		{
			gesture.SetActive(false);
			// Unlike the rain tools, this one shows and hides a particle GameObject instead of
			// toggling emission.
			particle.SetActive(true);
		}
		pressed = true;
	}
	
	public void OnParentRelease()
	{
		Singleton<SoundManager>.Instance.StopInGameLoop();
		transform.parent.localScale = new  Vector3(1f,1f,1f);
		if(!toolDone)
		{
			gesture.SetActive(true);
			particle.SetActive(false);			
			
		}
		
		pressed = false;
	}
	
	void OnTriggerStay(Collider other)
	{
		// Only a held tool makes progress while overlapping.
		if(other.gameObject.tag == "seed1" && pressed)		
		{
			// The bar, the fading texture and the seed each change by 0.005 per step, so an opaque
			// texture clears after about 200 steps.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			seed.alpha += 0.005f;
			// Threshold instead of zero so float rounding ends the step.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				transform.parent.localScale = new Vector3(1f,1f,1f);
				progressBar.transform.parent.gameObject.SetActive(false);
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone = true;
				// With its own and its parent's colliders, drag and controller off, the tool stops
				// receiving triggers and input.
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				Vector3 endPosition = new Vector3(sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay outlasts the 0.7 s tween; the string must match DeActivateSun1.
				Invoke("DeActivateSun1",1f);
				
			}
			
		}
	}
	
	void DeActivateSun1()
	{
		transform.parent.gameObject.SetActive(false);
		// For example, with 3 bushes the first branch enables sun2 and sends Cloud2, and with 1
		// bush sun4 and Cloud4. With 0 bushes neither branch runs, so the tool is hidden and
		// nothing is enabled.
		if( Singleton<GameManager>.Instance.numberOfBushes >= 2)
		{
			sun2.SetActive(true);
			SendMessageUpwards("EnableNextItem","Cloud2");
		}
		else if(Singleton<GameManager>.Instance.numberOfBushes == 1)
		{
			sun4.SetActive(true);
			SendMessageUpwards("EnableNextItem","Cloud4");
		}
	}
}
