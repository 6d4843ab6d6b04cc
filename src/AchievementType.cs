/// <summary>
/// What an achievement counts; Score, the default, is the points of a run.
/// </summary>
public enum AchievementType
{
	Score,
	Resurrect,
	AirTime,
	SpendCoins,
	CollectExactCoins,
	HaveCoins,
	Crash,
	UseAllPowerups,
	UseAllConsumables,
	BuyConsumable,
	CompleteMission,
	UpgradePowerup,
	RankUp,
}
