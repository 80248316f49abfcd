/*
 * Plays and stops sounds through four audio sources that are assigned from outside, picking
 * one-shot clips by index into two arrays. Awake stores the instance in the static obj.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource bgMusic, source1, source3, bikeSound;
	public AudioClip[] source1Clips, source3Clips;

	void Awake()
	{
		obj = this;
	}

	public void StopBgM()
	{
		bgMusic.Stop();
	}

	public void PlaySource1Clip(int index, float volume)
	{
		source1.PlayOneShot(source1Clips[index], volume);
	}

	public void stopBikeSound()
	{
		bikeSound.Stop();
	}

	public void PlaySource3Clip(int index, float volume, string text)
	{
		source3.PlayOneShot(source3Clips[index], volume);
	}
}
