/*
 * Makes a balloon react to taps. When a single touch begins on its 2D collider, it plays its
 * AudioSource if music is on and swaps to changeSprite. BtnType 0 also adds one to
 * TimeScore.Score.
 */
using UnityEngine;

public class TouchBallon : MonoBehaviour {

    bool detected = false;
    Vector2 touchPos;
    private SpriteRenderer spriteRenderer;
    private Sprite defaultSprite;
    public Sprite changeSprite;
    public int BtnType;

    /// <summary>
    /// The renderer is fetched in Awake so that Start can read its initial sprite.
    /// </summary>
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
	
	void Start ()
    {        
        defaultSprite = spriteRenderer.sprite;	
	}
	
	
	void Update ()
    {
        if (Input.touchCount == 1)
        {

            Vector3 touchPosWorld = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            touchPos = new Vector2(touchPosWorld.x, touchPosWorld.y);
            
            // detected stops one touch from counting twice. It clears when that touch ends or is
            // cancelled, so a new tap counts again.
            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
            {
                if (BtnType == 0)
                {
				if(AppController.isMusic){
                // Needs an AudioSource on the same object; without one this call throws.
                GetComponent<AudioSource>().Play(); // attach the sound
				}
                    
                    spriteRenderer.sprite = changeSprite;
                    TimeScore.Score += 1;
                }
                else if (BtnType == 1)
                {
				if(AppController.isMusic){
                GetComponent<AudioSource>().Play(); // attach the sound
				}
                    spriteRenderer.sprite = changeSprite;
                    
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
