/*
 * Runs a pick-one-of-three prize screen. Show resets the cards and freezes their deal animation,
 * and after a short wait in AnimatedShow, ShowCards deals the cards one by one before picks are
 * allowed. A pick asks the CardRewardsManager created in Start for a random reward, and the nested
 * MysteryCard applies it to the game and player totals, sets the card face and prize texts, and
 * saves. The canClick flag admits at most one pick per deal, and the back action only works once
 * the tap-to-continue prompt appears a second after the pick. Closing either pops back and runs
 * the shop check, or opens the character unlock menu when a token pick set the static unlock flag.
 */
using System.Collections;
using UnityEngine;

public class MenuMysteryCard : IMenu
{
	/// <summary>
	/// Created in Start and used by all three card buttons; it supplies the random card reward and,
	/// for token rewards, the random token as well.
	/// </summary>
	private CardRewardsManager cardRewardsManager;
	
    public GameObject Starburst;
    public tk2dUIItem TapToContinue;
    public MysteryCard[] Cards;
    public tk2dUIItem CardButton0;
    public tk2dUIItem CardButton1;
    public tk2dUIItem CardButton2;
    public GameObject Holder;
    public GameObject ChooseACard;
    public GameObject YouWon;
    public tk2dTextMesh PrizeText;
    public tk2dTextMesh PrizeTextBack;
    
    /// <summary>
    /// Local position the picked card's parent is tweened to after a pick; the next Show puts the
    /// parent back through ResetForAnimation.
    /// </summary>
    private Vector3 CenterCardPosition = new Vector3(56.22629f, -1.649f, -0.2906048f);
    /// <summary>
    /// Captured from each card's parent in Start, because the pick tween moves the parent and not
    /// the card itself.
    /// </summary>
    private Vector3 initialCard0Position;
    private Vector3 initialCard1Position;
    private Vector3 initialCard2Position;

    /// <summary>
    /// True while AnimatedShow or AnimatedHide is waiting; BackButtonOnClick refuses to start a
    /// close during that time.
    /// </summary>
    private bool isAnimating;
    /// <summary>
    /// Gates the card buttons: false from Show until ShowCards has dealt all three cards, and false
    /// again after the first pick, so only one reward is granted per deal.
    /// </summary>
    private bool canClick;
    private bool isShowing;

    /// <summary>
    /// Static, so every instance shares it: GetTokenType sets it when a token completes a
    /// character, Show clears it, and the close path reads it to choose between the normal exit and
    /// the unlock menu.
    /// </summary>
    [HideInInspector]
    public static bool UnlockedCharacter = false;

    /// <summary>
    /// Only meaningful while UnlockedCharacter is true; it is handed to the unlock menu on close.
    /// </summary>
    public static Tokens.TokenType UnlockedCharacterType;

    /// <summary>
    /// Serializable so each of the three card slots can be filled in the Inspector with its card
    /// object, one sprite per reward kind, and the amount label on the card face.
    /// </summary>
    [System.Serializable]
    public class MysteryCard
    {
        public GameObject Card;
        public GameObject CoinsSprite1;
        public GameObject CoinsSprite2;
        public GameObject CoinsSprite3;
        public GameObject CoinsSprite4;
        public GameObject HelmetSprite;
        public GameObject BonusBlastSprite;
        public GameObject HelicopterSprite;
        public GameObject GemsSprite;
        public GameObject BubblesSprite;
        public GameObject EricaSprite;
        public GameObject CoreySprite;
        public GameObject BubblesBikeSprite;
        public GameObject EricaBikeSprite;
        public GameObject CoreyBikeSprite;
        public tk2dTextMesh amount;

        /// <summary>
        /// Grants the reward as well as displaying it. Every sprite is hidden first, then the
        /// matching case adds the amount to the GameData total, copies that total to PlayerData,
        /// and sets the card label and the large prize text. A reward type with no case leaves
        /// every sprite hidden and the texts as they were. PlayerData.SaveAll runs at the end on
        /// every path, including token rewards.
        /// </summary>
        public void SetSpriteAndTextForReward(CardRewardsManager manager, CardRewards cardReward, tk2dTextMesh reward, tk2dTextMesh rewardBack)
        {
            // All fourteen sprites are hidden because the card objects stay in the scene between
            // showings and would otherwise keep the previous prize visible.
            CoinsSprite1.SetActive(false);
            CoinsSprite2.SetActive(false);
            CoinsSprite3.SetActive(false);
            CoinsSprite4.SetActive(false);
            HelmetSprite.SetActive(false);
            BonusBlastSprite.SetActive(false);
            HelicopterSprite.SetActive(false);
            GemsSprite.SetActive(false);
            BubblesSprite.SetActive(false);
            EricaSprite.SetActive(false);
            CoreySprite.SetActive(false);
            BubblesBikeSprite.SetActive(false);
            EricaBikeSprite.SetActive(false);
            CoreyBikeSprite.SetActive(false);

            // Coin rewards choose among four coin sprites by size: 250k uses the fourth, 10k the
            // third, 5k the second, and 2k down to 200 all share the first.
            switch (cardReward.Reward)
            {
                case CardRewards.RewardType.coins250k:
                    CoinsSprite4.SetActive(true);
                    amount.text = "x250k ";
                    reward.text = "250,000" + " COINS!";
					// GameData holds the spendable total and PlayerData is set to the same value,
					// so both agree before the save; for example, 1,200 coins become 251,200 in
					// both.
					GameData.CoinsToSpend += 250000;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins10k:
                    CoinsSprite3.SetActive(true);
                    amount.text = "x10k ";
                    reward.text = "10,000" + " COINS!";
					GameData.CoinsToSpend += 10000;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins5k:
                    CoinsSprite2.SetActive(true);
                    amount.text = "x5k ";
                    reward.text = "5,000" + " COINS!";
					GameData.CoinsToSpend += 5000;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins2k:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x2k ";
                    reward.text = "2,000" + " COINS!";
					GameData.CoinsToSpend += 2000;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins1k:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x1k ";
                    reward.text = "1,000" + " COINS!";
					GameData.CoinsToSpend += 1000;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins500:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x500 ";
                    reward.text = "500" + " COINS!";
					GameData.CoinsToSpend += 500;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins400:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x400 ";
                    reward.text = "400" + " COINS!";
					GameData.CoinsToSpend += 400;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins300:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x300 ";
                    reward.text = "300" + " COINS!";
					GameData.CoinsToSpend += 300;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.coins200:
                    CoinsSprite1.SetActive(true);
                    amount.text = "x200 ";
                    reward.text = "200" + " COINS!";
					GameData.CoinsToSpend += 200;
					PlayerData.Coins = GameData.CoinsToSpend;
					break;
                case CardRewards.RewardType.gems5:
                    GemsSprite.SetActive(true);
                    amount.text = "x5 ";
                    reward.text = "5" + " GEMS!";
					// Gems follow the coin pattern, adding to GameData.GemsToSpend and mirroring
					// the result into PlayerData.Gems.
					GameData.GemsToSpend += 5;                    
					PlayerData.Gems = GameData.GemsToSpend;
					break;
                case CardRewards.RewardType.gems2:
                    GemsSprite.SetActive(true);
                    amount.text = "x2 ";
                    reward.text = "2" + " GEMS!";
					GameData.GemsToSpend += 2;                    
					PlayerData.Gems = GameData.GemsToSpend;
					break;
                case CardRewards.RewardType.gems1:
                    GemsSprite.SetActive(true);
                    amount.text = "x1 ";
                    reward.text = "1" + " GEM!";
					GameData.GemsToSpend += 1;                    
					PlayerData.Gems = GameData.GemsToSpend;
					break;
                case CardRewards.RewardType.headStart5:
                    // The headStart rewards show the helicopter sprite, are labelled super boosts,
                    // and add to GameData.SuperBoostQuantity.
                    HelicopterSprite.SetActive(true);
                    amount.text = "x5 ";
                    reward.text = "5" + " SUPER BOOSTS!";
					GameData.SuperBoostQuantity += 5;                    
					PlayerData.SuperBoost = GameData.SuperBoostQuantity;
					break;
                case CardRewards.RewardType.headStart3:
                    HelicopterSprite.SetActive(true);
                    amount.text = "x3 ";
                    reward.text = "3" + " SUPER BOOSTS!";
					GameData.SuperBoostQuantity += 3;                    
					PlayerData.SuperBoost = GameData.SuperBoostQuantity;
					break;
                case CardRewards.RewardType.headStart1:
                    HelicopterSprite.SetActive(true);
                    amount.text = "x1 ";
                    reward.text = "1" + " SUPER BOOST!";
					GameData.SuperBoostQuantity += 1;                    
					PlayerData.SuperBoost = GameData.SuperBoostQuantity;
					break;
                case CardRewards.RewardType.bonusBlast1:
                    // The bonusBlast rewards are stored in GameData.DeathRocketQuantity and
                    // mirrored to PlayerData.DeathRocket.
                    BonusBlastSprite.SetActive(true);
                    amount.text = "x1 ";
                    reward.text = "1" + " BONUS BLAST!";
					GameData.DeathRocketQuantity += 1;
					PlayerData.DeathRocket = GameData.DeathRocketQuantity;
					break;
                case CardRewards.RewardType.bonusBlast3:
                    BonusBlastSprite.SetActive(true);
                    amount.text = "x3 ";
                    reward.text = "3" + " BONUS BLASTS!";
					GameData.DeathRocketQuantity += 3;
					PlayerData.DeathRocket = GameData.DeathRocketQuantity;
					break;
                case CardRewards.RewardType.bonusBlast5:
                    BonusBlastSprite.SetActive(true);
                    amount.text = "x5 ";
                    reward.text = "5" + " BONUS BLASTS!";
					GameData.DeathRocketQuantity += 5;
					PlayerData.DeathRocket = GameData.DeathRocketQuantity;
					break;
                case CardRewards.RewardType.helmets10:
                    // The helmet rewards are labelled hoverboards and stored in
                    // GameData.HelmetQuantity.
                    HelmetSprite.SetActive(true);
                    amount.text = "x10 ";
                    reward.text = "10" + " HOVERBOARDS!";
					GameData.HelmetQuantity += 10;
					PlayerData.Helmet = GameData.HelmetQuantity;
					break;
                case CardRewards.RewardType.helmets5:
                    HelmetSprite.SetActive(true);
                    amount.text = "x5 ";
                    reward.text = "5" + " HOVERBOARDS!";
					GameData.HelmetQuantity += 5;
					PlayerData.Helmet = GameData.HelmetQuantity;
					break;
                case CardRewards.RewardType.helmets3:
                    HelmetSprite.SetActive(true);
                    amount.text = "x3 ";
                    reward.text = "3" + " HOVERBOARDS!";
					GameData.HelmetQuantity += 3;
					PlayerData.Helmet = GameData.HelmetQuantity;
					break;
                case CardRewards.RewardType.helmets2:
                    HelmetSprite.SetActive(true);
                    amount.text = "x2 ";
                    reward.text = "2" + " HOVERBOARDS!";
					GameData.HelmetQuantity += 2;
					PlayerData.Helmet = GameData.HelmetQuantity;
					break;
                case CardRewards.RewardType.helmets1:
                    HelmetSprite.SetActive(true);
                    amount.text = "x1 ";
                    reward.text = "1" + " HOVERBOARDS!";
					GameData.HelmetQuantity += 1;
					PlayerData.Helmet = GameData.HelmetQuantity;
					break;
                case CardRewards.RewardType.characterToken:
				// Token rewards have no fixed amount: GetTokenType draws a random token and sets
				// the sprite and both texts itself. It changes the token's count rather than any
				// GameData total.
				GetTokenType(manager, reward);
                    break;
            }
			// Copied after the switch so the back label also receives the text written by
			// GetTokenType.
			rewardBack.text = reward.text;
            // Shrinks the card label as its text grows, and the trailing space counts: "x5 " (3
            // characters) gets 0.07, "x10 " (4) gets 0.06, and "x10k " or "x500 " (5) and "x250k "
            // (6) get 0.04.
            if(amount.text.Length < 4)
            {
                amount.scale = new Vector3(0.07f,0.07f,0.07f);
            }
            else if(amount.text.Length < 5)
            {
                amount.scale = new Vector3(0.06f,0.06f,0.06f);
            }
            else
            {
                amount.scale = new Vector3(0.04f,0.04f,0.04f);
            }

			// One save covers every branch, so a new reward case only needs to update the totals
			// in memory.
			PlayerData.SaveAll();
        }

        /// <summary>
        /// Draws a random token from the manager, adds one to its count, and shows the matching
        /// character or bike sprite with an "x1 " label. If the token's CanReceive is false
        /// afterwards, it sets the static unlock flag and type, which later makes the close path
        /// open the unlock menu.
        /// </summary>
        public void GetTokenType(CardRewardsManager manager, tk2dTextMesh reward)
		{
			TokenRewards tokenReward = manager.GetRandomTokenReward();
			// The increment happens before the switch, so a token type with no case is still
			// counted, but the texts keep their earlier values.
			tokenReward.token.CurrentTokens ++;

			switch(tokenReward.token.Token)
			{
				case Tokens.TokenType.ERICA:
				amount.text = "x1 ";
				reward.text = "1" + " ERICA TOKEN!";
				EricaSprite.SetActive(true);
				break;
				case Tokens.TokenType.COREY:
				amount.text = "x1 ";
				reward.text = "1" + " COREY TOKEN!";
				CoreySprite.SetActive(true);
				break;
				case Tokens.TokenType.BUBBLES:
				amount.text = "x1 ";
				reward.text = "1" + " BUBBLES TOKEN!";
				BubblesSprite.SetActive(true);
				break;
				case Tokens.TokenType.ERICA_BIKE:
				amount.text = "x1 ";
				reward.text = "1" + " DIVA TOKEN!";
				EricaBikeSprite.SetActive(true);
				break;
				case Tokens.TokenType.COREY_BIKE:
				amount.text = "x1 ";
				reward.text = "1" + " GREYSKULL TOKEN!";
				CoreyBikeSprite.SetActive(true);
				break;
				case Tokens.TokenType.BUBBLES_BIKE:
				amount.text = "x1 ";
				reward.text = "1" + " CHIMPIZZA TOKEN!";
				BubblesBikeSprite.SetActive(true);
				break;
			}

			// CanReceive is read after the increment, so the token just added counts toward the
			// decision.
			if(!tokenReward.token.CanReceive)
			{
				UnlockedCharacter = true;
				UnlockedCharacterType = tokenReward.token.Token;
			}
        }
    }
	
	/// <summary>
	/// The three card buttons map in order to Cards[0], [1] and [2].
	/// </summary>
	private void Start()
	{
		// Each button is wired once here; canClick, not unsubscribing, is what stops further
		// picks.
		CardButton0.OnClick += CardButton0OnClick;
		CardButton1.OnClick += CardButton1OnClick;
		CardButton2.OnClick += CardButton2OnClick;
        
		TapToContinue.OnClick += TapToContinueOnClick;

        initialCard0Position = Cards[0].Card.transform.parent.localPosition;
		initialCard1Position = Cards[1].Card.transform.parent.localPosition;
		initialCard2Position = Cards[2].Card.transform.parent.localPosition;

		// Every reward draw for this menu instance goes through this one manager.
		cardRewardsManager = new CardRewardsManager();
	}
	
	public override void Show ()
	{
		base.Show ();
        // Stays hidden until DelayedExit turns it on after a pick, which also keeps
        // OnBackButtonPressed inactive until then.
        TapToContinue.gameObject.SetActive(false);
		// Cleared so an unlock from a previous round cannot redirect this round's close.
		UnlockedCharacter = false;

        // Restores scale and card positions in case the last round moved the picked card to the
        // center.
        ResetForAnimation();

        ChooseACard.SetActive(true);
        YouWon.SetActive(false);
        // The intro plays first and the spin is queued to follow it.
        Starburst.animation.Play("Start");
        Starburst.animation.PlayQueued("Spin");

        canClick = false;
        // Rewind, Play and a zero speed together pin each card on the first frame of its Show
        // animation, and the cards are then hidden until ShowCards deals them.
        Cards[0].Card.animation.Rewind("Show");
        Cards[1].Card.animation.Rewind("Show");
        Cards[2].Card.animation.Rewind("Show");

        Cards[0].Card.animation.Play("Show");
        Cards[1].Card.animation.Play("Show");
        Cards[2].Card.animation.Play("Show");     
       
        Cards[0].Card.animation["Show"].speed = 0.0f;
        Cards[1].Card.animation["Show"].speed = 0.0f;
        Cards[2].Card.animation["Show"].speed = 0.0f;

        Cards[0].Card.SetActive(false);
        Cards[1].Card.SetActive(false);
        Cards[2].Card.SetActive(false);

		// Cards are dealt only after AnimatedShow's short wait has finished, through this
		// callback.
		StartCoroutine(AnimatedShow(() => 
                                    {
             							StartCoroutine(ShowCards());
                                    }));
	}

    /// <summary>
    /// Deals the cards in array order 0.3 s apart, each with a whoosh, by activating it and
    /// returning its Show animation to normal speed. Picks open only after the third delay, about
    /// 0.9 s after the deal starts.
    /// </summary>
    IEnumerator ShowCards()
    {
        Cards[0].Card.SetActive(true);
        Cards[0].Card.animation.Play("Show");
        Cards[0].Card.animation["Show"].speed = 1.0f;

		GameAudioController.PlayCardWhoosh();
        yield return new WaitForSeconds(0.3f);

		GameAudioController.PlayCardWhoosh();
        Cards[1].Card.SetActive(true);
        Cards[1].Card.animation.Play("Show");
        Cards[1].Card.animation["Show"].speed = 1.0f;
        yield return new WaitForSeconds(0.3f);

		GameAudioController.PlayCardWhoosh();
        Cards[2].Card.SetActive(true);
        Cards[2].Card.animation.Play("Show");
        Cards[2].Card.animation["Show"].speed = 1.0f;
        yield return new WaitForSeconds(0.3f);

        canClick = true;

    }
	
	/// <summary>
	/// Takes about 0.3 s in all: a 0.05 s wait, then every card animation is stopped, then a 0.25 s
	/// wait. isAnimating stays true throughout so a close cannot start, and finishAction runs last.
	/// </summary>
	private IEnumerator AnimatedShow(System.Action finishAction)
	{
		isAnimating = true;

		ResetForAnimation();
		        
        yield return new WaitForSeconds(0.05f);

		Cards[0].Card.animation.Stop();
		Cards[1].Card.animation.Stop();
        Cards[2].Card.animation.Stop();

        yield return new WaitForSeconds(0.25f);
		isAnimating = false;
		
		finishAction();
	}
	
	/// <summary>
	/// Puts the holder back at unit scale and each card's parent back at the position captured in
	/// Start.
	/// </summary>
	private void ResetForAnimation()
	{
		Holder.transform.localScale = Vector3.one;  
        Cards[0].Card.transform.parent.localPosition = initialCard0Position;
		Cards[1].Card.transform.parent.localPosition = initialCard1Position;
		Cards[2].Card.transform.parent.localPosition = initialCard2Position;
	}
	
	/// <summary>
	/// Plays no tween: it holds isAnimating for 0.3 s and then runs the close callback.
	/// </summary>
	public IEnumerator AnimatedHide(System.Action finishAction)
	{
		isAnimating = true;
        
		yield return new WaitForSeconds(0.3f);
		
		isAnimating = false;
        
		finishAction();
	}

    /// <summary>
    /// Tapping the prompt takes the same guarded close path as the back button.
    /// </summary>
    private void TapToContinueOnClick()
    {
		BackButtonOnClick();
    }

    /// <summary>
    /// Shows the prompt one second after the pick, which is also when OnBackButtonPressed starts
    /// accepting the back button.
    /// </summary>
    private IEnumerator DelayedExit()
    {
        yield return new WaitForSeconds(1.0f);
        TapToContinue.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shared by all three buttons: swaps the choose header for the win header, plays the flip
    /// sound, and starts the countdown to the prompt.
    /// </summary>
    private void CardClicked()
    {
		ChooseACard.SetActive(false);
        YouWon.SetActive(true);

		GameAudioController.PlayCardFlipPop();
        StartCoroutine(DelayedExit());
    }

    /// <summary>
    /// The reward is granted and the prize text filled before the flip, so the face already shows
    /// the prize when Rotate starts. The other two cards play Hide, and canClick is cleared so
    /// repeated taps are ignored.
    /// </summary>
    private void CardButton0OnClick()
    {
        if(canClick)
        {            
            Cards[0].SetSpriteAndTextForReward(cardRewardsManager, cardRewardsManager.GetRandomCardReward(), PrizeText, PrizeTextBack);
            CardClicked();

            Cards[0].Card.animation.Play("Rotate");
            Cards[1].Card.animation.Play("Hide");
            Cards[2].Card.animation.Play("Hide");
            // Moves the picked card's parent, not the card, to the shared center position;
            // ResetForAnimation undoes this on the next Show.
            AVUtility.TweenPositionEaseInOut(Cards[0].Card.transform.parent.gameObject, TWEEN_POSITION_TIME, CenterCardPosition);
            canClick = false;
        }
    }

    /// <summary>
    /// The same pick steps for Cards[1], with Cards[0] and Cards[2] hidden.
    /// </summary>
    private void CardButton1OnClick()
    {
        if(canClick)
        {            
            Cards[1].SetSpriteAndTextForReward(cardRewardsManager, cardRewardsManager.GetRandomCardReward(), PrizeText, PrizeTextBack);
            CardClicked();

            Cards[1].Card.animation.Play("Rotate");
            Cards[0].Card.animation.Play("Hide");
            Cards[2].Card.animation.Play("Hide");
            canClick = false;
        }
    }

    /// <summary>
    /// The same pick steps for Cards[2], including the move to the center position.
    /// </summary>
    private void CardButton2OnClick()
    {
        if(canClick)
        {            
            Cards[2].SetSpriteAndTextForReward(cardRewardsManager, cardRewardsManager.GetRandomCardReward(), PrizeText, PrizeTextBack);
            CardClicked();

            Cards[2].Card.animation.Play("Rotate");
            Cards[0].Card.animation.Play("Hide");
            Cards[1].Card.animation.Play("Hide");
          AVUtility.TweenPositionEaseInOut(Cards[2].Card.transform.parent.gameObject, TWEEN_POSITION_TIME, CenterCardPosition);
            canClick = false;
        }
    }
	/// <summary>
	/// Ignored while a show or hide wait is running, or when IsPanelShowing reports false.
	/// Otherwise the panel closes after AnimatedHide's 0.3 s wait.
	/// </summary>
	private void BackButtonOnClick()
	{
		if(!isAnimating && IsPanelShowing())
		{
			StartCoroutine(AnimatedHide(() => 
			                            {
				isShowing = false;

				// A normal round pops this menu and runs the shop check. A round that unlocked a
				// character pops with false, opens the unlock menu for the stored type, and clears
				// the flag so the next close is normal.
				if(!UnlockedCharacter)
				{
					NMenuManager.Manager.PopMenu();
					NMenuManager.Manager.CheckShop();
				}
				else
				{
					NMenuManager.Manager.PopMenu(false);
					NMenuManager.Manager.DisplayMenuCardCharacterUnlock(UnlockedCharacterType);
					UnlockedCharacter = false;
				}
			}));
		}
	}

	/// <summary>
	/// The back button only works once the tap prompt is active, so it cannot skip the deal or
	/// leave before a card has been picked.
	/// </summary>
	public override void OnBackButtonPressed()
	{
        if (TapToContinue.gameObject.activeInHierarchy)
        {
	    	BackButtonOnClick();
        }
	}
}
