/*
 * Shows a small offer popup that grows from zero to full size over 0.3 s and starts a rewarded
 * video from its buy button. When closed, it shrinks back to zero and then pops itself off the
 * menu stack.
 */
using System.Collections;
using UnityEngine;

public class MenuMysteryCardPopup : IMenu
{
	public tk2dUIItem BuyNow;
    public tk2dUIItem Close;

    public GameObject Holder;
    
    private bool isAnimating;
    private bool canClick;
    private bool isShowing;

	private Vector3 startScale = new Vector3(1f,1f,1f);

	private void Start()
	{
		BuyNow.OnClick += BuyButtonOnClick;
        Close.OnClick += BackButtonOnClick;
	}
	
	public override void Show ()
	{
		base.Show ();

        ResetForAnimation();
		StartCoroutine(AnimatedShow());
        isShowing = true;
	}
	
	private IEnumerator AnimatedShow()
	{
		isAnimating = true;
		
		ResetForAnimation();
		
		// Grows the holder from the zero scale set by ResetForAnimation to startScale.
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);
		scaleTween.method = UITweener.Method.EaseInOut;

		yield return new WaitForSeconds(0.3f);

		isAnimating = false;
	}
	
	private void ResetForAnimation()
	{
		Holder.transform.localScale = Vector3.zero;  
	}
	
	public IEnumerator AnimatedHide(System.Action finishAction)
	{
		isAnimating = true;

		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);
		scaleTween.method = UITweener.Method.EaseInOut;
        
		yield return new WaitForSeconds(0.3f);
		
		isAnimating = false;
        
		finishAction();
	}

	private void BuyButtonOnClick()
    {
		// Only requests the video with the mystery-card constant; the popup stays open.
		AVAdColonyManager.Instance.AttemptShowVideo(AVAppConstants.AdColonyMysteryCard);
    }

	private void GoToShop()
	{
		// Opens the shop on the coin page, tagged with this screen's name.
		NMenuManager.Manager.DisplayShopMenu(NMenuManager.coin, "MysteryCard");
	}

	private void BackButtonOnClick()
	{
		// Ignored while a grow or shrink is running, so a second tap during the shrink does
		// nothing.
		if(!isAnimating && IsPanelShowing())
		{
			StartCoroutine(AnimatedHide(() => 
			                            {
				isShowing = false;
				NMenuManager.Manager.PopMenu();
			}));
		}
	}
	
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}
}
