// Stand-in for the iTween animation plug-in: every call here asks for time 0, so each ends at once
// and keeps its end value where a run can read it.
using UnityEngine;

public class iTween
{
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		target.alpha = alpha;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		target.transform.localScale = scale;
	}
}
