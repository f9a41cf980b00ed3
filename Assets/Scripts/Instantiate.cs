/*
 * Spawns a random balloon prefab about every 0.75 seconds at a random horizontal spot. Update runs
 * the timer, Select builds the position and GetNum picks the prefab index.
 */
using UnityEngine;

public class Instantiate : MonoBehaviour
{
    public GameObject[] Balloons;
    private float curTime;
    private float TimetoChange = 0.75f;  
    private int Rnum;
    private Vector3 pos;
    public int Type; 

    // Use this for initialization
    void Start ()
    {
  }
	
	// Update is called once per frame
	void Update ()
    {
		
        // The timer resets only after it passes the interval, and the frame that spawns adds no
        // deltaTime.
        if (curTime > TimetoChange)
        {
            Select();
           
            curTime = 0f;
        }
        else
        {
            curTime += Time.deltaTime;
        }
    }

    void Select()
    {
        GetPosition();
        
        // For any other Type, y keeps its previous value, which starts at 0.
        if (Type ==1)
        {
            pos.y = -5;
        }
        else if (Type == 0)
        {
            pos.y = 4;
        }
        GetNum();
        Instantiate(Balloons[Rnum], pos, Quaternion.identity);
    
    }
    void GetPosition()
    {
        // The int overload excludes its upper bound, so x is a whole number from -4 to 3.
        pos.x = Random.Range(-4,4);

    }
    void GetNum()
    {
        float r = Random.value;
        // Indices 0-3 get 20% each and indices 4 and 5 get 10% each, so Balloons needs six
        // entries. For example, r = 0.85 picks index 4.
        if (r < 0.2)
            Rnum = 0;
        else if (r < 0.4)
            Rnum = 1;
        else if (r < 0.6)
            Rnum = 2;
        else if (r < 0.8)
            Rnum = 3;
        else if (r < 0.9)
            Rnum = 4;
        else
            Rnum = 5;
    }
}
