/*
 * Amounts applied on contact with pickups: life gained, life lost, and mana from each colored
 * crystal.
 */
using UnityEngine;
namespace Classes {
    public static class PowerUpConstants
    {
		public static int LIFE_POWER = 10;
		public static int DEATH_POWER = 6;
		public static int RED_MANA = 13;
		public static int GREEN_MANA = 13;
		public static int YELLOW_MANA = 13;
    }
}
