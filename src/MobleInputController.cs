/*
 * Owns the player's InputState, which other code finds and changes directly.
 */
using UnityEngine;

public class MobleInputController : MonoBehaviour
{
    public InputState input = new InputState();
}
