/*
 * Tests for the mystery card screen, run through the test scene. They cover dealing three cards
 * over time, awarding a single pick, the reward's sprite, label and prize text, the label scale,
 * and where "tap to continue" leads: back to the shop, or to a character unlock screen. Screen
 * reaches the manager's private menu fields by reflection. SetTokens fixes which character tokens
 * can still be received, and ClearStock with Stock lets one award be checked both in memory and in
 * the saved prefs file. Each test restarts the scene through TestScene.StartMenu, which resets the
 * shared static host state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MysteryCardTests
{
	/// <summary>
	/// Reads a non-public instance field of the current NMenuManager.Manager by name. If the name
	/// is wrong, GetField returns null and the call throws before any assertion runs.
	/// </summary>
	private static T Screen<T>(string field)
	{
		return (T)typeof(NMenuManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NMenuManager.Manager);
	}

	// Every token at count, but the one given at its own count.
	private static void SetTokens(int count, Tokens.TokenType only = Tokens.TokenType.ERICA, int onlyCount = -1)
	{
		// only defaults to ERICA and onlyCount defaults to -1, so with one argument the condition
		// is false for every type and each type gets count. For example, SetTokens(T, BUBBLES, 2)
		// puts BUBBLES at 2 and every other type at T.
		foreach (Tokens.TokenType type in Enum.GetValues(typeof(Tokens.TokenType)))
			new Tokens { Token = type }.CurrentTokens = type == only && onlyCount >= 0 ? onlyCount : count;
	}

	private static int[] Stock()
	{
		// The first entry sums the five spendable kinds in GameData and the second sums their
		// PlayerData counterparts. Starting from zero, one award of N items makes both entries N,
		// whichever of the five kinds was won.
		return new[] { GameData.CoinsToSpend + GameData.GemsToSpend + GameData.SuperBoostQuantity + GameData.DeathRocketQuantity + GameData.HelmetQuantity,
			PlayerData.Coins + PlayerData.Gems + PlayerData.SuperBoost + PlayerData.DeathRocket + PlayerData.Helmet };
	}

	private static void ClearStock()
	{
		// Zeroes only the GameData side; Stock's PlayerData side starts empty because StartMenu
		// loads with no saved progress.
		GameData.CoinsToSpend = GameData.GemsToSpend = GameData.SuperBoostQuantity = GameData.DeathRocketQuantity = GameData.HelmetQuantity = 0;
	}

	[Fact]
	public void MysteryCardDealsThreeCardsAwardsOnePickAndReturnsToTheShop()
	{
		NMenuManager manager = TestScene.StartMenu();
		// With every token at the unlock count, no character token can be drawn, as the last test
		// checks. The pick must then be one of the five kinds that Stock sums.
		SetTokens(Tokens.TOKENS_TO_UNLOCK);
		ClearStock();
		IMenu shop = Screen<IMenu>("m_MenuShop");
		IMenu select = Screen<IMenu>("m_MenuCharacterSelect");
		manager.DisplayShopMenu(NMenuManager.neither, "Shop");
		// The popup is shown before the card screen, so it is what sits on the stack once the card
		// screen closes.
		manager.DisplayMenuMysteryCardPopup(false);
		// The select panel is forced active so that the hidden check below shows the card screen
		// turned it off.
		select.gameObject.SetActive(true);
		manager.DisplayMenuMysteryCard();
		MenuMysteryCard screen = TestScene.Find<MenuMysteryCard>();
		Assert.Same(screen, manager.MenuStack.Peek());
		Assert.False(shop.IsPanelShowing() || select.IsPanelShowing());
		Assert.True(screen.ChooseACard.activeSelf);
		// Cards appear one per 0.3 seconds. A click while dealing is still going on awards
		// nothing, so Stock()[0] stays 0 after each of the three clicks.
		for (int dealt = 1; dealt <= 3; dealt++)
		{
			Host.Run(0.3f);
			Assert.True(screen.Cards[dealt - 1].Card.activeSelf);
			// On the first two rounds the next card must still be hidden; on the third there is no
			// next card.
			Assert.True(dealt == 3 || !screen.Cards[dealt].Card.activeSelf);
			screen.CardButton0.Click();
			Assert.Equal(0, Stock()[0]);
		}
		Host.Run(0.3f);
		// Deleting the prefs file means the lines read back below can only have come from this
		// pick.
		File.Delete("playerprefs.txt");
		screen.CardButton1.Click();
		// Takes the leading number of the prize text and drops thousands separators, so "10,000
		// COINS!" gives 10000.
		int amount = int.Parse(screen.PrizeText.text.Split(' ')[0].Replace(",", ""));
		Assert.Equal(new[] { amount, amount }, Stock());
		// Saved lines have the form key, tab, value. Any one of the five keys matching the amount
		// is enough, since the kind is random.
		Assert.Contains(File.ReadAllLines("playerprefs.txt"), line => new[] { "Coins", "Gems", "SuperBoost", "DeathRocket", "Helmet" }.Any(key => line == key + "\t" + amount));
		Assert.Equal(screen.PrizeText.text, screen.PrizeTextBack.text);
		Assert.StartsWith("x", screen.Cards[1].amount.text);
		Assert.True(screen.YouWon.activeSelf && !screen.ChooseACard.activeSelf);
		// A second pick after a win must not add stock again.
		screen.CardButton2.Click();
		Assert.Equal(new[] { amount, amount }, Stock());
		// The continue button stays hidden at 0.95 seconds after the pick and appears by 1.0
		// seconds.
		Host.Run(0.95f);
		Assert.False(screen.TapToContinue.gameObject.activeSelf);
		Host.Run(0.05f);
		Assert.True(screen.TapToContinue.gameObject.activeSelf);
		screen.TapToContinue.Click();
		Host.Run(0.3f);
		Assert.IsType<MenuMysteryCardPopup>(manager.MenuStack.Peek());
		Assert.False(screen.IsPanelShowing());
		Assert.True(shop.IsPanelShowing());
	}

	/// <summary>
	/// Restarts the scene and clears stock, so every caller begins with a fresh first card and zero
	/// counts.
	/// </summary>
	private static MenuMysteryCard.MysteryCard Card()
	{
		TestScene.StartMenu();
		ClearStock();
		return Screen<MenuMysteryCard>("m_MenuMysteryCard").Cards[0];
	}

	private static void Award(MenuMysteryCard.MysteryCard card, CardRewards.RewardType type, tk2dTextMesh prize, tk2dTextMesh back)
	{
		// Calls the reward setter directly with a chosen type, which bypasses the random draw and
		// the dealing timers.
		card.SetSpriteAndTextForReward(new CardRewardsManager(), new CardRewards { Reward = type }, prize, back);
	}

	[Fact]
	public void AmountLabelShrinksAsItGrows()
	{
		MenuMysteryCard.MysteryCard card = Card();
		tk2dTextMesh prize = new GameObject("prize").AddComponent<tk2dTextMesh>();
		Award(card, CardRewards.RewardType.gems5, prize, prize);
		Assert.True(new Vector3(0.07f, 0.07f, 0.07f) == card.amount.scale);
		Award(card, CardRewards.RewardType.helmets10, prize, prize);
		Assert.True(new Vector3(0.06f, 0.06f, 0.06f) == card.amount.scale);
		Award(card, CardRewards.RewardType.coins500, prize, prize);
		Assert.True(new Vector3(0.04f, 0.04f, 0.04f) == card.amount.scale);
	}

	[Fact]
	public void EachFamilyOfRewardsShowsItsSpriteAndTextAndIsAddedAndSaved()
	{
		MenuMysteryCard.MysteryCard card = Card();
		// BUBBLES at 2 while all others sit at the unlock count makes BUBBLES the only token that
		// can be received, so the character token reward must land on it.
		SetTokens(Tokens.TOKENS_TO_UNLOCK, Tokens.TokenType.BUBBLES, 2);
		// Cleared first, so the final assertion shows that a token which does not complete a
		// character leaves the flag false.
		MenuMysteryCard.UnlockedCharacter = false;
		tk2dTextMesh prize = new GameObject("prize").AddComponent<tk2dTextMesh>();
		tk2dTextMesh back = new GameObject("back").AddComponent<tk2dTextMesh>();
		GameObject[] sprites = { card.CoinsSprite1, card.CoinsSprite2, card.CoinsSprite3, card.CoinsSprite4, card.HelmetSprite, card.BonusBlastSprite,
			card.HelicopterSprite, card.GemsSprite, card.BubblesSprite, card.EricaSprite, card.CoreySprite, card.BubblesBikeSprite, card.EricaBikeSprite, card.CoreyBikeSprite };
		// The arguments are the reward, the one sprite that must be active, the amount label, the
		// prize text, a getter for the game value, the prefs key, and the amount expected to be
		// added.
		Action<CardRewards.RewardType, GameObject, string, string, Func<int>, string, int> check = (type, sprite, amount, text, game, key, added) =>
		{
			int before = game();
			File.Delete("playerprefs.txt");
			Award(card, type, prize, back);
			// Exactly one of the fourteen sprites may be active after an award.
			Assert.Equal(new[] { sprite }, sprites.Where(s => s.activeSelf));
			Assert.Equal(amount, card.amount.text);
			Assert.Equal(text, prize.text);
			Assert.Equal(text, back.text);
			Assert.Equal(before + added, game());
			Assert.Equal(game(), PlayerPrefs.GetInt(key));
			Assert.Contains(key + "\t" + game(), File.ReadAllLines("playerprefs.txt"));
		};
		// The amount label shortens 10000 to "x10k " while the prize text writes the full number
		// with a comma.
		check(CardRewards.RewardType.coins10k, card.CoinsSprite3, "x10k ", "10,000 COINS!", () => GameData.CoinsToSpend, "Coins", 10000);
		check(CardRewards.RewardType.gems2, card.GemsSprite, "x2 ", "2 GEMS!", () => GameData.GemsToSpend, "Gems", 2);
		check(CardRewards.RewardType.headStart3, card.HelicopterSprite, "x3 ", "3 SUPER BOOSTS!", () => GameData.SuperBoostQuantity, "SuperBoost", 3);
		check(CardRewards.RewardType.bonusBlast5, card.BonusBlastSprite, "x5 ", "5 BONUS BLASTS!", () => GameData.DeathRocketQuantity, "DeathRocket", 5);
		check(CardRewards.RewardType.helmets2, card.HelmetSprite, "x2 ", "2 HOVERBOARDS!", () => GameData.HelmetQuantity, "Helmet", 2);
		check(CardRewards.RewardType.characterToken, card.BubblesSprite, "x1 ", "1 BUBBLES TOKEN!", () => new Tokens { Token = Tokens.TokenType.BUBBLES }.CurrentTokens, "TokensBUBBLES", 1);
		Assert.False(MenuMysteryCard.UnlockedCharacter);
	}

	[Fact]
	public void TokenCompletingACharacterOpensItsUnlockOnTapToContinue()
	{
		NMenuManager manager = TestScene.StartMenu();
		// COREY_BIKE is one token short while every other type is complete, so the character token
		// goes to COREY_BIKE and finishes it.
		SetTokens(Tokens.TOKENS_TO_UNLOCK, Tokens.TokenType.COREY_BIKE, Tokens.TOKENS_TO_UNLOCK - 1);
		manager.DisplayMenuMysteryCard();
		MenuMysteryCard screen = TestScene.Find<MenuMysteryCard>();
		// Waits long enough for all three cards to be dealt, 3 × 0.3 seconds, before the award is
		// set.
		Host.Run(1.2f);
		Award(screen.Cards[0], CardRewards.RewardType.characterToken, screen.PrizeText, screen.PrizeTextBack);
		// The prize text shows a display name that differs from the enum name, while the unlock
		// screen below shows the enum name.
		Assert.Equal("1 GREYSKULL TOKEN!", screen.PrizeText.text);
		screen.CardButton0.Click();
		Host.Run(1.0f);
		screen.TapToContinue.Click();
		Host.Run(0.3f);
		MenuCardCharacterUnlock unlock = Assert.IsType<MenuCardCharacterUnlock>(manager.MenuStack.Peek());
		Assert.True(unlock.IsPanelShowing());
		Assert.Equal("COREY_BIKE", unlock.CharacterText.text);
		// Going to the unlock screen removes the card screen from the stack rather than leaving it
		// underneath.
		Assert.DoesNotContain(screen, manager.MenuStack);
		Assert.False(MenuMysteryCard.UnlockedCharacter);
	}

	[Fact]
	public void CardRewardsNeverDrawACharacterTokenOnceNoTokenCanBeReceived()
	{
		// Resets the host without loading a scene; only the reward manager and the token counts
		// are used.
		Host.Reset();
		CardRewardsManager rewards = new CardRewardsManager();
		SetTokens(Tokens.TOKENS_TO_UNLOCK, Tokens.TokenType.ERICA, 0);
		// With ERICA at 0, a character token should turn up within 1000 draws, and every token
		// reward picks ERICA because it is the only type below the unlock count.
		Assert.Contains(Enumerable.Range(0, 1000).Select(i => rewards.GetRandomCardReward().Reward), type => type == CardRewards.RewardType.characterToken);
		Assert.All(Enumerable.Range(0, 100), i => Assert.Equal(Tokens.TokenType.ERICA, rewards.GetRandomTokenReward().token.Token));
		SetTokens(Tokens.TOKENS_TO_UNLOCK);
		Assert.DoesNotContain(Enumerable.Range(0, 1000).Select(i => rewards.GetRandomCardReward().Reward), type => type == CardRewards.RewardType.characterToken);
	}
}
