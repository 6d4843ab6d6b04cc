/// <summary>
/// Handler type of ButtonEventHandler.onTouchUpInside, which passes the button and EventArgs.Empty.
/// </summary>
public delegate void BtnEventHandle(object sender, System.EventArgs e);
