/*
 * Loops background music on this object's AudioSource, with its pitch following rage, and plays
 * one-shot clips from AudioList. Each one-shot is tagged by renaming its temporary object to a
 * SoundType name. Pausing then lowers the volume of every AudioSource except those named
 * InteraceSound, which includes the music.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip Music;
	public AudioClip[] AudioList;
	public enum SoundType
	{
		InteraceSound,
		GameSound
	}

	private AudioSource[] CreatedSounds;
	private bool isPause =false;

	private float GeneralVolume = 1.0f;
	private float ReduceVolumeAtPause = 0.2f;

	// Use this for initialization
	void Start () {
	if(Music)
		{
			audio.clip = Music;
			audio.Play();
			audio.loop = true;
		}
		else
		{
			Debug.Log("No hay musica de fondo asignada - SoundController");
		}
	}

	public void MusicPitch(int ragevalue)
	{
		float beginpitch = 1.0f;
		float endpitch = 1.18f;

		if(ragevalue == 0){ragevalue=1;}

		// Pitch rises linearly from 1.0 to 1.18 over rage 0 to 100. Rage 50 gives 1.09, and rage 0
		// is treated as 1, giving 1.0018.
		float newpitch = ((endpitch-beginpitch)*(ragevalue/100f))+beginpitch;
		
		audio.pitch = newpitch;
	}


	public void PlaySound(int SoundId, SoundType TypeOfSound)

	{
		// Only the upper bound is checked here.
		if(AudioList.Length > SoundId)
		{
			if(isPause==true)
			{
				AudioSource.PlayClipAtPoint(AudioList[SoundId],transform.position, ReduceVolumeAtPause*GeneralVolume);
			}
			else
			{
				AudioSource.PlayClipAtPoint(AudioList[SoundId],transform.position, GeneralVolume);
			}
			// Runs right after playback so the new temporary object is renamed while it still has
			// its default name.
			AssignSoundType(TypeOfSound);
		}
		else
		{
		Debug.Log("ID de sonido fuera de rango");
		}

	}
	
	public void SoundsAtPause()
	{
		isPause = true;
		GetCurrentSounds();
		foreach (AudioSource audioSource in CreatedSounds) 
		{
			// The name comparison is the only way interface sounds are told apart, so they keep
			// full volume.
			if(audioSource.gameObject.name!= SoundType.InteraceSound.ToString())
			{
				audioSource.volume = ReduceVolumeAtPause*GeneralVolume;
			}
		}
	}

	public void SoundsAtPlay()
	{
		isPause = false;
		GetCurrentSounds();
		foreach (AudioSource audioSource in CreatedSounds) 
		{
			if(audioSource.gameObject.name!= SoundType.InteraceSound.ToString())
			{
				audioSource.volume = GeneralVolume;
			}
		}
	}

	private void GetCurrentSounds()
	{
		CreatedSounds = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}

	private void AssignSoundType(SoundType TypeToAssign)
	{
		GetCurrentSounds();
		foreach (AudioSource audioSource in CreatedSounds) {
			// This is the default name Unity gives the temporary object that PlayClipAtPoint
			// creates.
			if(audioSource.gameObject.name == "One shot audio" )
			{
				
				audioSource.gameObject.name =	TypeToAssign.ToString();	
				
			}
		
		}
	}

}
