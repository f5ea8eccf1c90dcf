/*
 * Runs the third sun tool. Holding the parent shrinks it to 0.8 and shows a particle object. Each
 * physics step of overlap with the object tagged seed3 fades that object out, fades the seed
 * texture in and fills the progress bar. Once the old texture is transparent, the tool locks,
 * tweens to sunPlacementPosition, and after one second always activates sun4, hides itself and
 * sends EnableNextItem with Cloud4, whatever the bush count.
 */
using UnityEngine;

public class ApplySun3 : MonoBehaviour {

	public GameObject gesture;
	private bool pressed;
	private bool toolDone;
	public GameObject particle;
	public UITexture seed;
	public GameObject sunPlacementPosition;
	public GameObject sun4;
	public GameObject progressBar;
	
	
	/// <summary>
	/// Set on the first press so the progress bar is shown and zeroed once; later grabs keep the
	/// accumulated value.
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
		// Disables idle tweens so they don't overwrite position or the 0.8 scale.
		transform.parent.gameObject.GetComponent<TweenPosition>().enabled = false;
		transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		transform.parent.localScale = new Vector3(0.8f,0.8f,0.8f);
		// Once done, presses leave the hint and the particles alone.
		if(!toolDone)
		{
			gesture.SetActive(false);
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
		// Only a held tool over the seed3 object makes progress.
		if(other.gameObject.tag == "seed3" && pressed)		
		{
			// With steps of 0.005, an opaque texture needs about 200 steps to clear, and the bar
			// reaches about 1 over the same steps.
			progressBar.gameObject.GetComponent<UIProgressBar>().value += 0.005f;
			other.gameObject.GetComponent<UITexture>().alpha -= 0.005f;
			seed.alpha += 0.005f;
			// Threshold instead of zero so float rounding cannot stop completion.
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.0001f)
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				progressBar.transform.parent.gameObject.SetActive(false);
				transform.parent.localScale = new Vector3(1f,1f,1f);
				particle.SetActive(false);
				gesture.SetActive(false);
				toolDone = true;
				// Turning off the colliders, drag and controller stops further overlap and input,
				// so completion runs once.
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				Vector3 endPosition = new Vector3(sunPlacementPosition.transform.position.x,sunPlacementPosition.transform.position.y,0f);
				TweenPosition.Begin(transform.parent.gameObject,0.7f,endPosition,true);
				EmitShineParticles.Instance.EmitTheParticles();
				// The 1 s delay lets the 0.7 s tween finish; the string must match DeActivateSun3.
				Invoke("DeActivateSun3",1f);
				
			}
			
		}
	}
	
	void DeActivateSun3()
	{
		// sun4 is activated before the parent, and with it this object, is hidden.
		sun4.SetActive(true);
		transform.parent.gameObject.SetActive(false);
		SendMessageUpwards("EnableNextItem","Cloud4");
	}
}
