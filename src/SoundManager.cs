using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
	public AudioClip buttonClickSound;
	public AudioClip levelCompleteSound;
	public AudioClip wrongTapSound;
	public AudioClip levelFailedSound;
	public AudioClip cameraSound;

	public void PlayButtonClickSound()
	{
		Play(buttonClickSound);
	}

	public void PlayLevelCompleteSound()
	{
		Play(levelCompleteSound);
	}

	public void PlayWrongTapSound()
	{
		Play(wrongTapSound);
	}

	public void PlayLevelFailedSound()
	{
		Play(levelFailedSound);
	}

	public void PlayCameraSound()
	{
		Play(cameraSound);
	}

	void Play(AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
