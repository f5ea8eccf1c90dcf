/*
 * Runs the rain tool for the third hole. While the parent is held, rain particles play. Each
 * physics step that this trigger overlaps the hole tagged DiggedHole3 fades the hole out, fills
 * the progress bar and fades the seed in. When the hole's alpha falls below 0.0001, the tool turns
 * off its colliders, drag and controller and tweens to cloudPlacementPosition. After one second
 * DeActivateCloud3 sends EnableNextItem upward with Sun3.
 */
using UnityEngine;

public class ApplyCloud3 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public UITexture seed;
	public GameObject cloudPlacementPosition;
	public GameObject progressBar;
	/// <summary>
	/// Ensures the progress bar is reset only on the first press, so progress survives when the
	/// tool is released and grabbed again.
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
		// Stops the parent's idle position and scale tweens so the 0.9 pressed scale stays in
		// effect.
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.9f,0.9f,0.9f);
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
		// Progress is made only while the tool is held; touching the hole alone does nothing.
		if(other.gameObject.tag == "DiggedHole3" && pressed)		
		{
			// At 0.005 per physics step, a hole that starts fully opaque needs about 200 steps to
			// clear, which is the same count the bar needs to go from 0 to 1.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			seed.alpha += 0.005f;
			// The threshold absorbs float rounding from repeated subtraction.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.emit = false;
				gesture.SetActive(false);
				// toolDone keeps later press and release calls from toggling the gesture hint and
				// particles.
				toolDone = true;
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				// z is flattened to 0 at the target's x and y.
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay lets the 0.7 s tween finish first; the string must match
				// DeActivateCloud3.
				Invoke("DeActivateCloud3",1f);
				
			}
			
		}
	}
	
	void DeActivateCloud3()
	{
				
		SendMessageUpwards("EnableNextItem","Sun3");
	}
}
