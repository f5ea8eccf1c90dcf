/*
 * Runs a draggable rain tool for one planting step. The parent object carries the drag
 * (UIDragObject), ToolController, tweens and a BoxCollider, and OnParentPressed and
 * OnParentRelease run when the parent is held and let go. While the tool is held and this object's
 * trigger overlaps the hole tagged DiggedHole2, each physics step fades the hole out and the seed
 * texture in. When the hole is transparent, the tool locks itself and glides to its placement
 * spot. One second later it activates cloud3, hides itself and sends EnableNextItem upward with
 * Sun2.
 */
using UnityEngine;

public class ApplyCloud2 : MonoBehaviour {
	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public UITexture seed;
	public GameObject cloudPlacementPosition;
	public GameObject cloud3;
	public GameObject progressBar;
	
	/// <summary>
	/// Set on the first press, so the progress bar is shown and zeroed only once; later presses
	/// keep the progress already made.
	/// </summary>
	private bool progressCheck;

	// Use this for initialization
	void Start () {
		progressCheck = false;
		toolDone = false;				
	}
	
	public void OnParentPressed()
	{	
		Singleton<SoundManager>.Instance.PlayRainingSound();
		if(!progressCheck)
		{
			progressBar.transform.parent.gameObject.SetActive(true);
			progressBar.gameObject.GetComponent<UIProgressBar>().value = 0f;
			progressCheck = true;	
		}
		// Idle tweens on the parent are stopped, or they would keep writing position and scale
		// over the drag and the pressed scale set next.
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.9f,0.9f,0.9f);
		// After completion, pressing no longer brings back rain or the hint gesture.
		if(!toolDone)
		{
			gesture.SetActive(false);
			particle.emit = true;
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
			particle.emit = false;			
			
		}
		
		pressed = false;
	}
	
	void OnTriggerStay(Collider other)
	{
		// OnTriggerStay runs every physics step while the objects overlap; the pressed check means
		// resting on the hole without holding adds no progress.
		if(other.gameObject.tag == "DiggedHole2" && pressed)		
		{
			// The bar, the hole and the seed all move by 0.005 per step. A hole that starts at
			// alpha 1 therefore empties after about 200 steps, and the bar rises from 0 to about 1
			// over the same steps.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			seed.alpha += 0.005f;
			// A small threshold is used instead of exact zero, so rounding from repeated float
			// subtraction still ends the step.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.emit = false;
				gesture.SetActive(false);
				toolDone = true;
				// The hole's, parent's and own colliders are turned off and drag and control are
				// disabled, so the overlap stops and this completion block does not run again.
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				// z is set to 0 so the tool lands at the target's x and y in the UI plane.
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The one-second delay is longer than the 0.7 s tween, so the tool arrives before
				// it is hidden.
				Invoke("DeActivateCloud2",1f);
				
			}
			
		}
	}
	
	void DeActivateCloud2()
	{	
		// The next cloud is activated before the parent is deactivated, and deactivating the
		// parent also hides this object.
		cloud3.SetActive(true);
		transform.parent.gameObject.SetActive(false);
		SendMessageUpwards("EnableNextItem","Sun2");
	}
}
