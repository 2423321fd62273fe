using UnityEngine;
using UnityEngine.UI;

public class BtnClick : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BtnPressed()
    {
        // Finds GPA by name each press; it must carry GoogleMobileAdsImplement.
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
    }
}
