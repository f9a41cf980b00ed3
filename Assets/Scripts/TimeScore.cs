/*
 * Runs the balloon mini-game score and timer. Every instance ends the game when the shared static
 * Score reaches 30: it saves coins, marks the flavor with "b" and loads scene 3. Type 2 only
 * displays Score. Other types count down while AppController.MiniTimer is on, and when seconds
 * reach zero short of 30 they show the try-again popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScore : MonoBehaviour {

    public int Type;
    private float timer;
    private int seconds;
    private int mins;
    public GameObject TryAgainPop;
    /// <summary>
    /// Static and shared by all instances. TouchBallon adds to it, and it is reset to 0 whenever a
    /// round ends.
    /// </summary>
    public static int Score;

    public GameObject Controller;
	
	void Start () 
    {
	
        if (Type == 1)
        {
            // Only Type 1 starts at 30 seconds; other types keep timer at 0.
            timer = 30;
            seconds = 0;
            mins = 0;
        }

    }
	
	
	void Update ()
    {
        if (Score == 30)
        {
            PlayerPrefs.SetInt("Coins", AppController.Coins);            
            PlayerPrefs.SetString(AppController.flavorNumber.ToString(), "b");

            AppController.PopActive = false;
            Controller.SetActive(false);
            AppController.MiniTimer = false;
            Score = 0;		
            Application.LoadLevel(3);
        }

        if (Type == 2)
        {
            GetComponent<Text>().text = Score.ToString();
        }

        else if (AppController.MiniTimer)
        {
            timer -= Time.deltaTime;            
            // Starting from 30, seconds becomes 0 once timer drops below 1 (0.9 gives 0), so the
            // round ends about 29 seconds in.
            seconds = (int)timer % 60;

            if (seconds == 0)
            {
                if (Score == 30)
                {        
                    
                    PlayerPrefs.SetInt("Coins", AppController.Coins);                    
                    PlayerPrefs.SetString(AppController.flavorNumber.ToString(), "b");

                    Controller.SetActive(false);
                    AppController.MiniTimer = false;
                    Score = 0;
                    
                    Application.LoadLevel(3); 
                }
                else
                {
                    Score = 0;
                    Controller.SetActive(false);
                    TryAgainPop.SetActive(true);
                    AppController.MiniTimer = false;
                }
            }
            // mins stays 0 and seconds has no padding, so the text reads like "0:7".
            GetComponent<Text>().text = mins.ToString() + ":" + seconds.ToString();
        }
	}

}
