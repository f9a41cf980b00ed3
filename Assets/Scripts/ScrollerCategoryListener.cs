/*
 * Switches accessory scrollers: IndexRecieved hides them all, shows the one at index and clears
 * AppController.ScrollerEnable.
 */
using UnityEngine;

public class ScrollerCategoryListener : MonoBehaviour 
{

    public GameObject[] accessoryScrollerList;    
    
   

	void Start () {
    
	}
	

	void Update () {
	
	}
    public void IndexRecieved(int index)
    {
       
        print("Index Number Recieved from Main : " + index);
        if (AppController.isSound)
        {
        }
        foreach (GameObject scroller in accessoryScrollerList)
        {
            scroller.SetActive(false);
        }
        // index must be inside the list bounds, or this throws after every scroller is already
        // hidden.
        accessoryScrollerList[index].SetActive(true);     
        AppController.ScrollerEnable = false;

    }
}
