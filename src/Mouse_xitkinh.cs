using UnityEngine;

public class Mouse_xitkinh : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		solan=0;
	}
	
	// Update is called once per frame
	public static int solan;
	int passes;
	bool vacham;
	bool done;

	/// <summary>
	/// solan is static and shared by every Mouse_xitkinh. Once 3 have finished, only the object
	/// named sao1 acts, and done keeps it to one run.
	/// </summary>
	void Update () 
	{
		if (solan==3&&base.name=="sao1"&&done==false) 
		{
			done=true;
			// The car swap waits 2 seconds after the tool is hidden.
			Invoke("waitingtime1",2f);
			Transform tool = GameObject.Find("mouse_main").transform.FindChild("mou_kinh");
			tool.gameObject.SetActive(false);
			
		}
		
		
	}

	void waitingtime1()
	{
		Transform carChar = GameObject.Find("bg3").transform.FindChild("car_char");
		carChar.gameObject.SetActive(false);

		Transform carNew = GameObject.Find("bg3").transform.FindChild("car_new");
		carNew.gameObject.SetActive(true);

		Transform nextButton = GameObject.Find("bg3").transform.FindChild("next_1");
		nextButton.gameObject.SetActive(true);
	}


	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag=="box_kinh")
		{
			if(!other.audio.isPlaying)
			{
				other.audio.Play();
			}

			Transform carArrow = GameObject.Find("muiten_main").transform.FindChild("muiten_car");
			carArrow.gameObject.SetActive(false);

			if(vacham==false)
			{
				vacham=true;
				passes++;

				// Only the fifth separate entry matches, so each object adds to solan once.
				if(passes==5)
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
