/*
 * Offers in-app gem packs when the player cannot afford a resurrection. Show fills each pack's
 * price and description from the app's purchase table and scales the panel up. Update keeps the
 * shortfall text current and closes the menu by itself once the gem total reaches the resurrection
 * cost or GotEnoughGems is set.
 */
using UnityEngine;
using System.Collections;
public class MenuNotEnoughGems : IMenu
{
    private const float TIME_ALLOWED = 3f;
    [System.Serializable]
    public class InAppItem
    {
        public int inAppArrayPos;
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dTextMesh DescriptionText;

        /// <summary>
        /// Keeps the price text the labels already had when the table's price is empty, but always
        /// overwrites the description.
        /// </summary>
        public void SetPriceAndDescription()
        {
            string price = AVAppConstants.InAppPurchases[inAppArrayPos].Price;

            if (price != string.Empty)
            {
                PriceTextFront.text = AVAppConstants.InAppPurchases[inAppArrayPos].Price;
                PriceTextBack.text = PriceTextFront.text;
            }

            DescriptionText.text = AVAppConstants.InAppPurchases[inAppArrayPos].Display;
        }

    }

    private bool m_Animating = false;
    public GameObject ScaleParent;
    public tk2dUIItem ButtonClose;
    public tk2dUIItem ButtonBuy1;
    public tk2dUIItem ButtonBuy2;
    public tk2dUIItem ButtonBuy3;
    public tk2dTextMesh NeedMore;

    public InAppItem[] InAppItems;

    /// <summary>
    /// Public so other code can force the automatic close; Show clears it, and Update clears it
    /// again before closing.
    /// </summary>
    public bool GotEnoughGems = false;
    private void Start()
    {
        ButtonClose.OnClick += CloseOnClick;
        ButtonBuy1.OnClick += Buy1OnClick;
        ButtonBuy2.OnClick += Buy2OnClick;
        ButtonBuy3.OnClick += Buy3OnClick;
    }

    private void CloseOnClick()
    {
        OnBackButtonPressed();
    }

    private void Buy1OnClick()
    {
    }

    private void Buy2OnClick()
    {
    }

    private void Buy3OnClick()
    {
    }

    public override void Show()
    {
        base.Show();
        GotEnoughGems = false;
        for (int a = 0; a < InAppItems.Length; a++)
        {
            InAppItems[a].SetPriceAndDescription();
        }

        StartCoroutine(AnimatedShow());
    }

    void Update()
    { 
        if(NeedMore != null)
        { 
            // Recomputed every frame, so purchases show at once: a cost of 10 with 4 gems reads
            // "You Need 6 More Gems".
            NeedMore.text = "You Need " + (MenuResurrection.resurrectionCost - GameData.GemsToSpend) + " More Gems";
        }
        // The close runs from Update, so it happens on the first frame the condition holds, with
        // no input needed.
        if (GameData.GemsToSpend >= MenuResurrection.resurrectionCost || GotEnoughGems == true)
        {
            GotEnoughGems = false;
            BackButtonOnClick();
        }
    }

    IEnumerator AnimatedShow()
    {
        m_Animating = true;

        // The panel starts at a quarter size and grows to full size over 0.3 s.
        ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
        TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.3f, Vector3.one);
        scaleTween.method = UITweener.Method.EaseInOut;

        yield return new WaitForSeconds(0.3f);

        m_Animating = false;        
    }

    IEnumerator AnimatedHide(System.Action finishAction)
    {
        m_Animating = true;

        // With no yield before it, the callback runs inside StartCoroutine, so the hide is
        // immediate.
        finishAction();

        m_Animating = false;
        yield break;
    }

    private void BackButtonOnClick()
    {
        // Stops the show coroutine and any other running coroutine before hiding.
        this.StopAllCoroutines();

		GameAudioController.PlayMenuBack();
        StartCoroutine(AnimatedHide(() =>
        {
            NMenuManager.Manager.HideNotEnoughGemsMenu();
        }));
    }

    public override void OnBackButtonPressed()
    {
        BackButtonOnClick();
    }
}
