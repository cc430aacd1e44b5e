/*
 * Checks the character rules on life and mana, and that a scene change waits a frame before
 * loading, with Engine frames run by hand.
 */
using Classes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RulesTests {
	[Fact]
	public void HealingStopsAtTheStartLife() {
		Character kelly = new Kelly();
		kelly.life = 80;
		kelly.increaseLifeBy(10);
		Assert.Equal(90, kelly.life);
		// 95 + 10 would reach 105, so the result is clipped to 100.
		kelly.life = 95;
		kelly.increaseLifeBy(10);
		Assert.Equal(100, kelly.life);
	}

	[Fact]
	public void ManaIsCappedAt100() {
		Character tesla = new Tesla();
		// The asserts imply Tesla starts with 50 mana: 50 + 45 = 95, then 95 + 13 = 108, which is
		// capped to 100.
		tesla.increaseManaBy(45);
		Assert.Equal(95, tesla.mana);
		tesla.increaseManaBy(13);
		Assert.Equal(100, tesla.mana);
	}

	[Fact]
	public void TheNormalAttackCostsNaManaAndTheSpecialEmptiesMana() {
		Character goku = new Goku();
		goku.doNormalAttack();
		Assert.Equal(40, goku.mana);
		goku.doSpecialAttack();
		Assert.Equal(0, goku.mana);
	}

	[Fact]
	public void ChangeSceneLoadsTheRegisteredSceneAtTheEndOfTheFrame() {
		Engine.Reset();
		Engine.RegisterScene("Select Players", () => new GameObject("Slot"));
		ChangeScene change = new GameObject("Fade").AddComponent<ChangeScene>();
		Engine.Frame(0.02f);
		// After this call Fade still exists; only the next Frame replaces it with the objects of
		// the registered scene.
		change.changeScene();
		Assert.NotNull(GameObject.Find("Fade"));
		Engine.Frame(0.02f);
		Assert.Null(GameObject.Find("Fade"));
		Assert.NotNull(GameObject.Find("Slot"));
		Assert.Equal("Select Players", SceneManager.GetActiveScene().name);
	}
}
