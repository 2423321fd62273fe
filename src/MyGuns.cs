/*
 * Runs the first-person weapon view every frame from integer flags in GameRecord. It handles fire,
 * reload and switch requests, and it shows or hides the reload button and zoom slider for each
 * gun. Update consumes each request flag (FireButton, ReloadButton, SwithButton) and resets it to
 * 0, so one press acts once. The zoom slider value becomes FpsCamera's field of view every frame;
 * for gun 2, a value at least 2 below the starting field of view turns on the scope overlay. Start
 * must run first, because it captures the base field of view and finds the sound manager and main
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;


public class MyGuns : MonoBehaviour
{
    /// <summary>
    /// Holds 0 while unscoped and 1 while the scope overlay is shown. It picks which UI element
    /// sways and whether a sniper reload must leave the scope first.
    /// </summary>
    private int zoom;
    /// <summary>
    /// FpsCamera's field of view at Start. The slider is reset to it, and it sets the scope
    /// threshold.
    /// </summary>
    private float baseFieldOfView;
    /// <summary>
    /// Indexed directly by GameRecord.SelectedGun, which the code keeps in 1–5. SwitchGun(int) only
    /// toggles from element 1 upward, so element 0 is never deactivated there.
    /// </summary>
    public GameObject[] Guns;

    private Animator _anim;
    public Button ReloadButton;
    public Image ZoomSliderImage;
    private Camera _Maincam;
    public int index;
    public Slider ZoomGameplaySlider;
    public Image bgZoom, crosshairImg;
    public Camera FpsCamera, GunCamera;
    /// <summary>
    /// The Time.time after which the next shot may fire. Each shot pushes it forward by the current
    /// gun's cooldown.
    /// </summary>
    public float TimeDelay;

    private Quaternion swayRotation;
    private Vector3 crosshairSway, scopeSway;
    private soundManager _refsoundManager;
    /// <summary>
    /// Cooldowns in seconds, keyed by gun number in Update: 1 Pistol, 2 Sniper, 3 MiniGun, 4 Ak47,
    /// 5 Bazuka.
    /// </summary>
    public float MoveSpeed, PistolTimeDelay = 0.2f, SniperTimeDelay = 2.2f, BazukaTimeDelay = 2.3f, MiniGunTimeDelay = 0.1f, Ak47TimeDelay = 0.2f;

    public float LifeTimeBullet = 5.0f;

    // Use this for initialization
    private void Start()
    {
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();        
        // The inspector's index becomes the starting gun for the rest of the component.
        GameRecord.SelectedGun = index;
        baseFieldOfView = FpsCamera.fieldOfView;
        _anim = gameObject.GetComponent<Animator>();
        zoom = 0;
        // Starting the slider at the base value means the camera begins unzoomed once
        // ZoomViaSlider copies it across.
        ZoomGameplaySlider.value = baseFieldOfView;
        // The crosshair raycast uses the tagged main camera, not FpsCamera.
        _Maincam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

    }

    public void ZoomViaSlider ()
    {
        // An AimInvoker value of 2 asks for a one-time reset to the unzoomed view. Clearing it
        // stops the slider being forced back on every frame.
        if(GameRecord.AimInvoker == 2)
        {
        ZoomGameplaySlider.value = baseFieldOfView;  
        GameRecord.AimInvoker = 0;          
        }
        // Applied every frame, so dragging the slider directly narrows or widens the view.
        FpsCamera.fieldOfView = ZoomGameplaySlider.value;
    }

    // Update is called once per frame
    private void Update()
    {
        colorswapfunc ();
        ZoomViaSlider ();
        // The reload button is hidden only for gun 3, and the zoom slider is shown only for guns 2
        // and 4. Any other number leaves both as they were.
        if (GameRecord.SelectedGun == 1)
        {
            ReloadButton.gameObject.SetActive(true);
            ZoomSliderImage.gameObject.SetActive(false);
        }
        else if (GameRecord.SelectedGun == 2)
        {
            ReloadButton.gameObject.SetActive(true);
            ZoomSliderImage.gameObject.SetActive(true);
        }
        else if (GameRecord.SelectedGun == 3)
        {
            ReloadButton.gameObject.SetActive(false);
            ZoomSliderImage.gameObject.SetActive(false);
        }
        else if (GameRecord.SelectedGun == 4)
        {
            ReloadButton.gameObject.SetActive(true);
            ZoomSliderImage.gameObject.SetActive(true);
        }
        else if (GameRecord.SelectedGun == 5)
        {
            ReloadButton.gameObject.SetActive(true);
            ZoomSliderImage.gameObject.SetActive(false);
        }

        // The flag is cleared only inside this block, so a press made during the cooldown waits
        // instead of being lost. For example, a pistol shot at 10.0 s sets TimeDelay to 10.2, and
        // a press at 10.1 fires at 10.2. A gun number outside 1–5 leaves TimeDelay unchanged, so
        // that gun has no cooldown.
        if (Time.time > TimeDelay && GameRecord.FireButton == 2)
        {
            if (GameRecord.SelectedGun == 1)
            {
                TimeDelay = Time.time + PistolTimeDelay;
            }
            else if (GameRecord.SelectedGun == 2)
            {
                TimeDelay = Time.time + SniperTimeDelay;
            }
            else if (GameRecord.SelectedGun == 3)
            {
                TimeDelay = Time.time + MiniGunTimeDelay;
            }
            else if (GameRecord.SelectedGun == 4)
            {
                TimeDelay = Time.time + Ak47TimeDelay;
            }
            else if (GameRecord.SelectedGun == 5)
            {
                TimeDelay = Time.time + BazukaTimeDelay;
            }

            _anim.CrossFade("Fire", 0.01f);
            GameRecord.FireButton = 0;

        }

        // Gun 3 has no branch here, so for it the request is only cleared.
        if (GameRecord.ReloadButton == 1)
        {
            if (GameRecord.SelectedGun == 1)
            {
                _anim.CrossFade("Reload Mag", 0.6f);
                _refsoundManager.PistolReloadFunc ();
            }
            else if (GameRecord.SelectedGun == 2)
            {
                // A scoped sniper first leaves the scope by restoring the gun camera, crosshair
                // and slider, then plays the reload.
                if (zoom == 1)
                {
                    zoom = 0;
                    GunCamera.enabled = true;
                    ZoomGameplaySlider.value = ZoomGameplaySlider.maxValue;
                    bgZoom.gameObject.SetActive(false);
                    crosshairImg.gameObject.SetActive(true);
                    colorswapfunc ();
                }
                _anim.CrossFade("Reload Mag", 1f);
                _refsoundManager.SniperReloadFunc ();

            }
            else if (GameRecord.SelectedGun == 5)
            {
                _anim.CrossFade("Reload", 2f);
                _refsoundManager.BazukaReloadFunc ();
            }
            else if (GameRecord.SelectedGun == 4)
            {
                _anim.CrossFade("Reload Mag", 1f);
                _refsoundManager.Ak47SReloadFunc ();
            }
            GameRecord.ReloadButton = 0;
        }

        // Switching goes through SwitchGun(), which also leaves the scope, and then raises
        // GameRecord.Swapflag.
        if (GameRecord.SwithButton == 1)
        {
            SwitchGun();
            GameRecord.SwithButton = 0;
            GameRecord.Swapflag = true;
        }



        // Checked every frame, so ZoomFunc1 or ZoomFunc2 keeps reapplying its state. With a base
        // of 60, a slider value of 58 or less scopes in and anything above 58 scopes out. Only gun
        // 2 is affected.
        if (ZoomGameplaySlider.value <= baseFieldOfView - 2f)
        {
            if (GameRecord.SelectedGun == 2)
            {
                ZoomFunc1();
            }

        }
        else if (ZoomGameplaySlider.value > baseFieldOfView - 2f)
        {
            if (GameRecord.SelectedGun == 2)
            {
                ZoomFunc2();
            }
        }

        // Each frame picks a random point within ±20 on x and y and eases toward it by MoveSpeed ×
        // smoothDeltaTime, which makes the aim jitter. The crosshair sways when unscoped; the
        // scope overlay sways when scoped.
        if (zoom == 0)
        {

            crosshairSway = new Vector3(Random.Range(-20.0f, 20.0f), Random.Range(-20.0f, 20.0f), 0);
            crosshairImg.transform.localPosition = Vector3.Slerp(crosshairImg.transform.localPosition, crosshairSway, MoveSpeed * Time.smoothDeltaTime);
        }
        else if (zoom == 1)
        {
            scopeSway = new Vector3(Random.Range(-20.0f, 20.0f), Random.Range(-20.0f, 20.0f), 0);
            bgZoom.transform.localPosition = Vector3.Slerp(bgZoom.transform.localPosition, scopeSway, MoveSpeed * Time.smoothDeltaTime);
        }

        // Eases the selected gun's local rotation toward a quaternion with tiny random x, y and z
        // parts, at a step of 2 × smoothDeltaTime, for a slight idle wobble. SelectedGun must be a
        // valid index into Guns.
        swayRotation = new Quaternion(Random.Range(0.0f, .005f), Random.Range(0.0f, .005f), Random.Range(0.0f, .005f), -2);
        Guns[GameRecord.SelectedGun].transform.localRotation = Quaternion.Slerp(Guns[GameRecord.SelectedGun].transform.localRotation, swayRotation, 2f * Time.smoothDeltaTime);
    }

    /// <summary>
    /// Enters the scope only while FpsCamera is enabled. It swaps the gun camera and crosshair for
    /// the overlay and publishes the state in GameRecord.isZoomed.
    /// </summary>
    public void ZoomFunc1()
    {

        if (FpsCamera.enabled == true)
        {
            zoom = 1;
            GunCamera.enabled = false;
            bgZoom.gameObject.SetActive(true);
            crosshairImg.gameObject.SetActive(false);
            GameRecord.isZoomed = true;
        }

    }

    /// <summary>
    /// Undoes ZoomFunc1 under the same FpsCamera check.
    /// </summary>
    public void ZoomFunc2()
    {
        if (FpsCamera.enabled == true)
        {
            zoom = 0;
            GunCamera.enabled = true;
            bgZoom.gameObject.SetActive(false);
            crosshairImg.gameObject.SetActive(true);
            GameRecord.isZoomed = false;
        }

    }





  
        /// <summary>
        /// Casts a ray through the screen centre of the main camera and tints the crosshair by the
        /// tag of the first collider hit. "body" gives green, "head", "Tanks" or "Helicops" give
        /// red, and anything else gives white, all at 0.8 alpha. If nothing is hit, the colour
        /// stays as it was.
        /// </summary>
        public void colorswapfunc()
        {
        RaycastHit hit;

        Ray ray = _Maincam.ScreenPointToRay (new Vector2 (Screen.width / 2, Screen.height / 2));
        if(Physics.Raycast(ray, out hit))
        {

            if(hit.collider.tag == "body")
            {
            crosshairImg.color = new Color  (0f, 1f, 0f, 0.8f);
            }
            else if (hit.collider.tag == "head" || hit.collider.tag == "Tanks" || hit.collider.tag == "Helicops" )
            {
            Debug.Log ("aim aa raha hai head py>>>>>>>>>");
                        crosshairImg.color = new Color  (1f, 0f, 0f, 0.8f);
            }
            else
            {
            crosshairImg.color = new Color  (1f, 1f, 1f, 0.8f);
            }
        }
    }

    /// <summary>
    /// Leaves the scope and restores the field of view before choosing the next gun. This reset
    /// happens even if the overload then declines to switch.
    /// </summary>
    public void SwitchGun ()
    {
        zoom = 0;
        bgZoom.gameObject.SetActive(false);
        crosshairImg.gameObject.SetActive(true);
        GunCamera.enabled = true;
        ZoomGameplaySlider.value = ZoomGameplaySlider.maxValue;
        FpsCamera.fieldOfView = baseFieldOfView;
        int indx = GameRecord.SelectedGun;
        // Steps to the next higher-numbered bought gun, checking in order 2, 3, 4, 5, and wraps to
        // 1 when none is left. For example, from 2 with the MiniGun not bought and the Ak47
        // bought, it goes to 4. A gun equal to UnlockedWeapon wraps to 1; a higher number stays
        // unchanged.
        if (indx < StoreRecord.UnlockedWeapon)
        {
            if (indx == 1)
            {
                if (StoreRecord.sniperBought == 1)
                {
                    indx = 2;
                }
                else if (StoreRecord.MiniGunBought == 1)
                {
                    indx = 3;
                }

                else if (StoreRecord.Ak47Bought == 1)
                {
                    indx = 4;
                }

                else if (StoreRecord.BazukaBought == 1)
                {
                    indx = 5;
                }

                else
                {
                    indx = 1;
                }
            }

            else if (indx == 2)
            {
                if (StoreRecord.MiniGunBought == 1)
                {
                    indx = 3;
                }
                else if (StoreRecord.Ak47Bought == 1)
                {
                    indx = 4;
                }

                else if (StoreRecord.BazukaBought == 1)
                {
                    indx = 5;
                }

                else
                {
                    indx = 1;
                }
            }

            else if (indx == 3)
            {
                if (StoreRecord.Ak47Bought == 1)
                {
                    indx = 4;
                }

                else if (StoreRecord.BazukaBought == 1)
                {
                    indx = 5;
                }

                else
                {
                    indx = 1;
                }
            }

            else if (indx == 4)
            {
                if (StoreRecord.BazukaBought == 1)
                {
                    indx = 5;
                }

                else
                {
                    indx = 1;
                }
            }

            else if (indx == 5)
            {
                indx = 1;
            }

        }
        else if (indx == StoreRecord.UnlockedWeapon)
        {
            indx = 1;
        }
        SwitchGun(indx);

	}


    /// <summary>
    /// Does nothing unless FpsCamera is enabled. Otherwise it hides every gun from element 1 on,
    /// shows the chosen one, and records it in both GameRecord and StoreRecord. indx must be within
    /// Guns.
    /// </summary>
    public void SwitchGun(int indx)
    {
        if (FpsCamera.enabled)
        {
            for (int i = 1; i < Guns.Length; i++)
            {
                Guns[i].gameObject.SetActive(false);
            }
            
            Guns[indx].gameObject.SetActive(true);
            GameRecord.SelectedGun = indx;
            StoreRecord.EquipedGun = indx;
        }
    }
}
