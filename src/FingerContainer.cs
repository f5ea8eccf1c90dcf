/*
 * Moves a finger toward the pointer and counts holes it touches. Each new hole reveals its child
 * sprite and emits digging particles. After more than 15 holes, shine particles play and the next
 * button appears; otherwise a random hint gesture returns after two seconds.
 */
using UnityEngine;

public class FingerContainer : MonoBehaviour {
	private float speed;
	public GameObject DiggingParticle;
	public GameObject[] gestures;
	public GameObject nextButton;
	private bool isparticle;
	private Camera cam;
	
	private void Awake()
	{
		
		cam = FindObjectOfType(typeof(Camera)) as Camera;
	}

	// Use this for initialization
	void Start () {
		speed=10;
		Singleton<GameManager>.Instance.digNumber=0;
		isparticle=false;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 screenPoint =cam .ScreenToWorldPoint(Input.mousePosition);
		// Moves at 10 world units per second toward the pointer instead of jumping to it.
		transform.position=Vector3.MoveTowards(transform.position,screenPoint,speed*Time.deltaTime);


	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "DiggedHole") {
						// Cancels a pending ActiveGestures so only the latest hole schedules a
						// hint.
						CancelInvoke ();
						DiggingParticle.transform.position = other.transform.position;
						Singleton<GameManager>.Instance.digNumber++;

			for(int i=0;i<gestures.Length;i++){
				gestures[i].SetActive(false);
			}
						// Disabling the hole's collider keeps it from counting twice.
						other.gameObject.GetComponent<BoxCollider>().enabled=false;
						other.transform.GetChild(0).gameObject.SetActive(true);
						other.transform.GetChild(0).gameObject.GetComponent<TweenScale> ().PlayForward();
										
						EmitDiggingParticle.Instance.EmitTheParticles ();
						// The 16th hole triggers this branch, and isparticle limits the effect to
						// once.
						if (Singleton<GameManager>.Instance.digNumber > 15) {
							if(!isparticle){
								EmitShineParticles.Instance.EmitTheParticles();
								nextButton.SetActive (true);
								isparticle=true;
							}
							
						} else {
								Invoke ("ActiveGestures", 2);
						}
				}
				if (other.gameObject.tag == "nextButton") {
						gameObject.SetActive (false);
				}
		}



	void ActiveGestures(){
		// The integer Range excludes its maximum, giving an index from 0 to Length minus 1.
		int indexNumber=Random.Range(0,gestures.Length);
		gestures [indexNumber].SetActive (true);
	}

}
