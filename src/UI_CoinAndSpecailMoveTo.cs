using UnityEngine;


/// <summary>
/// Target, coin flag and speed are inspector data; nothing here moves the object.
/// </summary>
public class UI_CoinAndSpecailMoveTo : MonoBehaviour
{
    public Transform Target;
    public bool IsCoin = true;
    public int speed = 5;
    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
    }
}
