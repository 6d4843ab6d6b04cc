/// <summary>
/// What the rider is doing; the in-run display is told it with the glider's state.
/// </summary>
public enum PlayerState
{
}
