/*
 * Acts as a tap button on a popup. On the first frame a single touch begins over this object's 2D
 * collider, it plays the click sound if music is on. Then it either reloads the current scene
 * (btnType 0) or sets AppController flags and loads scene 2 (btnType 1).
 */
using UnityEngine;

public class MiniGamePopUp : MonoBehaviour {
    public int btnType;
    bool detected = false;
    Vector2 touchPos;
 
    void Start ()
    {
	
	}
	
	void Update ()
    {
        // While two or more fingers are down nothing runs, including the release check that clears
        // detected.
        if (Input.touchCount == 1)
        {

            Vector3 touchPosWorld = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            touchPos = new Vector2(touchPosWorld.x, touchPosWorld.y);

            // detected blocks repeats from the same touch until it ends or is cancelled.
            // OverlapPoint returns only one collider, so another collider at that point can hide
            // this one.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
            {
                if (AppController.isMusic)
                {
                    AppController.ClickSound();
                }
                if (btnType == 0)
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                else if (btnType == 1)
                {
                    AppController.LoopStart = true;
                    AppController.StartTimer = true;
                    AppController.PopActive = false;
                    Application.LoadLevel(2);
                }

                detected = true;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (detected)
                {
                    detected = false;
                }
            }

        }
	}
}
