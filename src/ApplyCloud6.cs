/*
 * Runs the rain tool for the bud tagged Flowerbud3. Holding the parent shrinks it to 0.9, raises
 * the grandparent UIPanel to depth 16 and starts rain particles. Each physics step the trigger
 * overlaps the bud while held adds 0.005 to the bud's alpha and to the progress bar. When the
 * alpha passes 0.999, the tool restores its scale and depth, disables its colliders, drag and
 * controller, and tweens to cloudPlacementPosition. One second later DeActivateCloud6 sends
 * EnableNextItem upward with Sun6.
 */
using UnityEngine;

public class ApplyCloud6 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public UITexture flower;
	public GameObject cloudPlacementPosition;
	public GameObject progressBar;
	/// <summary>
	/// Allows the first press only to show and zero the progress bar; later grabs continue from the
	/// current value.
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
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.9f,0.9f,0.9f);
		// Depth 16 draws the held tool above sibling panels; release and completion set it back to
		// 15.
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 16;
		// Once done, presses no longer toggle the hint or the particles.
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
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 15;
		if(!toolDone)
		{
			gesture.SetActive(true);
			particle.emit = false;			
		}
		
		pressed = false;
	}
	
	void OnTriggerStay(Collider other)
	{
		// Progress is made only when the tool is pressed, so a dropped tool lying on the bud does
		// nothing.
		if(other.gameObject.tag == "Flowerbud3" && pressed)		
		{
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			// A bud starting at alpha 0 needs about 200 steps of 0.005 to pass 0.999, matching the
			// bar's climb from 0 to 1.
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			// The threshold is just below 1 so that float rounding near 1 still triggers
			// completion.
			if(other.gameObject.GetComponent<UITexture>().alpha > 0.999f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.localScale = new Vector3(1f,1f,1f);
				// Depth is reset here as well, since completion happens while the tool is still
				// held.
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 15;
				particle.emit = false;
				gesture.SetActive(false);
				toolDone = true;
				// Disabling the colliders ends the overlap, so this block does not repeat.
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay lets the 0.7 s tween finish; the string must match
				// DeActivateCloud6.
				Invoke("DeActivateCloud6",1f);
				
			}
			
		}
	}
	
	void DeActivateCloud6()
	{				
		SendMessageUpwards("EnableNextItem","Sun6");
	}
}
