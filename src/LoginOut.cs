/*
 * Stores the most recently awakened instance in the static Instance field.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoginOut : MonoBehaviour {

    public static LoginOut Instance = null;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {

    }
	public void FacebookShare()
	{
	}
}
