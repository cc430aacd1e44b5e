/*
 * Holds one player's combat state: life, mana and attack stats. Its methods cap healing at the
 * starting life and mana at 100. When life reaches zero, death notifies the PlayerPanel, disables
 * the character and lowers GameManager.activePlayers, which FinalScreen watches to end the match.
 */
using UnityEngine;
namespace Classes {
public class Character {
		public float naMana;
		public string name;
		public float normalAtk;
		public float specialAtk;
		private float initialLife;
		public WaveType type;

		public int imageReferenceInArray;
		public float life = 100f;
		public float mana = 50f;
		public float attackDelay;
		public PlayerPanel panel;
		public float waitBetweenAttacks;
		public bool enabled = true;
	
		public Character (string name, float naMana, float normalAttack, float specialAttack, WaveType type, int imageRef, float attackDelay, float waitBetweenAttacks) {
			this.name = name;
			this.naMana = naMana;
			this.normalAtk = normalAttack;
			this.specialAtk = specialAttack;
			// life already holds its initializer's 100 here, so initialLife is 100.
			this.initialLife = life;
			this.type = type;
			this.imageReferenceInArray = imageRef;
			this.attackDelay = attackDelay;
			this.waitBetweenAttacks = waitBetweenAttacks;
		}

		public void decreaseLifeBy(float decrease) {
			life -= decrease;
			if (life <= 0) 
				death ();
		}

		public void increaseLifeBy(float increase) {
			// Caps healing: with life 95 and increase 10, 95 > 90, so life becomes 100.
			if (life <= (initialLife - increase))
				life += increase;
			else
				life = initialLife;
		}

		private void death() {
			panel.death ();
			enabled = false;
			GameManager.activePlayers--;
		}

		public void doNormalAttack() {
			mana -= naMana;
		}

		public void doSpecialAttack() {
			mana = 0;
		}

		public void increaseManaBy(float increase) {
			// Clamps at 100: mana 95 plus 13 gives 100, not 108.
			if (mana + increase < 100f) {
				mana += increase;
			} else
				mana = 100f;
		}
}
}
