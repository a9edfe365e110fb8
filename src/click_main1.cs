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
	/// Static, so it outlives the scene load that replay requests.
	/// </summary>
	public static bool xxx;
	
	/// <summary>
	/// Every button shares this handler and branches on its object name. Names not listed do
	/// nothing.
	/// </summary>
	void OnMouseDown()
	{
		if(base.name=="butt2_0")
		{
			// Turning off its own collider stops a second tap from repeating the step.
			// Mouse_xitkho turns butt2_5's collider back on.
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);

			Transform bg7a = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			bg7a.gameObject.SetActive(false);

			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_nuoc1");
			bg3.gameObject.SetActive(true);

		
		
		}
		if(base.name=="butt2_1")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);
			
			Transform bg7a = GameObject.Find("muiten_main").transform.FindChild("muiten2");
			bg7a.gameObject.SetActive(false);
			
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_chai");
			bg3.gameObject.SetActive(true);
			
			
			
		}
		if(base.name=="butt2_2")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);

			Transform bg8 = GameObject.Find("muiten_main").transform.FindChild("muiten3");
			bg8.gameObject.SetActive(false);

			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_xaphong");
			bg3.gameObject.SetActive(true);
			
			
			
		}
		if(base.name=="click_nuoc2")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);
			
			Transform bg7a = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			bg7a.gameObject.SetActive(false);
			
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_nuoc2");
			bg3.gameObject.SetActive(true);
			
		}
		
		if(base.name=="butt2_3")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);
			
			Transform bg7a = GameObject.Find("muiten_main").transform.FindChild("muiten1");
			bg7a.gameObject.SetActive(false);
			
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_khan");
			bg3.gameObject.SetActive(true);
			
		}
		
		if(base.name=="butt2_4")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);

			Transform bg9 = GameObject.Find("muiten_main").transform.FindChild("muiten2");
			bg9.gameObject.SetActive(false);
			
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_xitkho");
			bg3.gameObject.SetActive(true);
			
		}
		
		if(base.name=="butt2_5")
		{
			base.collider2D.enabled=false;
			audio.Play();
			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(true);

			Transform bg7a = GameObject.Find("muiten_main").transform.FindChild("muiten3");
			bg7a.gameObject.SetActive(false);
			
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_kinh");
			bg3.gameObject.SetActive(true);
			
			
		}
		
		if(base.name=="next_1")
		{
			// LoadLevel takes effect after this frame, so nhac is still found here and kept into
			// main2.
			Application.LoadLevel("main2");
			Transform Lua = GameObject.Find("nhac").transform;
			DontDestroyOnLoad(Lua.gameObject);
		}
		
		if(base.name=="play")
		{
			Application.LoadLevel("main1");
			Transform Lua = GameObject.Find("nhacnen").transform;
			// The title music is dropped when play starts main1.
			Destroy(Lua.gameObject);
			
		}
		if(base.name=="show")
		{
			Transform Lua = GameObject.Find("phukien").transform;
			// Kept across the load so it is still present in main3.
			DontDestroyOnLoad(Lua.gameObject);
			
			Application.LoadLevel("main3");
			
		}
		
		if(base.name=="replay")
		{


			// phukien and nhac were kept across loads by show and next_1, so they are destroyed
			// before going back to main.
			Transform ba = GameObject.Find("phukien").transform;
			Destroy(ba.gameObject);          
			Transform Lua = GameObject.Find("nhac").transform;
			Destroy(Lua.gameObject);
			Transform bb = GameObject.Find("nhacnen").transform;
			// Renamed before it is kept, so a later Find("nhacnen") does not pick this object.
			bb.name="nhacnennew";
			DontDestroyOnLoad(bb.gameObject);

			Application.LoadLevel("main");
			xxx=true;
			
		}


	}
	
	
}
