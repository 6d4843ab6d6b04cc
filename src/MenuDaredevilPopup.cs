using UnityEngine;

/// <summary>
/// The Daredevil offer popup.
/// </summary>
public class MenuDaredevilPopup : IMenu
{
}
