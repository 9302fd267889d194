/*
 * Keeps one persistent sound manager across scene loads and routes sound requests to a fixed set
 * of AudioSources, playing them only while the "Audio" preference equals 1. Awake seeds that
 * preference to 1 when it is absent, so the reads in Start and in each play method always find a
 * key. Start applies the preference to the global listener volume, then keeps the first instance
 * and destroys later copies.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
	public static Audio instance;
	public AudioSource MenuGamePlay, Conversation, ButtonClick, VehicleSound, PublicScreaming, MenuPlayerExpressions;
	public AudioClip Menu, GamePlay, ButtonClip, PublicScreamingClip, CameraPosChangeClip, PlayerScreaming, PlayerSafe, GlassBrake;
	public AudioClip[] AllVehicleClips, ConvoClips, MenuPlayerClips;


	void Awake()
	{
		if(!PlayerPrefs.HasKey("Audio"))
		{
			PlayerPrefs.SetInt ("Audio",1);
		}	
	}

	// Use this for initialization
	void Start ()
	{
	
		if(PlayerPrefs.GetInt ("Audio")==0)
		{
			AudioListener.volume = 0;
		}	

		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			AudioListener.volume = 1;
		}	

		// A copy arriving with a reloaded scene has already applied the volume before it is
		// destroyed.
		if (instance == null) 
		{
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} 
		else 
		{
			Destroy (this.gameObject);
		}
		
	
	}

	public void Expression(int N)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			MenuPlayerExpressions.clip = MenuPlayerClips[N];
			MenuPlayerExpressions.Play ();
		}

	}
	
	public void PublicScreamingCall(AudioClip Aud)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			PublicScreaming.clip = Aud;
			PublicScreaming.Play ();
		}

	}

	public void BGMusic(AudioClip Aud)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			MenuGamePlay.clip = Aud;
			MenuGamePlay.Play ();
		}
		

	}

	public void OnButtonClick(AudioClip Audi)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			ButtonClick.clip = Audi;
			ButtonClick.Play ();
		}
		
		
	}
	public void Conservation(int N)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			Conversation.clip = ConvoClips[N];
			Conversation.Play ();
		}

	}
	
	public void VehicleSoundPlay(int N)
	{
		if(PlayerPrefs.GetInt ("Audio")==1)
		{
			VehicleSound.clip = AllVehicleClips[N];
			VehicleSound.Play ();
		}

	}

}
