using UnityEngine;

public class Mouse_xitkinh : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		solan=0;
	}
	
	// Update is called once per frame
	public static int solan;
	int check;
	bool vacham;
	bool xxx;

	/// <summary>
	/// solan is static and shared by every Mouse_xitkinh. Once 3 have finished, only the object
	/// named sao1 acts, and xxx keeps it to one run.
	/// </summary>
	void Update () 
	{
		if (solan==3&&base.name=="sao1"&&xxx==false) 
		{
			xxx=true;
			// The car swap waits 2 seconds after the tool is hidden.
			Invoke("waitingtime1",2f);
			Transform bg3 = GameObject.Find("mouse_main").transform.FindChild("mou_kinh");
			bg3.gameObject.SetActive(false);
			
		}
		
		
	}

	void waitingtime1()
	{
		Transform bg3 = GameObject.Find("bg3").transform.FindChild("car_char");
		bg3.gameObject.SetActive(false);

		Transform bg7 = GameObject.Find("bg3").transform.FindChild("car_new");
		bg7.gameObject.SetActive(true);

		Transform bg4 = GameObject.Find("bg3").transform.FindChild("next_1");
		bg4.gameObject.SetActive(true);
	}


	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag=="box_kinh")
		{
			if(!other.audio.isPlaying)
			{
				other.audio.Play();
			}

			Transform bg7 = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			bg7.gameObject.SetActive(false);

			if(vacham==false)
			{
				vacham=true;
				check++;

				// Only the fifth separate entry matches, so each object adds to solan once.
				if(check==5)
				{
					solan++;
					foreach(Transform child in this.transform)
					{
						child.gameObject.SetActive(true);
					}
				}
			}



		}
	


	
	}
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.tag=="box_kinh")
		{
			if(vacham==true)
			{
				vacham=false;
			}
		}
		
		
	
	}
}
