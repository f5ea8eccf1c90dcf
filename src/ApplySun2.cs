/*
 * Runs the second sun tool. Holding the parent shrinks it to 0.8 and shows a particle object. Each
 * physics step of overlap with the object tagged seed2 fades that object out and the seed texture
 * in, and raises the progress bar by the same amount. When the old texture clears, the tool locks
 * and tweens to sunPlacementPosition. After one second DeActivateSun2 hides the tool and uses
 * GameManager.numberOfBushes to choose whether sun3 or sun4 comes next.
 */
using UnityEngine;

public class ApplySun2 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject sun3;
	public GameObject sun4;
	public GameObject progressBar;
	
	
	/// <summary>
	/// Set by the first press so the bar is reset only once and partial progress survives a
	/// release.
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
		// Halts idle tweens on the parent so they don't overwrite the drag or the pressed scale.
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.8f,0.8f,0.8f);
		if(!toolDone)
		{
			gesture.SetActive(false);
			// After completion, presses no longer bring the particles or the hint back.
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
		// A held tool is required; overlap alone adds nothing.
		if(other.gameObject.tag == "seed2" && pressed)		
		{
			// At 0.005 per physics step, an opaque texture reaches zero after about 200 steps,
			// while the bar climbs from 0 to about 1.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			seed.alpha += 0.005f;
			// Threshold below 0.0001 so float rounding from repeated subtraction still completes
			// the step.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone = true;
				// Turning off the colliders, drag and controller ends the overlap, so this block
				// runs once.
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				// z is flattened to 0 at the target's x and y.
				Vector3 endPosition = new Vector3(sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The name string must match the method below.
				Invoke("DeActivateSun2",1f);
				
			}
			
		}
	}
	
	void DeActivateSun2()
	{
		transform.parent.gameObject.SetActive(false);
		// For example, with 3 bushes the next tools are sun3 and Cloud3, and with 2 bushes sun4
		// and Cloud4. Any other count, such as 1, only hides this tool.
		if( Singleton<GameManager>.Instance.numberOfBushes == 3)
		{
			sun3.SetActive(true);
			SendMessageUpwards("EnableNextItem","Cloud3");
		}
		else if(Singleton<GameManager>.Instance.numberOfBushes == 2)
		{
			sun4.SetActive(true);
			SendMessageUpwards("EnableNextItem","Cloud4");
		}
	}
}
