/*
 * Runs the options panel, which slides in from an offset on Show and slides back out before
 * popping itself on close; m_Animating blocks a second close while it moves. The panel also holds
 * the sound toggle, which mutes or unmutes effects, music and obstacle audio together, plus the
 * privacy and contact links and a Google Play button pair that signs in or out depending on the
 * current state. Sign-in results arrive later through an event subscribed in Awake, which swaps
 * the login and logout rows and sends achievement progress.
 */
using UnityEngine;
using System.Collections;

public class MenuOptions : IMenu
{
	public GameObject Title;
	public GameObject Sound;
	public GameObject GooglePlay;
    public GameObject GooglePlayLogoutObject;
    public GameObject Contact;
	public GameObject PrivacyPolicy;
	public GameObject VersionNumber;

	public GameObject Holder;

	public GameObject GameCenterLogin;
	public GameObject GameCenterLogout;

    public tk2dUIItem GooglePlayLoginButton;
    public tk2dUIItem GooglePlayLogoutButton;

	private Vector3 OrigHolderPos;
	private Vector3 OrigTitlePos;
	private Vector3 OrigSoundPos;
	private Vector3 OrigGooglePlayPos;
	private Vector3 OrigFacebookPos;
	private Vector3 OrigContactPos;
	private Vector3 OrigPrivacyPos;
	private Vector3 OrigVersionPos;

    private bool m_Animating = false;

    /// <summary>
    /// Added to the holder's home position to place it offscreen; both slide tweens move between
    /// that home and this offset.
    /// </summary>
    private Vector3 OffscreenStartPos = new Vector3(3, 0, 0);

    public tk2dUIItem CloseButton;
    public tk2dUIToggleButton SoundToggle;
    public tk2dUIItem PrivacyPolicyUI;
    public tk2dUIItem ContactUI;
    public tk2dTextMesh VersionNumberText;

    private void Awake()
	{
		OrigHolderPos = Holder.transform.localPosition;
		OrigTitlePos = Title.transform.localPosition;
		OrigSoundPos = Sound.transform.localPosition;
		OrigGooglePlayPos = GooglePlay.transform.localPosition;
		OrigPrivacyPos = PrivacyPolicy.transform.localPosition;
		OrigVersionPos = VersionNumber.transform.localPosition;
		OrigContactPos = Contact.transform.localPosition;
        // Music volume is applied once here from the saved setting; OnMusicSliderChanged changes
        // it afterwards.
        Camera.main.audio.volume = PlayerData.Music;

        CloseButton.OnClick += CloseButtonOnClick;
        SoundToggle.OnToggle += Sound_OnToggle;
        PrivacyPolicyUI.OnClick += PrivacyOnClick;
        ContactUI.OnClick += ContactOnClick;
        // Both buttons share one handler, which checks the live sign-in state instead of which
        // button was pressed.
        GooglePlayLoginButton.OnClick += GooglePlayOnClick;
        GooglePlayLogoutButton.OnClick += GooglePlayOnClick;
        // Sign-in results come back on this event and may arrive after the menu has closed; OnDestroy
        // removes the handler.
        AVGooglePlayInterface.gpResponse += GooglePlayLogin;
		
		// version number
		try
		{
			// If GetVersion throws, the label is left empty instead of failing Awake; Show repeats
			// the same refresh.
			VersionNumberText.text = "v: " + AVRatingsManager.Manager.GetVersion();
		}
		catch(System.Exception)
		{
			VersionNumberText.text = string.Empty;
		}
	}
	
	private void OnDestroy()
	{
		AVGooglePlayInterface.gpResponse -= GooglePlayLogin;
	}
	
	public override void Show ()
	{
		base.Show ();

		// The toggle is on when sound is playing, so it shows the inverse of MusicMuted.
		if(AudioManager.MusicMuted)
		{
			SoundToggle.IsOn = false;

		}
		else
		{
			SoundToggle.IsOn = true;
		}
		
		// Starts offscreen so AnimatedShow slides the holder back to its home position.
		Holder.transform.localPosition = OrigHolderPos + OffscreenStartPos;
        // Shows the logout row when already signed in, otherwise the login row.
        if (AVGooglePlayInterface.IsSignedIn())
        {
            GooglePlay.SetActive(false);
            GooglePlayLogoutObject.SetActive(true);
        }
        else
        {
            GooglePlay.SetActive(true);
            GooglePlayLogoutObject.SetActive(false);
        }
		StartCoroutine(AnimatedShow());
		
		// version number
		try
		{
			VersionNumberText.text = "v: " + AVRatingsManager.Manager.GetVersion();
		}
		catch(System.Exception)
		{
			VersionNumberText.text = string.Empty;
		}
	}

    public override void StartCameraTransition()
    {
        csGranRun.Instance.ApplyCameraTransform(CutsceneCameraTransform.AGR2_OPTIONS);
    }
	
	IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		AVUtility.TweenPositionEaseInOut(Holder, TWEEN_POSITION_TIME, OrigHolderPos);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        m_Animating = false;
	}
	
	IEnumerator AnimatedHide(System.Action finishAction)
	{
		m_Animating = true;

		AVUtility.TweenPositionEaseInOut(Holder, TWEEN_POSITION_TIME, OrigHolderPos + OffscreenStartPos);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
        // The callback runs before m_Animating is cleared, so the pop happens while closes are
        // still blocked.
        finishAction();
  
        m_Animating = false;
	}

    private void CloseButtonOnClick()
    {
        if(!m_Animating)
        {
			GameAudioController.PlayMenuBack();
            StartCoroutine(AnimatedHide(() => 
            {
                NMenuManager.Manager.PopMenu();
            }));
        }
    }

    public override void OnBackButtonPressed()
    {
        CloseButtonOnClick();
    }

    public void OnMusicSliderChanged(object val)
    {
        // The value arrives boxed, and the cast needs a boxed float; any other type throws an
        // InvalidCastException.
        Camera.main.audio.volume = (float)val;
    }

    private void Sound_OnToggle(tk2dUIToggleButton obj)
    {
        // One toggle drives all three audio channels; there are no separate effect and music
        // switches here.
        if(obj.IsOn)
        {
            AudioManager.Manager.MuteSFX(false);
            AudioManager.Manager.MuteMusic(false);
            csGranRun.Instance.MuteObstacles(false);
        }
        else
        {
            AudioManager.Manager.MuteSFX(true);
            AudioManager.Manager.MuteMusic(true);
            csGranRun.Instance.MuteObstacles(true);
        }
    }

    private void PrivacyOnClick()
    {
		Application.OpenURL("https://policies.example/privacy-policy/");
    }

    private void ContactOnClick()
    {
        // The leading blank lines put the device details at the end of the draft body.
        string emailBody = "\n" +
                            "\n" + 
                            "\n" + 
                            "\n" + 
							"\n\n\nname" + SystemInfo.deviceName + "\n" +
							"model:" + SystemInfo.deviceModel + "\n" +
                            "OS: " + SystemInfo.operatingSystem + "\n" +
                            "Memory: " + SystemInfo.systemMemorySize + "\n" +
                            "Type: " + SystemInfo.deviceType;

		// The subject combines the app title with the current version.
		AVRatingsManager.Manager.OpenEmail("support@mailbox.example", "Bike Blast " + AVRatingsManager.Manager.GetVersion(), emailBody);
    }

    private void GooglePlayOnClick()
    {
        if (AVGooglePlayInterface.IsSignedIn())
        {
            // Sign-out updates the rows at once, while sign-in only starts the request; the rows
            // change when GooglePlayLogin receives a true result.
            AVGooglePlayInterface.SignOut();
            GooglePlay.SetActive(true);
            GooglePlayLogoutObject.SetActive(false);
        }
        else
        {
            AVGooglePlayInterface.SignIn();
        }
    }

    private void GooglePlayLogin(bool response)
    {
        // A false result changes nothing and leaves the login row visible.
        if(response)
        {
            GooglePlay.SetActive(false);
            GooglePlayLogoutObject.SetActive(true);

            // SentToPlay makes the full progress upload happen only on the first successful
            // sign-in; later sign-ins call MakeSureCompleteOnServer instead.
            if (!Achievements.SentToPlay)
            {
                Achievements.SentToPlay = true;
                Achievements.AddProgressForGooglePlayAndGameCenter();
            }
            else
            {
                Achievements.MakeSureCompleteOnServer();
            }
        }
    }
}
