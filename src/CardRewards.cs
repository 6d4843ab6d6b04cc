/// <summary>
/// A prize that a mystery card can hold.
/// </summary>
public class CardRewards
{
	public enum RewardType
	{
		coins250k,
		coins10k,
		coins5k,
		coins2k,
		coins1k,
		coins500,
		coins400,
		coins300,
		coins200,
		gems5,
		gems2,
		gems1,
		headStart5,
		headStart3,
		headStart1,
		bonusBlast1,
		bonusBlast3,
		bonusBlast5,
		helmets10,
		helmets5,
		helmets3,
		helmets2,
		helmets1,
		characterToken,
	}

	public RewardType Reward;
}
