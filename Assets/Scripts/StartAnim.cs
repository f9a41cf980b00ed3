using UnityEngine;

public class StartAnim : MonoBehaviour
{
    public GameObject Anim;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // PurchaseDone is a one-shot flag. Clearing it means each purchase shows Anim only once.
        if (AppController.PurchaseDone)
        {
            Anim.SetActive(true);
            AppController.PurchaseDone = false;
        }
    }


}
