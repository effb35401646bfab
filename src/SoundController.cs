/*
 * Registers in the shared GameController on Awake and plays each of its three clips once through
 * audioSource, which must be set before any Play call.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip claimSound, gameCompleteSound, gameOverSound;

    private void Awake() => Singleton<GameController>.Instance.soundController = this;

    public void PlayClaimSound() => audioSource.PlayOneShot(claimSound);

    public void PlayGameComplete() => audioSource.PlayOneShot(gameCompleteSound);

    public void PlayGameOver() => audioSource.PlayOneShot(gameOverSound);
}
