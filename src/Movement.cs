/*
 * Drives one player's avatar. Each frame it reads that player's axes and steps the sprite a fixed
 * amount per axis within the arena walls. It locks movement for 0.7 seconds after an attack and
 * removes the attack ray after 2 seconds. It also regenerates mana, applies pickups on collision
 * and plays the death sequence. Character data comes from GameManager through updateMeData, and
 * AttackAlt calls lockMove to start the timer.
 */
using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour
{
	public AudioClip DeathAudioClip;
	public AudioClip BonusClip;
	public AudioClip MalusClip;
	private AudioSource deathObj;
	/// <summary>
	/// Counts frames with input. A step happens only every Velocity frames, so a larger Velocity
	/// moves slower.
	/// </summary>
	int frameSkipped = 0;
	public int Velocity = 1;
	public int Speed = 1;
	public float speedManaRecover = 1;
	public bool locked = false;
	private Transform _transform;
	private SpriteRenderer _renderer;
	private Animator _animator;
	public Classes.Character _meData;
	private AudioSource _audioSource;
	public int indexOfMe;

	public GameObject tombObj;

	private Transform LeftBound;
	private Transform RightBound;
	private Transform BottomBound;
	private Transform UpperBound;
	private float upperBoundLevel;
	private float lowerBoundLevel;
	private float rightBoundLevel;
	private float leftBoundLevel;
	private BoxCollider2D _collider;
	/// <summary>
	/// Distance per step for each unit of Speed. With Speed 2, each step moves 0.14 units per axis.
	/// </summary>
	private float ratio = 0.07f;

	/// <summary>
	/// Time of the last lockMove. Both the unlock and the ray removal measure from it.
	/// </summary>
	private float time;

	public Classes.Character getMeData() {
		return _meData;
	}
	
	void Start()
	{
		_transform = GetComponent<Transform>();
		_collider = GetComponent<BoxCollider2D>();
		_renderer = GetComponent<SpriteRenderer>();
		_animator = GetComponent<Animator>();
		_audioSource = gameObject.AddComponent<AudioSource>();
        BonusClip = (AudioClip)Resources.Load("Bonus");
        deathObj = GameObject.Find("DeathPlayer").GetComponent<AudioSource>();
        DeathAudioClip = (AudioClip)Resources.Load("Death");
        MalusClip = (AudioClip)Resources.Load("Malus");
        Debug.Log(BonusClip != null);
        LeftBound = GameObject.Find("Left Bound").GetComponent<Transform>();
        RightBound = GameObject.Find("Right Bound").GetComponent<Transform>();
        BottomBound = GameObject.Find("Bottom Bound").GetComponent<Transform>();
		UpperBound = GameObject.Find("Upper Bound").GetComponent<Transform>();
		// Each playable edge is the wall's centre minus half its scale toward the arena. For
		// example, an upper wall at y 5 with scale 1 gives 4.5. These are computed once, so walls
		// moved later are not followed.
		upperBoundLevel = UpperBound.position.y - (UpperBound.localScale.y/2);
		lowerBoundLevel = BottomBound.position.y + (BottomBound.localScale.y/2);
		rightBoundLevel = RightBound.position.x - (RightBound.localScale.x/2);
		leftBoundLevel = LeftBound.position.x + (LeftBound.localScale.x/2);
	}

	void Update()
	{
		if (_meData.enabled) {
			// After an attack, the ray is removed at 2 s, measured from lockMove.
			if (Time.time - time >= 2f)
				GetComponent<AttackAlt>().destroyRay();
			if (!locked) {
				// Axes use AttackAlt's index, not this component's indexOfMe, so both components
				// must carry the same player number.
				float vertMovement = Input.GetAxis ("Ver_P" + GetComponent<AttackAlt>().indexOfMe);
				float horMovement = Input.GetAxis ("Hor_P" + GetComponent<AttackAlt>().indexOfMe);
				if (vertMovement != 0 || horMovement != 0) {	
					frameSkipped+=1;
					if (frameSkipped >= Velocity) {
						frameSkipped = 0;
						_animator.SetBool ("isRunning", true);
						// Only the sign is used, so stick magnitude does not change speed.
						// Mathf.Sign returns 1 for zero, which is why each axis is checked for
						// zero again below.
						float signOfX = Mathf.Sign (horMovement);
						float signOfY = Mathf.Sign (vertMovement);
						// With only vertical input, signOfX is 1, so the sprite turns to face
						// right.
						if (signOfX == 1)
							_renderer.flipX = false;
						else
							_renderer.flipX = true;
						float calculatedXDisplacement = _transform.position.x + ((ratio) * (signOfX * Speed));
						float calculatedYDisplacement = _transform.position.y + ((ratio) * (signOfY * Speed));
						// Each axis moves separately and only if the new edge stays inside its
						// walls, so the avatar can still slide along a wall.
						_transform.position = new Vector3 (horMovement != 0 && checkBoundsHor(calculatedXDisplacement) ? calculatedXDisplacement : _transform.position.x,
							vertMovement != 0 && checkBoundsVer(calculatedYDisplacement) ? calculatedYDisplacement : _transform.position.y,
							_transform.position.z);
					}
				} else {
					_animator.SetBool ("isRunning", false);
				}
			} else {
				// After an attack, movement unlocks at 0.7 s, measured from lockMove.
				if (Time.time - time >= 0.7f) {
					locked = false;
				}
			}
		}
		// Runs even while locked or disabled. Character caps mana at 100.
		_meData.increaseManaBy(Time.deltaTime * speedManaRecover);
	}

	bool checkBoundsHor(float x) {
		// Uses the collider size times the object's scale, so the sprite's edges, not its centre,
		// are kept inside the limits.
		float currentWidth = _collider.size.x * _transform.localScale.x;
		return x-(currentWidth/2) > leftBoundLevel && x+(currentWidth/2) < rightBoundLevel;
	}

	bool checkBoundsVer(float y) {
		float currentHeight = _collider.size.y * _transform.localScale.y;
		return y-(currentHeight/2) > lowerBoundLevel && y+(currentHeight/2) < upperBoundLevel;
	}

	public void lockMove() {
		time = Time.time;
		locked = true;
	}

	public void updateMeData() {
		_meData = GameManager.getPlayer (indexOfMe);
	}

	/// <summary>
	/// Each mana crystal is taken only by its matching wave type: green for physical, red for music
	/// and yellow for energy. A mismatched crystal stays in place, while life and death pickups
	/// affect every type.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.CompareTag ("LifePower")) {
			_meData.increaseLifeBy (Classes.PowerUpConstants.LIFE_POWER);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip);
		} else if (other.gameObject.CompareTag ("DeathPower")) {
			_meData.decreaseLifeBy (Classes.PowerUpConstants.DEATH_POWER);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (MalusClip);
		} else if (other.gameObject.CompareTag ("GreenMana") && _meData.type == Classes.WaveType.PHYSICAL) {
			_meData.increaseManaBy (Classes.PowerUpConstants.GREEN_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip);
		} else if (other.gameObject.CompareTag ("RedMana") && _meData.type == Classes.WaveType.MUSIC) {
			_meData.increaseManaBy (Classes.PowerUpConstants.RED_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip);
		} else if (other.gameObject.CompareTag ("YellowMana") && _meData.type == Classes.WaveType.ENERGY) {
			_meData.increaseManaBy (Classes.PowerUpConstants.YELLOW_MANA);
			Destroy (other.gameObject);
			_audioSource.PlayOneShot (BonusClip);
		}
	}

	/// <summary>
	/// Fades the sprite to 40% opacity and starts the death sequence.
	/// </summary>
	public void death() {
		_animator.SetTrigger ("death");
		_renderer.color = new Color(1.0f, 1.0f, 1.0f, 0.4f);
		StartCoroutine (tomb ());
	}

	IEnumerator tomb() {
        // The sound plays on the separate DeathPlayer source, so it continues after this object is
        // destroyed.
        deathObj.PlayOneShot(DeathAudioClip);
        Instantiate (Resources.Load("tumb"), _transform.position, Quaternion.identity);
		// Destroying this object ends the coroutine, so the one-second wait after it never
		// completes.
		Destroy (this.gameObject);
		yield return new WaitForSeconds(1);
	}
}
