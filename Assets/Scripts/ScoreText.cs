/*
 * Shows the saved TotalScore in ScoreObj's Text each frame, or 0 while it is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour {
    public GameObject ScoreObj;
	
	void Start ()
    {
	
	}
	
	
	void Update ()
    {
        ScoreObj.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalScore").ToString();
	}
}
