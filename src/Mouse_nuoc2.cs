/*
 * Counts passes of this tool over objects tagged box_xe. Each pass makes the "giot nuoc" drops
 * more opaque and "bong" less opaque. After 40 counted passes, Update hides the tool, shows the
 * muiten1 arrow and swaps butt_main1 for butt_main2. Leaving box_xe plays the sound and rearms
 * counting for the next pass.
 */
using UnityEngine;

public class Mouse_nuoc2 : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	int solan;
	/// <summary>
	/// Both are set on enter and cleared on exit, so each pass counts only once.
	/// </summary>
	bool vacham,modan;
	int solan1=40;
	void Update () 
	{
		if(this.solan==40)
		{

			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_nuoc2");
			tool.gameObject.SetActive(false);
			
			Transform nextArrow = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			nextArrow.gameObject.SetActive(true);

			Transform butt1 = GameObject.Find("butt_main").transform.FindChild("butt_main1");
			butt1.gameObject.SetActive(false);
			
			Transform butt2 = GameObject.Find("butt_main").transform.FindChild("butt_main2");
			butt2.gameObject.SetActive(true);
		}
	}




	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag=="box_xe")
		{
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(false);

			if(vacham==false)
			{
				vacham=true;

				if(solan<40)
				{
					solan= solan+1;
				}

				GameObject waterDrops = GameObject.Find("giot nuoc");
				iTween.FadeTo(waterDrops,0,0);
				
				iTween.ScaleTo(waterDrops,new Vector3(1,1,1),0);
				// Float division: after 10 passes the alpha is 10/40 = 0.25.
				iTween.FadeTo(waterDrops,solan/40f,0);
			}

			if(modan==false)
			{
				solan1--;
				
				GameObject bong = GameObject.Find("bong");
				// solan1 starts at 40, so after 10 passes this alpha is 30/40 = 0.75.
				iTween.FadeTo(bong,solan1/40f,0);
				modan=true;
			}




		}
	}
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.tag=="box_xe")
		{

			if(!audio.isPlaying)
			{
				audio.Play();
			}
			if(modan==true)
			{
				modan=false;
			}
			if(vacham==true)
			{
				vacham=false;
			}
		}
	}
}
