/*
 * Each frame, reads the stored no-ads flag, hides or shows every ad object to match, and copies
 * the result into AppController.NoAds for other scripts.
 */
using UnityEngine;
using Soomla.Store;

public class AddsChecker : MonoBehaviour {
    public GameObject[] AdsObj;   
    void Start ()
	{
        
	} 
    void Update ()
	{
        // The comparison is exact, so any value other than "True" shows the ads.
        if (Soomla.KeyValueStorage.GetValue("MyJuiceShopAddsBought") == "True")
        {
            for (var i = 0; i < AdsObj.Length; i++)
            {
                AdsObj[i].SetActive(false);
            }
            AppController.NoAds = true;
        }
        else
        {
            AppController.NoAds = false;
            for (var i = 0; i < AdsObj.Length; i++)
            {
                AdsObj[i].SetActive(true);
            }
        }                
	}
}
