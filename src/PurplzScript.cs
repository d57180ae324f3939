/*
 * Drives a character riding a half-pipe with 2D physics. Leaving a PipeLimit trigger while moving
 * up calls jump, which puts the character in the air. Entering one while falling calls fall, which
 * checks the landing angle and either plays a landing sound or calls lose. FixedUpdate applies
 * speed caps, gravity and held-mouse spinning depending on onPipe, while Update sets isTurning or
 * IsSwiping from mouse events. The lose, turn and fall delegates notify other code, and isLosing
 * or isTimeLosing stops the physics logic.
 */
using UnityEngine;

public class PurplzScript : MonoBehaviour
{

	public delegate void LoseDelegate ();

	public delegate void FallDelegate ();

	public delegate void TurnDelegate ();

	public LoseDelegate MyLoseDelegate { get; set; }

	public TurnDelegate MyTurnDelegate { get; set; }

	public FallDelegate MyFallDelegate { get; set; }

	public bool onPipe = true;
	public bool isTurning;
	public bool isLosing;
	public bool isTimeLosing;
	public bool isSwiping;

	public GameObject purplz;
	public ParticleSystem snowRight;
	public ParticleSystem snowLeft;
	public ParticleSystem rotationParticle;
	public TrailRenderer rightTrail;
	public TrailRenderer leftTrail;
	private GameObject justPurplz;
	private GameObject justSnow;
	private GameObject ears;

	float limitRotation = 40;

	void Start ()
	{
		justPurplz = transform.FindChild ("purplz/purplz").gameObject;
		ears = transform.FindChild ("purplz/purplz/ears").gameObject;
		justSnow = transform.FindChild ("purplz/snowBoard").gameObject;
		// The spin particles stay hidden until a held turn starts in FixedUpdate.
		rotationParticle.gameObject.SetActive (false);
	}

	void FixedUpdate ()
	{
		// After lose the body is kinematic, so no further control or capping is applied.
		if (isLosing || isTimeLosing) {
			return;
		}
		// Trail and ear direction depend on the side of the pipe (sign of x) and on whether the
		// character moves up or down. Left side going up matches right side going down. At x = 0
		// or velocity.y = 0 nothing changes.
		if (transform.localPosition.x < 0 && rigidbody2D.velocity.y > 0) {
			rightTrail.gameObject.SetActive (true);
			leftTrail.gameObject.SetActive (false);
			ears.transform.localScale = new Vector3 (.5f, .5f, .5f);
		} else if (transform.localPosition.x < 0 && rigidbody2D.velocity.y < 0) {
			rightTrail.gameObject.SetActive (false);
			leftTrail.gameObject.SetActive (true);
			ears.transform.localScale = new Vector3 (-.5f, .5f, .5f);
		} else if (transform.localPosition.x > 0 && rigidbody2D.velocity.y > 0) {
			rightTrail.gameObject.SetActive (false);
			leftTrail.gameObject.SetActive (true);
			ears.transform.localScale = new Vector3 (-.5f, .5f, .5f);
		} else if (transform.localPosition.x > 0 && rigidbody2D.velocity.y < 0) {
			rightTrail.gameObject.SetActive (true);
			leftTrail.gameObject.SetActive (false);
			ears.transform.localScale = new Vector3 (.5f, .5f, .5f);
		}

		if (onPipe) {
			if (rigidbody2D.velocity.y < 0) {
				// Vertical speed on the pipe is kept at 10 downward or faster: -4 becomes -10,
				// while -15 stays -15.
				rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, rigidbody2D.velocity.y < -10 ? rigidbody2D.velocity.y : -10);
			} 
		}
		if (!onPipe) {
			if (rigidbody2D.velocity.y > 0) {
				// In the air, gravity is stronger on the way up (3) than on the way down (1.5).
				rigidbody2D.gravityScale = 3;
			} else {
				rigidbody2D.gravityScale = 1.5f;
			}
			// Horizontal speed is dropped in the air, and falls are capped at 50, so -60 becomes
			// -50.
			rigidbody2D.velocity = new Vector2 (0, rigidbody2D.velocity.y > -50 ? rigidbody2D.velocity.y : -50);
			// isTurning is set by a press in the air. Holding the button then spins the sprite 10
			// degrees per physics step, negative z on the left side and positive z on the right.
			if (Input.GetMouseButton (0) && isTurning) {
				if (!rotationParticle.gameObject.activeSelf) {
					rotationParticle.gameObject.SetActive (true);
					rotationParticle.Play ();
				}
				if (transform.localPosition.x < 0) {
					purplz.transform.Rotate (new Vector3 (0, 0, -10));
				} else {
					purplz.transform.Rotate (new Vector3 (0, 0, 10));
				}
				// After fall resets z to 0, 10-degree steps bring z near 180 after 18 steps, so
				// one turn is counted per full revolution.
				if ((purplz.transform.eulerAngles.z > 179 && purplz.transform.eulerAngles.z < 181)
				    || (purplz.transform.eulerAngles.z < -179 && purplz.transform.eulerAngles.z > -181)) {
					addTurn ();
				}
			} else {
				rotationParticle.gameObject.SetActive (false);
			}
		} 
		else {
			// This branch is the on-pipe case. While swiping with the button held, speed grows 4%
			// per step until its magnitude reaches 35, e.g. 30 becomes 31.2.
			rigidbody2D.gravityScale = 3;
			if (onPipe && Input.GetMouseButton (0) && isSwiping) {
				if (rigidbody2D.velocity.magnitude < 35) {
					rigidbody2D.velocity *= 1.04f;
				}
			}
		}


	}

	private void addTurn ()
	{
		if (MyTurnDelegate != null) {
			MyTurnDelegate ();
		}
	}

	/// <summary>
	/// A press in the air arms turning, and isTurning is cleared only by fall. On the pipe, press
	/// and release go through IsSwiping so the animator follows.
	/// </summary>
	void Update ()
	{
		if (isLosing) {
			return;
		}
		if (!onPipe) {
			if (Input.GetMouseButtonDown (0)) {
				isTurning = true;
			}
		} else {
			if (Input.GetMouseButtonDown (0)) {
				IsSwiping = true;
			}
			if (Input.GetMouseButtonUp (0)) {
				IsSwiping = false;
			}
		}
	}

	public void fall ()
	{
		AudioEngine.Instance.PlaySound (Sounds.HALFPIPE3, false, 1);
		if (MyFallDelegate != null) {
			MyFallDelegate ();
		}

		// Releases the rotation lock that jump set, so the body can rotate again on the pipe.
		rigidbody2D.fixedAngle = false;

		// During a timed loss every landing loses, whatever the angle.
		if (validFall () && !isTimeLosing) {
			
			// Within one degree of 0 counts as a perfect landing. Angles just under 360 are the
			// same pose, which is why both ranges are checked.
			if ((purplz.transform.localEulerAngles.z > -1 && purplz.transform.localEulerAngles.z < 1) || (purplz.transform.localEulerAngles.z > 359 && purplz.transform.localEulerAngles.z < 361)) {

				AudioEngine.Instance.PlaySound (Sounds.RECEPTION_PERFECT, false, 1);

			} else {
				AudioEngine.Instance.PlaySound (Sounds.RECEPTION, false, 1);
			}
			// The sprite's z is reset to 0, so the next spin and its turn counting start upright.
			purplz.transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
		} else {
			lose ();
		}
		// These flags are reset even after lose.
		onPipe = true;
		isTurning = false;
	}

	/// <summary>
	/// Splits the rider into separate falling bodies. The parent is made kinematic, and the
	/// character and board children become dynamic with colliders, taking over the parent's
	/// velocity. Trails, particles and applause stop, and the loss sounds play. The camera shake
	/// starts 0.2 s later through Invoke, which looks shake up by name.
	/// </summary>
	private void lose ()
	{
		Invoke ("shake", .2f);
		if (MyLoseDelegate != null) {
			MyLoseDelegate ();
		}
		isLosing = true;
		IsSwiping = false;
		justPurplz.GetComponent<Animator> ().SetBool ("isLosing", true);
		justPurplz.rigidbody2D.velocity = rigidbody2D.velocity;
		rigidbody2D.isKinematic = true;
		justPurplz.rigidbody2D.isKinematic = false;
		justSnow.rigidbody2D.isKinematic = false;
		justPurplz.GetComponent<Collider2D> ().enabled = true;
		justSnow.GetComponent<Collider2D> ().enabled = true;
		justSnow.transform.FindChild ("snowShadow").gameObject.SetActive (false);
		leftTrail.gameObject.SetActive (false);
		rightTrail.gameObject.SetActive (false);
		snowLeft.gameObject.SetActive (false);
		snowRight.gameObject.SetActive (false);
		rotationParticle.gameObject.SetActive (false);
		AudioEngine.Instance.StopSound (Sounds.HALFPIPE3);
		AudioEngine.Instance.PlaySound (Sounds.CHUTE, false, 1);
		AudioEngine.Instance.PlaySound (Sounds.MISS, false, 1);
		AudioEngine.Instance.StopSound (Sounds.APPLAUSE1);
		AudioEngine.Instance.StopSound (Sounds.APPLAUSE2);
		AudioEngine.Instance.StopSound (Sounds.APPLAUSE3);
	}

	void shake ()
	{
		Camera.main.GetComponent<CameraShake> ().enabled = true;
	}

	/// <summary>
	/// The accepted window depends on the side. With min -45 and max 35, the left side takes z in
	/// [-35, 45] or [325, 405], and the right side takes z in [-45, 35] or [315, 395]. Since the
	/// angle reads 0 to 360, that means 0–45 or 325–360 on the left, and 0–35 or 315–360 on the
	/// right. At x = 0 nothing is accepted.
	/// </summary>
	bool validFall ()
	{
		int minRotation = -45;
		int maxRotation = 35;
		if (transform.localPosition.x < 0 && (purplz.transform.localEulerAngles.z >= 0 - maxRotation && purplz.transform.localEulerAngles.z <= 0 - minRotation)) {
			return true;
		}
		if (transform.localPosition.x < 0 && (purplz.transform.localEulerAngles.z >= 360 - maxRotation && purplz.transform.localEulerAngles.z <= 360 - minRotation)) {
			return true;
		}
		if (transform.localPosition.x > 0 && (purplz.transform.localEulerAngles.z <= 0 + maxRotation && purplz.transform.localEulerAngles.z >= 0 + minRotation)) {
			return true;
		}
		if (transform.localPosition.x > 0 && (purplz.transform.localEulerAngles.z <= 360 + maxRotation && purplz.transform.localEulerAngles.z >= 360 + minRotation)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// During a timed loss a jump calls lose first and then still runs. The body is set to 270
	/// degrees on the left or 90 on the right and its angle is locked, so only the child sprite
	/// spins in the air.
	/// </summary>
	public void jump ()
	{
		if (isTimeLosing) {
			lose ();
		}
		AudioEngine.Instance.StopSound (Sounds.HALFPIPE3);
		if (transform.localPosition.x < 0) {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 270);
			snowLeft.Play ();
		} else {
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 90);
			snowRight.Play ();
		}
		rigidbody2D.fixedAngle = true;
		onPipe = false;
		IsSwiping = false;
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		// Only PipeLimit colliders matter. Entering one while moving down in the air counts as a
		// landing.
		if (coll.tag != "PipeLimit") {
			return;
		}
		if (rigidbody2D.velocity.y < 0 && !onPipe) {
			fall ();
		}
	}

	void OnTriggerExit2D (Collider2D coll)
	{
		if (coll.tag != "PipeLimit") {
			return;
		}
		// Leaving a PipeLimit while moving up is the take-off. This check does not test onPipe.
		if (rigidbody2D.velocity.y > 0) {
			jump ();
		}
	}

	/// <summary>
	/// Keeps the animator's isSwiping flag in step with the field. The justPurplz check skips the
	/// animator until Start has found it.
	/// </summary>
	public bool IsSwiping {
		get {
			return isSwiping;
		}
		set {
			isSwiping = value;
			if (justPurplz) {
				justPurplz.GetComponent<Animator> ().SetBool ("isSwiping", value);
			}
		}
	}
}
