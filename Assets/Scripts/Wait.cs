/*
 * Waits a little over three seconds, then starts the mini-game timer, shows Play and deactivates
 * its own object, which stops further Updates.
 */
using UnityEngine;

public class Wait : MonoBehaviour {
    public GameObject Play;
    private float curTime;
    private float TimetoChange = 3.0f;  
     
    // Use this for initialization
    void Start ()
    {
  }
	
	// Update is called once per frame
	void Update ()
    {
        if (curTime > TimetoChange)
        {
            AppController.MiniTimer = true;
            Play.SetActive(true);
            gameObject.SetActive(false);
            curTime = 0;
            
        }
        else
        {
            curTime += Time.deltaTime;
        }
	}
}
