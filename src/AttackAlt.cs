/*
 * Fires a player's normal attack. When that player's fire button is pressed, movement is not
 * locked and mana covers the cost, it spends the mana, locks movement through Movement, plays the
 * attack animation and sound, and spawns a ray on the facing side. Movement later calls destroyRay
 * to remove that ray.
 */
using UnityEngine;

public class AttackAlt: MonoBehaviour
{
	private Transform _transform;
	public int indexOfMe;
	public Classes.Character _meData;

	private SpriteRenderer _renderer;
	private Animator _animator;
	private AudioSource _effect;

	public GameObject AttackRay;
	public GameObject clone;

	private float time;

	void Start()
	{
		_transform = GetComponent<Transform>();
		_animator = GetComponent<Animator>();
		_renderer = GetComponent<SpriteRenderer>();
		_effect = GetComponent<AudioSource>();
	}

	void Update () {
		int direction = !_renderer.flipX ? 1 : -1;
		if (Input.GetButtonDown("Fire_P" + indexOfMe)) {
			if (!_transform.gameObject.GetComponent<Movement>().locked && _meData.mana >= _meData.naMana) {
				_meData.doNormalAttack();
				_transform.gameObject.GetComponent<Movement>().lockMove();
				_animator.SetTrigger("attack");
				_effect.Play();
				// Sets the flip on AttackRay before cloning so the new ray faces the same way as
				// the player.
				AttackRay.GetComponent<SpriteRenderer> ().flipX = (direction == 1) ? false : true;
				// The ray appears 15.5 units to the facing side, e.g. facing left from x = 0 it
				// spawns at x = -15.5.
				clone = Instantiate (AttackRay, new Vector3 (_transform.position.x + direction * 15.5f, _transform.position.y, _transform.position.z), Quaternion.identity);
			}
		}
	}

	public void destroyRay() {
		Destroy (clone);
	}

	public void updateMeData() {
		// Refreshes _meData from GameManager's slot for indexOfMe.
		_meData = GameManager.getPlayer (indexOfMe);
	}
}
