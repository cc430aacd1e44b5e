/*
 * Names three wave categories as enum values: ENERGY, PHYSICAL, MUSIC.
 */
namespace Classes {
	public enum WaveType {
		ENERGY,
		PHYSICAL,
		MUSIC
	}
}
