using UnityEngine;

public class DestroyAlert : MonoBehaviour
{

    public float Life;
    float time;
	// Use this for initialization
	void Start ()
    {
        time = 0f;
	}
	
	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime;
        if (time > Life)
            Destroy(gameObject);
    }
}
