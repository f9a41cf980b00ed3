using UnityEngine;

public class fx : MonoBehaviour {
    
    // Use this for initialization
    void Start ()
    {
        // Plays once when the object starts, only if music is on. An AudioSource is required on
        // the same object.
        if (AppController.isMusic)
        {
            this.GetComponent<AudioSource>().Play();
        }

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
