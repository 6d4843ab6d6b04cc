using UnityEngine;

/// <summary>
/// The Santa offer popup.
/// </summary>
public class MenuSantaPopup : IMenu
{
}
