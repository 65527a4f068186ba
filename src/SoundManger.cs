/*
 * Persists a mute toggle in PlayerPrefs, storing 4 for sound on and 2 for muted. Start writes 4 on
 * first launch and then applies the stored value. The button handler flips AudioListener.pause,
 * the button sprite and the stored value together.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManger : MonoBehaviour
{
	public Sprite imagerplay;
	public Sprite imagerpause;
	private bool Muted;
	public Button soundbutton;
	public Image im;
	private string checksound = "Android";
	public static SoundManger intanssound;

	void Start () 
	{
		im = soundbutton.GetComponent<Image> ();

		if (PlayerPrefs.HasKey (checksound) == false) 
		{
			im.sprite = imagerplay;
			AudioListener.pause = false;
			Muted = false;
			PlayerPrefs.SetInt (checksound, 4);
			PlayerPrefs.Save ();
		} 
		if (PlayerPrefs.GetInt (checksound) == 4) 
		{
			im.sprite = imagerplay;
			AudioListener.pause = false;
			Muted = false;
		}
		// A stored value other than 4 or 2 leaves the listener and the sprite unchanged.
		if (PlayerPrefs.GetInt (checksound) == 2) 
		{
			im.sprite = imagerpause;
			AudioListener.pause = true;
			Muted = true;
		}
	}
	public void SoundManager()
	{
		if(Muted==false)
		{
			im.sprite = imagerpause;
			AudioListener.pause = true;
			PlayerPrefs.SetInt (checksound, 2);
			PlayerPrefs.Save ();
			Muted = true;
		}
		else
		{
			im.sprite = imagerplay;
			AudioListener.pause = false;
			PlayerPrefs.SetInt (checksound, 4);
			PlayerPrefs.Save ();
			Muted = false;
		}
	}
}
