/*
 * Fires hitscan shots for the selected gun, driven by static flags in GameRecord instead of direct
 * input. Each frame Update handles a one-time aim request. Then, once the gun's cooldown has
 * passed and a fire press is pending, it consumes the press, plays the gun's sound and casts a ray
 * from the main camera's screen centre. The hit collider's tag picks the result: enemy head or
 * body, tank, helicopter or ground, each with its own bullet visuals, effects and damage.
 */
using UnityEngine;
using UnityEngine.UI;
public class BulletLauncher : MonoBehaviour
{
    public GameObject SmokeParticle;
    public GameObject Bullet;
    public GameObject BulletMark;

    public GameObject BulletObject;
    public AudioSource Audio;
    private EnemyController _refEnemyController;
    public float PistolTimeDelay = 0.5f;
    public float SniperTimeDelay = 2.2f;
    public float BazukaTimeDelay = 2.3f;
    public float MiniGunTimeDelay = 0.2f;
    public float Ak47TimeDelay = 0.5f;
    private float speed = 50f;
    private float Force = 1500.0f;
    private float TimeDelay = 0f;
	public GameObject muzzleFlash;
	private Camera _mainCam;
	public Image crossImg;
	public Image zoomImg;

	public Camera FpsCamera;
	public Camera GunCamera;
    private soundManager _refsoundManager;
	private Vector3 Arr;
	private Vector3 SmokeParticleVectorPos;
	private Quaternion SmokeParticleVectorRot;
	private Vector3 BullethitVerctorPos;
	private Quaternion BullethitVerctorRot;
    // Start is called before the first frame update
    void Start()
    {
        // Start needs a SoundManager-tagged object and a MainCamera-tagged object in the scene,
        // because GetComponent on a missing object throws here.
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        Arr = new Vector3(242.9f,200.0f,230.5f);
		_refEnemyController = GameObject.FindObjectOfType<EnemyController>();
		_mainCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
		// AimInvoker works as a one-shot request: 1 turns on both cameras and the crosshair, and
		// setting it to 2 stops this block from repeating next frame.
		if(GameRecord.AimInvoker == 1)
		{
			    FpsCamera.enabled = true;
				GunCamera.enabled = true;
				crossImg.gameObject.SetActive(true);
				GameRecord.AimInvoker = 2;
		}
        // Cleared every frame and switched on only in a frame that fires, so the flash lasts one
        // frame per shot.
        muzzleFlash.gameObject.SetActive(false);
        
        // Cooldown example: a pistol shot at Time.time 10.0 sets TimeDelay to 10.5, and a press
        // before then stays pending in FireButton until the time has passed.
        if(Time.time > TimeDelay)
		{
			if(GameRecord.FireButton==1)
			{
				// A gun number outside 1 to 5 sets no new cooldown and plays no sound, yet the ray
				// is still cast.
				if (GameRecord.SelectedGun == 1){
					TimeDelay = Time.time + PistolTimeDelay;
				}
				else if (GameRecord.SelectedGun == 2){
					TimeDelay = Time.time + SniperTimeDelay;
				}
				else if (GameRecord.SelectedGun == 3){
					TimeDelay = Time.time + MiniGunTimeDelay;
				}
				else if (GameRecord.SelectedGun == 4){
					TimeDelay = Time.time + Ak47TimeDelay;
				} else if (GameRecord.SelectedGun == 5){
					TimeDelay = Time.time + BazukaTimeDelay;
				}
				// Setting FireButton to 2 consumes the press, so one press yields one shot.
				GameRecord.FireButton = 2;
				muzzleFlash.gameObject.SetActive(true);  
              if(GameRecord.SelectedGun==1)
              {
                    _refsoundManager.PistolShootFunc();
              }
              else if(GameRecord.SelectedGun==2)
              {
                    _refsoundManager.SniperShootFunc();
              }
              else if(GameRecord.SelectedGun==3)
              {
                    _refsoundManager.MiniGunShootFunc();
              }
              else if(GameRecord.SelectedGun==4)
              {
                    _refsoundManager.Ak47ShootFunc();
              }
              else if(GameRecord.SelectedGun==5)
              {
                    _refsoundManager.BazukaShootFunc();
              }
				RaycastHit hit;
				// Aims through the screen centre of the main camera, so the shot follows the view
				// rather than this object's facing; a miss does nothing beyond the flash and
				// sound.
				Ray ray = _mainCam.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));
				
				if (Physics.Raycast(ray,out hit))
				{
						// The tag checks are separate ifs, but a collider has a single tag, so at
						// most one branch runs; head and body colliders must carry EnemyBodyParts
						// or the damage call throws.
						if(hit.collider.tag == "head")
						{
								// The bullet visual starts at the launcher and is pointed at the
								// hit point, while damage is applied in this same frame rather
								// than on arrival.
								BulletObject = Instantiate(Bullet.gameObject,this.transform.position,this.transform.rotation) as GameObject;
								GameRecord.isFired = false;
							muzzleFlash.gameObject.SetActive(true);
								BulletObject.transform.LookAt(hit.point);
								BulletObject.gameObject.GetComponent<bullet>().setPos(hit.point);
								Debug.Log("araha hai head py>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
								if(GameRecord.SelectedGun!=5)
								{
								GameObject SmokeGameObject = Instantiate(SmokeParticle, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
								Destroy(SmokeGameObject.gameObject, 2.0f);
								}
								
								hit.collider.gameObject.GetComponent<EnemyBodyParts>().HeadShot();
								if(GameRecord.SelectedGun!=5)
								{
								GameObject BullethitGameObject = Instantiate(SmokeParticle, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
								Destroy(BullethitGameObject.gameObject, 2.0f);
								}
								
						}
						if(hit.collider.tag == "body")
						{
								BulletObject = Instantiate(Bullet.gameObject,this.transform.position,this.transform.rotation) as GameObject;
								Debug.Log("araha hai body py>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
								GameRecord.isFired = false;
							muzzleFlash.gameObject.SetActive(true);
								BulletObject.transform.LookAt(hit.point);
								BulletObject.gameObject.GetComponent<bullet>().setPos(hit.point);
								hit.collider.gameObject.GetComponent<EnemyBodyParts>().BodyParts();
								GameObject BullethitGameObject = Instantiate(SmokeParticle, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
								Destroy(BullethitGameObject.gameObject, 2.0f);
						}
						if(hit.collider.tag == "Tanks")
						{
							// Gun 5 spawns no bullet: it shows a short blast, plays a sound and
							// calls KillTank by name after one second, so renaming that method
							// breaks the delayed kill.
							if(GameRecord.SelectedGun==5){
								GameObject SmokeGameObject = Instantiate(SmokeParticle, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
								Destroy(SmokeGameObject.gameObject, 1.0f);
                                _refsoundManager.Tank_and_heli_blastFunc();
								Invoke("KillTank",1.0f);
							}else{
								BulletObject = Instantiate(Bullet.gameObject,this.transform.position,this.transform.rotation) as GameObject;
								GameRecord.isFired = false;
							muzzleFlash.gameObject.SetActive(true);
								BulletObject.transform.LookAt(hit.point);
								BulletObject.gameObject.GetComponent<bullet>().setPos(hit.point);
								// Other guns take 2 off the tank per shot; helicopters below take
								// 5.
								_refEnemyController.receiveDamageforTank(2);
							}
						}
						if(hit.collider.tag == "Helicops")
						{
							if(GameRecord.SelectedGun==5){
								GameObject SmokeGameObject = Instantiate(SmokeParticle, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
								Destroy(SmokeGameObject.gameObject, 1.0f);
                                _refsoundManager.Tank_and_heli_blastFunc();
								Invoke("KillHelicopter",1.0f);	
							}else{
								BulletObject = Instantiate(Bullet.gameObject,this.transform.position,this.transform.rotation) as GameObject;
								GameRecord.isFired = false;
							muzzleFlash.gameObject.SetActive(true);
								BulletObject.transform.LookAt(hit.point);
								BulletObject.gameObject.GetComponent<bullet>().setPos(hit.point);
								_refEnemyController.receiveDamageforHelicop(5);
							}
						}
						// Ground hits leave a bullet mark that is removed after two seconds,
						// except with gun 5.
						if(hit.collider.tag == "Ground")
						{
							BulletObject = Instantiate(Bullet.gameObject,this.transform.position,this.transform.rotation) as GameObject;
							GameRecord.isFired = false;
							muzzleFlash.gameObject.SetActive(true);
							BulletObject.transform.LookAt(hit.point);
							BulletObject.gameObject.GetComponent<bullet>().setPos(hit.point);
							if(GameRecord.SelectedGun!=5)
							{
							GameObject BulletMarkGameObject = Instantiate(BulletMark, hit.point, hit.collider.gameObject.transform.rotation)  as GameObject;
							Destroy(BulletMarkGameObject.gameObject, 2.0f);
							}
							
						}   
				}
			}
		}
    }
	
	/// <summary>
	/// Invoke targets; each deals 100 damage to the EnemyController found in Start, not to the
	/// object the ray hit.
	/// </summary>
	public void KillHelicopter()
	{
		_refEnemyController.receiveDamageforHelicop(100);	
	}
	public void KillTank()
	{
		_refEnemyController.receiveDamageforTank(100);	
	}
}
