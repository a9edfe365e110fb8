/*
 * Handles clicks, choosing the action by the clicked object's own name. Each step button plays its
 * sound, shows the car arrow, hides its step arrow and activates one tool under mouse_main. Tool
 * scripts such as Mouse_xitkho later hide that tool and open the next step. The remaining names
 * switch scenes and decide which music and accessory objects survive the load.
 */
using UnityEngine;

public class click_main1 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	
	/// <summary>
	/// Static, so the true set by replay stays after the scene load; nothing here clears it.
	/// </summary>
	public static bool xxx;
	
	void OnMouseDown()
	{
		if(base.name=="butt2_0")
		{
			// A disabled collider gets no further OnMouseDown calls, so each step button works
			// only once.
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);

			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			stepArrow.gameObject.SetActive(false);

			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_nuoc1");
			tool.gameObject.SetActive(true);

		
		
		}
		if(base.name=="butt2_1")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);
			
			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten2");
			stepArrow.gameObject.SetActive(false);
			
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_chai");
			tool.gameObject.SetActive(true);
			
			
			
		}
		if(base.name=="butt2_2")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);

			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten3");
			stepArrow.gameObject.SetActive(false);

			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_xaphong");
			tool.gameObject.SetActive(true);
			
			
			
		}
		// Hides muiten1, the arrow Mouse_nuoc2 shows once its 40 passes finish.
		if(base.name=="click_nuoc2")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);
			
			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			stepArrow.gameObject.SetActive(false);
			
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_nuoc2");
			tool.gameObject.SetActive(true);
			
		}
		
		if(base.name=="butt2_3")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);
			
			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			stepArrow.gameObject.SetActive(false);
			
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_khan");
			tool.gameObject.SetActive(true);
			
		}
		
		if(base.name=="butt2_4")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);

			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten2");
			stepArrow.gameObject.SetActive(false);
			
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_xitkho");
			tool.gameObject.SetActive(true);
			
		}
		
		// This branch becomes reachable once Mouse_xitkho re-enables this collider after its count
		// reaches zero.
		if(base.name=="butt2_5")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(true);

			Transform stepArrow = GameObject.Find("muiten_main").transform.FindChild("muiten3");
			stepArrow.gameObject.SetActive(false);
			
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_kinh");
			tool.gameObject.SetActive(true);
			
			
		}
		
		// Keeps the nhac music object alive into main2; replay later destroys it.
		if(base.name=="next_1")
		{
			Application.LoadLevel("main2");
			GameObject music = GameObject.Find("nhac");
			DontDestroyOnLoad(music);
		}
		
		// Starting main1 removes the nhacnen music object.
		if(base.name=="play")
		{
			Application.LoadLevel("main1");
			GameObject backgroundMusic = GameObject.Find("nhacnen");
			Destroy(backgroundMusic);
			
		}
		// Keeps phukien and its children alive into main3; replay destroys it.
		if(base.name=="show")
		{
			GameObject accessories = GameObject.Find("phukien");
			DontDestroyOnLoad(accessories);
			
			Application.LoadLevel("main3");
			
		}
		
		if(base.name=="replay")
		{


			GameObject accessories = GameObject.Find("phukien");
			Destroy(accessories);          
			GameObject music = GameObject.Find("nhac");
			Destroy(music);
			GameObject backgroundMusic = GameObject.Find("nhacnen");
			// After the rename, later Find("nhacnen") calls, such as the one in the play branch,
			// no longer reach this kept object.
			backgroundMusic.name="nhacnennew";
			DontDestroyOnLoad(backgroundMusic);

			Application.LoadLevel("main");
			xxx=true;
			
		}


	}
	
	
}
