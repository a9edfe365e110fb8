using UnityEngine;

public class more : MonoBehaviour {

	// Use this for initialization
	public string URL;

	void Start () 
	{
		// Start overwrites any value set in the Inspector.
		this.URL = "http://redirect.store.example/com.example.MyLittlePanda";
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}

	void OnMouseDown()
	{
		Application.OpenURL(this.URL+"&device=UNITY_ANDROID");
	}
}
