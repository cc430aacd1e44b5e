/*
 * Character preset: an energy-wave fighter with 0.1 attack delay, 30 special.
 */
namespace Classes {
public  class Tesla : Character
{
	public Tesla () : base("Tesla", 6, 9, 30, WaveType.ENERGY, 0, 0.1f, 0.45f) { }
}
}
