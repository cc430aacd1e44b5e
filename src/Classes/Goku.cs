/*
 * Character preset: an energy-wave fighter with high damage and cost.
 */
namespace Classes {
public  class Goku : Character
{
	public Goku () : base("Goku", 10, 15, 70, WaveType.ENERGY, 3, 0.6f, 0.9f) { }
}
}
