/*
 * Character preset: a music-wave fighter with cheap, quick normal attacks.
 */
namespace Classes {
public  class Deadmau5 : Character
{
	public Deadmau5 () : base("Deadmau5", 4, 9, 50, WaveType.MUSIC, 1, 0.2f, 0.3f) { }
}
}
