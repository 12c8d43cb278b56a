/*
 * Plays the clip for an ESound at this object's position or at a given point, reached through the
 * Instance that Awake sets.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    /// <summary>
    /// One clip per ESound, in its order.
    /// </summary>
    public AudioClip[] clips = new AudioClip[0];

    public void Awake()
    {
        Instance = this;
    }

    public void Play(ESound _sound)
    {
        Play(_sound, transform.position);
    }

    public void Play(ESound _sound, Vector3 _pos)
    {
        AudioSource.PlayClipAtPoint(clips[(int)_sound], _pos);
    }
}
