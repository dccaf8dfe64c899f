/*
 * ChangeMusic(0) plays theme and ChangeMusic(1) plays gameMusic.
 */
using UnityEngine;

public class BG_music : MonoBehaviour
{
	public AudioClip theme;
	public AudioClip gameMusic;
	
	public static BG_music _instance=null;
	
	private AudioSource music;
	
	public static int index_clip;
	
	void Awake()
	{
		_instance = this;
		music = GetComponent<AudioSource> ();
	}
	
	public void ChangeMusic(int Musicindex)
	{
		// The static index_clip skips a restart when the requested track is already playing. Since
		// it starts at 0, a first call with 0 does nothing.
		if(index_clip != Musicindex)
			if(Musicindex == 0)
			{
				music.clip = theme;
				music.Play();
				index_clip = Musicindex;
			}
			else if(Musicindex == 1)
			{
				music.clip = gameMusic;
				music.Play();
				index_clip = Musicindex;
			}
	}
}
