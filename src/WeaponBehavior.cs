/*
 * A component with no members; Scene.Load adds it to the player.
 */
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
}
