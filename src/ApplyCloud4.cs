/*
 * Runs a rain tool that makes the bud tagged Flowerbud1 appear. While the parent is held, rain
 * particles play and the grandparent UIPanel is raised to depth 16 so the tool draws above
 * neighbouring panels. On release the panel returns to depth 15. Each physics step of overlap
 * while held adds 0.005 to both the bud's alpha and the progress bar. When the bud's alpha passes
 * 0.999, the tool locks, tweens to its placement spot, and after one second activates cloud5,
 * hides itself and sends EnableNextItem with Sun4.
 */
using UnityEngine;

public class ApplyCloud4 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public ParticleEmitter particle;
	public UITexture flower;
	public GameObject cloudPlacementPosition;
	public GameObject cloud5;
	public GameObject progressBar;
	/// <summary>
	/// Makes sure the bar is shown and zeroed only on the first press, so progress carries over
	/// between grabs.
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
		// In NGUI a higher panel depth draws on top; 16 lifts the held tool above the panel
		// content, and release puts it back at 15.
		transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 16;
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.9f,0.9f,0.9f);
		// Once the tool is done, pressing it no longer restarts rain or hides the gesture.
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
		// Runs every physics step while overlapping; the pressed flag means only a held tool
		// waters the bud.
		if(other.gameObject.tag == "Flowerbud1" && pressed)		
		{
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			// This step raises alpha instead of lowering it. A bud that starts at alpha 0 passes
			// 0.999 after about 200 steps, the same steps that carry the bar from 0 to 1.
			other.gameObject.GetComponent<UITexture>().alpha += 0.005f;
			// 0.999 is used instead of 1 so that float rounding just under 1 still completes the
			// step.
			if(other.gameObject.GetComponent<UITexture>().alpha > 0.999f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				// Depth is restored here too, because completion happens while the tool is still
				// held.
				transform.parent.parent.gameObject.GetComponent<UIPanel>().depth = 15;
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.emit = false;
				gesture.SetActive(false);
				toolDone = true;
				// With the colliders, drag and controller off, the overlap ends and completion
				// runs only once.
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				Vector3 endPosition = new Vector3(cloudPlacementPosition.transform.position.x,cloudPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay outlasts the 0.7 s tween; the string must match DeActivateCloud4.
				Invoke("DeActivateCloud4",1f);
				
			}
			
		}
	}
	
	void DeActivateCloud4()
	{
		// Activates the next cloud before the parent, and with it this object, is hidden.
		cloud5.SetActive(true);
		transform.parent.gameObject.SetActive(false);
		SendMessageUpwards("EnableNextItem","Sun4");
	}
}
