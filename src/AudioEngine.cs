/*
 * Lazily created singleton that plays sound effects and music through Unity AudioSources. Each
 * effect gets its own persistent GameObject and AudioSource, which is tracked in fxChannel. All
 * music shares the one music source on the engine's own GameObject. Clips load through Resources
 * on first use and are cached by path in sounds, a cache both paths share. An AudioUpdate
 * component calls update every frame, and update destroys effect sources that have stopped
 * playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioEngine
{
	private static AudioEngine instance;
	/// <summary>
	/// Clip cache keyed by Resources path; a path loaded once, for effects or music, is never
	/// loaded again.
	/// </summary>
	public Dictionary<string, AudioClip> sounds;
	public List<AudioClip> musicChannel; 
	public List<AudioClip> soundsChannel; 

	private GameObject go;

	public AudioSource music;
	public AudioSource fx;

	public List<AudioSource> fxChannel;

	/// <summary>
	/// Applied to each new effect source and pushed to existing ones by MuteSound; the music source
	/// never reads it.
	/// </summary>
	private bool muteSound = false;
	public AudioClip currentMusic;
		
    public AudioEngine()
    {

    }

	public static AudioEngine Instance
    {
        get 
		{
			if (instance == null)
			{
				instance = new AudioEngine();
				// Every play method relies on the collections and music source that initialize
				// creates, so it runs right after construction.
				instance.initialize();
			}
            return instance;
        }
    }

	/// <summary>
	/// Play the specified music or sound.
	/// </summary>
	/// <param name="path">Path.</param>
	public void Play(string path, bool loop = false, string channel = "fx")
	{
		// Any channel string other than fx goes to PlayMusic; only loop is forwarded, so effects
		// get default volume and no position.
		if (channel == "fx")
		{
			PlaySound(path, loop);
		}
		else
		{
			PlayMusic(path, loop);
		}
			    
	}

	public void PlaySound(string path, bool loop = false, float volume = 1, Transform transform = null)
	{
		// A new GameObject per call means two plays of one path overlap rather than restart; it
		// survives scene loads until update destroys it.
		GameObject goSound = new GameObject();
		goSound.name = path;
		Object.DontDestroyOnLoad(goSound);
		
		if (transform)
		{
			goSound.transform.position = transform.position;
		}
		
		AudioSource audiosound = goSound.AddComponent<AudioSource>();
		fxChannel.Add(audiosound);
		
		if (!sounds.ContainsKey(path))
		{
			// The as-cast yields null for an asset that is not an AudioClip, and that null stays
			// cached under this path.
			sounds.Add(path, Resources.Load(path) as AudioClip);
		}
		
		AudioClip sound = sounds[path];

		// With a transform the source fades linearly between 1 and 20 units and the volume
		// argument is ignored; without one, only volume is set.
		if (transform)
		{
			audiosound.rolloffMode = AudioRolloffMode.Linear;
			audiosound.maxDistance = 20;
			audiosound.minDistance = 1;
		}
		else
		{
			audiosound.volume = volume;
		}

		audiosound.clip = sound;
		audiosound.loop = loop;
		audiosound.mute = muteSound;

		audiosound.Play();
	}

	public void PlayMusic(string path, bool loop = true)
	{
		if (!sounds.ContainsKey(path))
		{
			sounds.Add(path, Resources.Load(path) as AudioClip);
			musicChannel.Add(sounds[path]);
		}
		
		AudioClip sound = sounds[path];

		// The early return stops repeated calls from restarting the same running track, but a
		// stopped or finished clip is played again.
		if (music.clip == sound && music.isPlaying)
			return  ;

		music.clip = sound;
		music.loop = loop;
		music.Play();
	}

	public bool MuteSound
	{
		get
		{
			return muteSound;
		}
		set
		{
			muteSound = value;

			for (int i=fxChannel.Count-1; i>=0; i--)
			{
				fxChannel[i].mute = value;
			}
		}
	}

	/// <summary>
	/// True while any tracked effect source holds this path's clip, including one stopped but not
	/// yet removed by update; an uncached path returns false without loading.
	/// </summary>
	public bool GetSound(string path)
	{
		if (!sounds.ContainsKey(path))
			return (false);
		else
		{
			AudioClip sound = sounds[path];
			
			for (int i=fxChannel.Count-1; i>=0; i--)
			{
				if (fxChannel[i].clip == sound)
				{
					return true;
				}
			}
		}

		return (false);
	}

	private void initialize()
	{
    	sounds = new Dictionary<string, AudioClip>();
		soundsChannel = new List<AudioClip>();
		musicChannel = new List<AudioClip>();
		
    	go= new GameObject("Audioengine");
        music = go.AddComponent<AudioSource>();
    	
    	if (fx != null)
    		Object.DontDestroyOnLoad(fx);
    	Object.DontDestroyOnLoad(music);
    	Object.DontDestroyOnLoad(go);
    	
		music.playOnAwake = false;
        
		fxChannel = new List<AudioSource>();

		// instance is assigned before initialize runs, so AudioUpdate's later Instance calls reuse
		// this engine rather than building another.
		go.AddComponent<AudioUpdate>();
	}

	public void StopSound(string path)
	{
		if (!sounds.ContainsKey(path))
			return ;
		
		AudioClip sound = sounds[path];
		
		for (int i=fxChannel.Count-1; i>=0; i--)
		{
			if (fxChannel[i].clip == sound)
			{
				fxChannel[i].Stop();
			}
		}
	}

	public void update()
	{
		// Walking backwards lets entries be removed without skipping any: with three sources where
		// index 1 stopped, removal shifts only index 2, which was already visited.
		for (int i=fxChannel.Count-1; i>=0; i--)
		{
			if (!fxChannel[i].isPlaying)
			{
				AudioSource as_tmp = fxChannel[i];
				fxChannel.Remove(as_tmp);
				Object.Destroy(as_tmp.gameObject);
				Object.Destroy(as_tmp);
			}
		}
	}
}
