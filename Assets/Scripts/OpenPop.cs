/*
 * Drives the shop popup. Tapping this object with Type 0 hides every parent object and shows the
 * respective popup, and the UI handlers start Soomla purchases or close it. NoAdsBtn and Close
 * restore the parents. The coin handlers only hide the object they are passed. Coins and the
 * no-ads flag are granted later, in the market purchase handler.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;


public class OpenPop : MonoBehaviour
{
    bool detected = false;
    public GameObject respective;
    /// <summary>
    /// Objects that are hidden while the popup is open and shown again by NoAdsBtn and Close.
    /// </summary>
    public GameObject[] parent;
    public int Type; 

    // Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.touchCount == 1)
        {

            Vector3 touchPosWorld = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 touchPos = new Vector2(touchPosWorld.x, touchPosWorld.y);

            if (Input.GetTouch(0).phase == TouchPhase.Began && !detected && GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
            {
                if (detected == false && Type == 0)
                {
                    for (var i = 0; i < parent.Length; i++)
                    {
                        parent[i].SetActive(false);
                    }
                    respective.SetActive(true);
                }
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
    public void NoAdsBtn()
    {
		// BuyItem only starts the market flow. The popup closes right away, before the purchase
		// succeeds or fails.
		StoreInventory.BuyItem (StoreAssets.My_Juice_Shop_No_Ads_ID);

        for (var i = 0; i < parent.Length; i++)
        {
            parent[i].SetActive(true);
        }
        respective.SetActive(false);
    }
    /// <summary>
    /// The parameter shadows the respective field, so only the passed object is hidden and the
    /// parents stay as they are.
    /// </summary>
    public void Coins2000(GameObject respective)
    {
		StoreInventory.BuyItem (StoreAssets.My_Juice_Shop_Coin_2000_ID);

        respective.SetActive(false);
    }
    public void Coins5000(GameObject respective)
    {
		StoreInventory.BuyItem (StoreAssets.My_Juice_Shop_Coin_5000_ID);

        respective.SetActive(false);
    }
    public void Coins8000(GameObject respective)
    {
		StoreInventory.BuyItem (StoreAssets.My_Juice_Shop_Coin_8000_ID);

        respective.SetActive(false);
    }
    public void Coins15000(GameObject respective)
    {
		StoreInventory.BuyItem (StoreAssets.My_Juice_Shop_Coin_15000_ID);

        respective.SetActive(false);
    }


    public void Close()
    {
        for (var i = 0; i < parent.Length; i++)
        {
            parent[i].SetActive(true);
        }
        respective.SetActive(false);
    }
    /// <summary>
    /// Shows the passed object without hiding any parents.
    /// </summary>
    public void ShowPop(GameObject respective)
    {
        respective.SetActive(true);
    }
}
