/// <summary>
/// A token that a mystery card can give.
/// </summary>
public class TokenRewards
{
	public Tokens token;
}
