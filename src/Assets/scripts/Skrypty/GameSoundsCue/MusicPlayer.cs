using UnityEngine;

/// <summary>
/// Muzyka poziomu (obiekt sceny poziomu): gra muzyke poziomu, a gdy boss zaczyna walke - muzyke bosa (przez GameMusic)
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	public AudioClip MuzykaPoziomu;
	public AudioClip MuzykaBossa;

	public void PlayeBossMusic()
	{
		GameMusic.PlayMusic(MuzykaBossa);
	}

	void Start()
	{
		GameMusic.PlayMusic(MuzykaPoziomu);
	}
}
