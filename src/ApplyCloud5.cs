/*
 * Runs the rain tool for the bud tagged Flowerbud2. While the parent is held, the grandparent
 * UIPanel is raised to depth 16, rain particles play, and each physics step of overlap adds 0.005
 * to both the bud's alpha and the progress bar. Releasing the tool drops the panel back to depth
 * 15 and brings back the gesture hint. When the bud is nearly opaque, the tool locks, glides to
 * cloudPlacementPosition, and after one second enables cloud6, hides itself and sends
 * EnableNextItem with Sun5.
 */
using UnityEngine;

public class ApplyCloud5 : MonoBehaviour {
	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public UITexture flower;
	public GameObject cloudPlacementPosition;
	public GameObject cloud6;
	public GameObject progressBar;
	/// <summary>
	/// Set by the first press so later presses don't reset the bar's accumulated value.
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
		// The raised depth draws the held tool above other panels until release or completion
		// restores 15.
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 16;
		// Stops idle tweens on the parent that would otherwise overwrite its position and the 0.9
		// scale applied below.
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
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 15;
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
		// Progress counts only while the tool is held over the matching bud.
		if(other.gameObject.tag == "Flowerbud2" && pressed)		
		{
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			// From alpha 0, about 200 steps of 0.005 pass the 0.999 threshold, and the bar reaches
			// about 1 at the same time.
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			// The threshold sits just under 1 so that rounding in the float sum cannot stall
			// completion.
			if(other.gameObject.GetComponent<UITexture>().alpha > 0.999f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				// Resets depth here because the tool is still held when it completes.
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 15;
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.emit = false;
				gesture.SetActive(false);
				toolDone = true;
				// Turning off the bud's, parent's and own colliders plus drag and control stops
				// further trigger calls and input.
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// Waits 1 s, past the 0.7 s tween, before handing over; the string must match
				// DeActivateCloud5.
				Invoke("DeActivateCloud5",1f);
				
			}
			
		}
	}
	
	void DeActivateCloud5()
	{
		// cloud6 is turned on before the parent is deactivated, and deactivating the parent also
		// hides this object.
		cloud6.SetActive(true);
		transform.parent.gameObject.SetActive(false);
		SendMessageUpwards("EnableNextItem","Sun5");
	}
}
