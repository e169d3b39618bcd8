/*
 * Scans active touches each frame for finger 0 or a newly begun finger 1; reset writes "reset" to
 * the txt label.
 */
using UnityEngine;

public class touchSpeed : MonoBehaviour
{
	public GUIText txt;
	void Start()
	{
	}
	void reset()
	{
		txt.text="reset";
	}
	void Update () 
	{	
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				if (touch.fingerId == 0)
				{
				}
				else if(touch.fingerId == 1 && touch.phase ==TouchPhase.Began)
				{
				}
			}
		}

	}
}
