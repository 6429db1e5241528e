using UnityEngine;

public class GameController : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip audioPhone;

    // Rings the phone, once in each dialing round of Calling.
    public void setAudioPhone()
    {
        audioSource.clip = audioPhone;
        audioSource.Play();
    }
}
