/*
 * Character preset: a physical-wave fighter with mid-range cost and damage.
 */
namespace Classes {
public  class Mercalli : Character
{
	public Mercalli () : base("Mercalli", 7, 10, 40, WaveType.PHYSICAL, 2, 0.5f, 0.7f) { }
}
}
