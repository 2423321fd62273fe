/*
 * Horizontal mission picker that snaps to the button nearest a centre marker. Start measures the
 * spacing between the first two buttons and hides mission locks the player has passed. Update
 * finds the closest button each frame and eases the background strip toward it while no drag is in
 * progress. The mission buttons record the chosen mission and replace this panel with that
 * mission's level menu, with missions 2 and 3 gated on saved progress.
 */
using UnityEngine;
using UnityEngine.UI;


public class MissionMenu : MonoBehaviour
{
    soundManager _refsoundManager;
    public RectTransform Bg;
    public RectTransform Center;
    public Button[] btns;
    /// <summary>
    /// Holds each button's horizontal distance from Center, recomputed every frame; the array is
    /// sized once in Start to match btns.
    /// </summary>
    private float[] distance;
    private bool drag;
    private int btndistnc;
    private int minbtnNum;
    public Image Lock1, Lock2;
    void Start()
    {
        GameRecord.levelflag = false;
        int btnLen = btns.Length;
        distance = new float[btnLen];
        // The spacing is taken from the first two buttons only and truncated to an int. btns
        // therefore needs at least two entries, and even spacing for snapping to line up.
        btndistnc = (int)Mathf.Abs(btns[1].GetComponent<RectTransform>().anchoredPosition.x - btns[0].GetComponent<RectTransform>().anchoredPosition.x);
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        // The thresholds of 5 and 10 opened levels match the gate in Mission2Button and
        // Mission3Button.
        if (GameRecord.OpenedLevel >= 5)
        {

            Lock1.gameObject.SetActive(false);
        }

        if (GameRecord.OpenedLevel >= 10)
        {

            Lock2.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        for (int i = 0; i < distance.Length; i++)
        {

            distance[i] = Mathf.Abs(Center.transform.position.x - btns[i].transform.position.x);

        }

        // When two buttons are equally close the later index wins, because the loop does not stop
        // at the first match.
        float minDist = Mathf.Min(distance);

        for (int a = 0; a < distance.Length; a++)
        {

            if (minDist == distance[a])
            {
                minbtnNum = a;
            }
        }

        if (!drag)
        {
            // Button n sits at n * spacing, so moving the strip to -n * spacing brings it to the
            // centre, once a frame.
            LerptoBtn(minbtnNum * -btndistnc);
        }
    }

    public void LerptoBtn(int position)
    {
        // Moves a fraction deltaTime*2 of the remaining gap each frame, about 3% at 60 frames per
        // second. Mathf.Lerp clamps that fraction to 1 on long frames.
        float newX = Mathf.Lerp(Bg.anchoredPosition.x, position, Time.deltaTime * 2f);
        Vector2 newPos = new Vector2(newX, Bg.anchoredPosition.y);

        Bg.anchoredPosition = newPos;
    }

    public void Startdrag()
    {
        // Set while the user drags, so Update stops pulling the strip toward a button; Stopdrag
        // hands control back to the snap.
        drag = true;
    }
    public void Stopdrag()
    {
        drag = false;
    }
    public void BackButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject mainMenu1 = Instantiate(Resources.Load("MainMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        mainMenu1.transform.parent = GameObject.Find("Canvas").transform;
        mainMenu1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        mainMenu1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);

    }

    public void Mission1Button(int missionIndex)
    {
        _refsoundManager.PlayBtnSound();
        GameRecord.SelectedMission = missionIndex;


        // Mission 1 has no progress check, so its level menu always opens.
        GameObject levelMenu = Instantiate(Resources.Load("LevelMenu1"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        levelMenu.transform.parent = GameObject.Find("Canvas").transform;
        levelMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        levelMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }

    public void Mission2Button(int missionIndex)
    {
        _refsoundManager.PlayBtnSound();
        GameRecord.SelectedMission = missionIndex;

        // Mission m needs 5*(m-1) opened levels, so mission 2 needs 5. SelectedMission has already
        // been overwritten even when this check fails and the menu stays.
        if (GameRecord.SelectedMission <= GameRecord.TotalMissions && GameRecord.OpenedLevel >= (5 * (missionIndex - 1)))
        {

            GameObject levelMenu = Instantiate(Resources.Load("LevelMenu2"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            levelMenu.transform.parent = GameObject.Find("Canvas").transform;
            levelMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            levelMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            Destroy(gameObject);
        }
    }





    public void Mission3Button(int missionIndex)
    {
        _refsoundManager.PlayBtnSound();
        GameRecord.SelectedMission = missionIndex;
        if (GameRecord.SelectedMission <= GameRecord.TotalMissions && GameRecord.OpenedLevel >= (5 * (missionIndex - 1)))
        {
            GameObject levelMenu = Instantiate(Resources.Load("LevelMenu3"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            levelMenu.transform.parent = GameObject.Find("Canvas").transform;
            levelMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            levelMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            Destroy(gameObject);
        }


    }

    public void StoreButton()
    {

        _refsoundManager.PlayBtnSound();
        GameObject storeMenu = Instantiate(Resources.Load("StoreMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        storeMenu.transform.parent = GameObject.Find("Canvas").transform;
        storeMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        storeMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }



}
