/*
 * Character preset: a physical-wave fighter using portrait 4 and 9 mana.
 */
namespace Classes {
public  class Kelly : Character
{
	public Kelly () : base("Kelly", 9, 12, 50, WaveType.PHYSICAL, 4, 0.4f, 0.9f) { }
}
}
