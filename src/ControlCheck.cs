using UnityEngine;

public class ControlCheck : MonoBehaviour
{
    public GUITexture control;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
