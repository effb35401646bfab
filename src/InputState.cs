/// <summary>
/// Fire and grenade hold flags; Program prints both after each step.
/// </summary>
public class InputState
{
    public bool fireHold, grenadeHold;
}
