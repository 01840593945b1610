/*
 * Moves an object in a straight line at GameElement's MoveSpeed and bounces it inside a rectangle.
 * Each frame ChangeDir checks the four bounds. On crossing one, it draws a new random direction
 * and forces the matching component to point back inside. The normalised direction is then applied
 * in world space.
 */
using UnityEngine;


/// <summary>
///触碰墙死亡
/// </summary>
public class TouchDie : MonoBehaviour {

    public float TopMax;
    public float BottomMax;
    public float LeftMax;
    public float RightMax;

    public int x, y;
    Vector3 Dir;
    public float speed=1;

	// Use this for initialization
	void Start () {
        RnadomXy();
        // Requires a GameElement on the same object; this overwrites the inspector speed.
        speed = GetComponent<GameElement>().MoveSpeed;
        Dir = new Vector3(x, y, 0).normalized;
    }

    void Update()
    {
        ChangeDir();
        transform.position += Dir * Time.deltaTime * speed;
    }

    void ChangeDir()
    {

        // Only the sign of the crossed axis is forced; the other axis keeps its random sign.
        if (transform.position.y < BottomMax)
        {
            RnadomXy();
            y = Mathf.Abs(y);
        }
        if (transform.position.x < LeftMax )
        {
            RnadomXy();
            x = Mathf.Abs(x);
        }
        if (transform.position.x > RightMax)
        {            
            RnadomXy();
            x = -Mathf.Abs(x);
        }
        if (transform.position.y > TopMax)
        {            
            RnadomXy();
            y = -Mathf.Abs(y);
        }

        // Rebuilt every frame even without a bounce, so changes to x or y made in the inspector
        // take effect at once.
        Dir = new Vector3(x, y, 0).normalized;
    }

    void RnadomXy()
    {
        // Integer Range excludes the maximum, so each component is -10 to 9. A zero in either is
        // replaced by the fixed pair (-3, -7), so the normalised direction is never zero or
        // axis-aligned.
        x = Random.Range(-10, 10);
        y = Random.Range(-10, 10);
        if(x==0 || y==0)
        {
            x = -3;
            y = -7;
        }
    }
}
