/*
 * A timed hit zone for an attack. Start reads the attacking character's data, arms the collider
 * after that character's attack delay, and disarms it 0.9 seconds after Start. Any other player it
 * touches loses life, and the attacker gains mana.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RayScript : MonoBehaviour {
	
	public GameObject attacker;
	private Classes.Character _attackerData;
	private BoxCollider2D _collider;
	private float time;
	// Use this for initialization
	void Start () {
		time = Time.time;
		// Spawned copies carry the prefab name plus "(Clone)", so this finds the attacker in the
		// scene.
		_attackerData = GameObject.Find( attacker.name + "(Clone)" ).GetComponent<AttackAlt>()._meData;
		_collider = GetComponent<BoxCollider2D>();
		// Off until the attack delay passes, so nothing is hit early.
		_collider.enabled = false;
		StartCoroutine( StartColliderDelayed( _attackerData.attackDelay ) );
		StartCoroutine( DisableColliderDelayed( 0.9f ) );
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter2D( Collision2D other )
	{
		if( other.gameObject.CompareTag( "Player" ) ){
			// Skips the attacker's own clone so the ray never hits its owner.
			if( other.gameObject.name != attacker.name + "(Clone)" )
			{
				_attackerData.mana += 10;
				// Damage is the attacker's normalAtk, applied to the GameManager slot stored on
				// the target's Movement.
				GameManager.getPlayer( other.gameObject.GetComponent<Movement>().indexOfMe ).decreaseLifeBy( _attackerData.normalAtk );
				other.gameObject.GetComponent<Animator>().SetTrigger( "attacked" );
			}
		}
	}

	IEnumerator StartColliderDelayed( float time ) {
		yield return new WaitForSeconds( time );
		_collider.enabled = true;
	}
	
	IEnumerator DisableColliderDelayed( float time ) {
		yield return new WaitForSeconds( time );
		_collider.enabled = false;
	}
}
