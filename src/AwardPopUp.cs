using UnityEngine;

public class AwardPopUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Starts the rewarded ad via GPA, then removes the popup either way.
    /// </summary>
    public void watchButton()
    {
        GameObject.Find("GPA").GetComponent<UnityAdsImplement>().ShowRewardedAd();
        Destroy(this.gameObject);
    }
    public void NoButton()
    {
        Destroy(this.gameObject);
    }
}
