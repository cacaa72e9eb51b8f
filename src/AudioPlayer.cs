using UnityEngine;

/// <summary>
/// Plays the clip Sound/group/name on its own AudioSource.
/// </summary>
public class AudioPlayer : SingletonA<AudioPlayer>
{
    private AudioSource m_audioSource;

    private AudioPlayer()
    {
        m_audioSource = new GameObject("AudioPlayer").AddComponent<AudioSource>();
    }

    public void Play(string strGroup, string strName)
    {
        m_audioSource.PlayOneShot(Resources.Load("Sound/" + strGroup + "/" + strName, typeof(AudioClip)) as AudioClip);
    }
}
