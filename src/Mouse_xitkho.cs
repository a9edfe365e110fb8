/*
 * Counts down 40 entries into box_xe objects, playing the sound on each. At zero it hides the
 * mou_xitkho tool, shows the muiten3 arrow and enables the butt2_5 collider, whose click in
 * click_main1 brings out the mou_kinh tool.
 */
using UnityEngine;

public class Mouse_xitkho : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	bool modan;
	int solan=40;
	void Update () 
	{
	
	
	}
	
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag=="box_xe")
		{

			if(!audio.isPlaying)
			{
				audio.Play();
			}
			if(solan>0)
			{
				solan--;
				Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
				carArrow.gameObject.SetActive(false);
			}
			// This is checked after the decrement, so the 40th entry finishes the step at once,
			// and every later entry repeats it.
			if(solan<=0)
			{
				Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_xitkho");
				tool.gameObject.SetActive(false);
				
				Transform nextArrow = GameObject.Find("muiten_main").transform.FindChild("muiten3");
				nextArrow.gameObject.SetActive(true);

				Transform glassButton = GameObject.Find("butt2_5").transform;
				glassButton.collider2D.enabled=true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.tag=="box_xe")
		{
			if(modan==true)
			{
				modan=false;
			}
		}
	}
}
