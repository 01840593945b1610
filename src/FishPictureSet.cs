/*
 * Once SetTran has supplied two transforms, each frame turns this object so its up axis points
 * from the second transform toward the first.
 */
using UnityEngine;
using System.Security.Cryptography;

public class FishPictureSet : MonoBehaviour {

	public bool isNot = false;
	public Transform m_GouTransform = null;
	public Transform m_PointTransform = null;

	public bool isHavePoint = false;

	public RopePointBase m_firstRp1 = null;


	// Use this for initialization
	void Start () {

	}

	public void SetTran(Transform gouTra,Transform pointTra)
	{
		m_GouTransform = gouTra;
		m_PointTransform = pointTra;
		isHavePoint = true;
	}

	// Update is called once per frame
	void Update () {
		Move();
	}

	private void Move()
	{
		if (isHavePoint) 
		{
			// If both positions are equal, Normalize leaves a zero vector.
			Vector3 mov = m_GouTransform.position - m_PointTransform.position;
			mov.Normalize();
			this.transform.up = mov;
			
		}
	}

}
