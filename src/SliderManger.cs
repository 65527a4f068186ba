/*
 * Keeps the dash meter: a normal banana adds one and a boss banana adds three. The Slider and text
 * show the count, and the text reads "Full" past 9. While the count is 9 or more, Update flags
 * MainGame every frame, and reloadSilder empties the meter when the dash starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderManger : MonoBehaviour 
{
	public Slider bananaslider;
	private int CountSlider;
	public Text textslider;
	public static SliderManger intanslider;
	// Use this for initialization
	void Start () 
	{
		if(intanslider == null)
		{
			intanslider = this;
		}
		bananaslider = GetComponent<Slider> ();
	}
	public void bananaslidercount()
	{
		CountSlider++;
		bananaslider.value = CountSlider;
		// A count of exactly 9 still shows "9", although Update already treats it as full.
		if(CountSlider <= 9)
		{
			textslider.text = string.Empty + CountSlider;
		}
		else 
		{
			textslider.text = "Full";
		}
	}
	public void bananasliderbooscount()
	{
		CountSlider += 3;
		bananaslider.value = CountSlider;
		if(CountSlider <= 9)
		{
			textslider.text = string.Empty + CountSlider;
		}
		else 
		{
			textslider.text = "Full";
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(CountSlider >= 9)
		{
			MainGame.Instan_mainGame.getBoolSlider ();
		}	
	}
	public void reloadSilder()
	{
		bananaslider.value = 0;
		CountSlider = 0;
		textslider.text = string.Empty + CountSlider;
	}
}
