/// <summary>
/// Coin curves over jumps, ramps and springs.
/// </summary>
public class CoinCurveGenerator
{
	public enum JumpType
	{
		Jump,
		Ramp,
		Spring,
	}
}
