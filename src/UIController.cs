/*
 * Runs the gameplay HUD: a countdown timer, a health slider with a medikit button, a clip-based
 * bullet counter with icons, a firing posture and three firing positions. Update refreshes the
 * texts, icons and fire button every frame, but ticks the timer only while GameRecord reports
 * active play. Button handlers either raise flags in GameRecord (fire, reload, switch) or call
 * GunController to change position and posture. Enemies lower health through DecreaseHealthfactor,
 * and health at zero spawns the failure panel, while MissionCompleted spawns the success panel.
 * Popups are loaded from Resources and parented under the GamePlayUICanvas object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class UIController : MonoBehaviour {

		public Button btn1;
		public Button btn2;
		public Button btnUp;
		public Button btnDn;
		/// <summary>
		/// True while in the down posture, which btnDnfunc sets. It blocks firing and all health
		/// loss.
		/// </summary>
		private bool saftyFlag;
		
		
		public Button firebutton;
		public Text timeRemaining_txt;
		/// <summary>
		/// Current firing position, from 1 to 3, changed by button1 and button2.
		/// </summary>
		private int index=1;
		/// <summary>
		/// Seconds left on the countdown. Start recomputes it from the selected level.
		/// </summary>
		private float timeRemaining=60;
		private string minutes;
		private string seconds;
		public Slider Helth;
		public Text medipackCount;
		public Text healthCount;
		private soundManager _refsoundManager;
		public Image blood;
		public Button medikitBtn;
		
		
		public Text bulletcounttxt;
		public Image[] BulletImgs;
		
		/// <summary>
		/// Bullets is what remains in the clip, and Totalbullets is the clip size that bulletupdate
		/// picks for the selected gun.
		/// </summary>
		private float Totalbullets,Bullets;
		
		/// <summary>
		/// Medipack count captured at Start and shown as the denominator of the medipack text.
		/// </summary>
		private int totalmedikits;
	
		
		
		private GunController _refGunController;

		public Text enemycount;

		

		void Start()
		{
				_refsoundManager= GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
				blood.gameObject.SetActive(false);
				
				if(GameRecord.SelectedLevel != 1)
				{
				// For example, level 3 gives 60 + 3*15 = 105 seconds, while level 1 keeps exactly
				// 60.
				timeRemaining =timeRemaining+ (GameRecord.SelectedLevel *15);
				
				}else if(GameRecord.SelectedLevel == 1)
				{
						timeRemaining =60;
				}
			
				index = 1;
				// Position 1 is the starting position, so the button that leads to it starts
				// disabled.
				btn1.interactable = false;
				_refGunController = FindObjectOfType<GunController>();
				
				

		btnUp.gameObject.SetActive(false);
		btnDn.gameObject.SetActive(true);

		saftyFlag = false;
				// Fills the clip for the selected gun before the icons below are drawn from
				// Bullets.
				bulletupdate();
				
				StartPopUp();
				
				// Icon 0 is never toggled. Icons 1 to Bullets are shown and the rest hidden, so
				// Bullets must stay below BulletImgs.Length for the indexing to hold.
				for(int i =1; i < BulletImgs.Length; i++)
				{
						BulletImgs[i].gameObject.SetActive(false);
						
				}
				
				for(int i = 1; i <= (int)Bullets; i++)
				{
						 BulletImgs[i].gameObject.SetActive(true);
				}
				
				medikitBtn.interactable=false;
				totalmedikits = StoreRecord.CollectedMedipacks;
				
				
				//time:: 60s+ (level number*15s)

		}
		
		
		void Update()
		{
			
				if (GameRecord.gameStarts  && !GameRecord.gamePaused && !GameRecord.gameFailed && !GameRecord.gameCompleted)
		{
				// Timer math only runs while the game has started and is not paused, failed or
				// completed.
				if (timeRemaining > 0)
				{
					timeRemaining -= Time.deltaTime;
					minutes =Mathf.Floor (timeRemaining/60).ToString("00");
						seconds =Mathf.Floor (timeRemaining%60).ToString("00");
				}
				
				else if (timeRemaining <= 0)
				{
						// Clamps the timer at zero and records in GameRecord.Intimecompleted that
						// time ran out.
						timeRemaining = 0;
						GameRecord.Intimecompleted = false;
				}
				// For example, 105.4 seconds gives minutes "01" (floor of 1.76) and seconds "45"
				// (floor of 45.4).
				minutes =Mathf.Floor (timeRemaining/60).ToString("00");
						seconds =Mathf.Floor (timeRemaining%60).ToString("00");
				timeRemaining_txt.text = minutes + " : " + seconds;
				}
				
				// A weapon swap elsewhere sets Swapflag. The clip is refilled for the new gun
				// once, and the flag is cleared.
				if(GameRecord.Swapflag)
				{
						bulletupdate();
						GameRecord.Swapflag = false;
				}
				
				
				// The blood overlay that DecreaseHealthfactor shows is hidden again at this
				// component's next Update, so it only flashes briefly.
				blood.gameObject.SetActive(false);
				
				bulletcounttxt.text = Bullets.ToString();
				
				for(int i =1; i < BulletImgs.Length; i++)
				{
						BulletImgs[i].gameObject.SetActive(false);
						
				}
				
				for(int i = 1; i <= (int)Bullets; i++)
				{
						 BulletImgs[i].gameObject.SetActive(true);
				}
				medipackCount.text = StoreRecord.CollectedMedipacks.ToString() + "/" + totalmedikits.ToString();
				healthCount.text = Helth.value.ToString()+"%";
				
				// Publishes the slider value so other code can read health through GameRecord.
				GameRecord.Health = Helth.value;
				
				enemycount.text = "Enemies: " + GameRecord.tolalEnemies.ToString();
				
				// No firing while in the down posture, nor while a reload is on its way.
				if(saftyFlag)
				{
					firebutton.interactable=false;
				}else if(!saftyFlag && !IsInvoking("bulletupdate"))
				{
					firebutton.interactable=true;
				}
		}

		
		/// <summary>
		/// Sets the clip size from the selected gun's StoreRecord value, where gun 5 holds a single
		/// shot, then fills the clip and enables firing. Any other gun number leaves Totalbullets
		/// as it was. Invoke also runs this method 3 seconds after a reload starts.
		/// </summary>
		void bulletupdate()
		{
				if (GameRecord.SelectedGun == 1)
				{
						Totalbullets = StoreRecord.Clipsize_1;
				}
				else if (GameRecord.SelectedGun == 2)
				{
						Totalbullets = StoreRecord.Clipsize_2;
				}
				else if (GameRecord.SelectedGun == 3)
				{
						Totalbullets = StoreRecord.Clipsize_3;
				}
				else if (GameRecord.SelectedGun == 4)
				{
						Totalbullets = StoreRecord.Clipsize_4;
				}
				else if (GameRecord.SelectedGun == 5)
				{
						Totalbullets = 1;
				}
				
				firebutton.interactable = true;
				Bullets = Totalbullets;
				
		}

		/// <summary>
		/// Spends one bullet and sets GameRecord.FireButton only when rounds remain and FireButton
		/// is 0. Otherwise, including a press while FireButton is still 1, it disables firing,
		/// flags a reload and schedules the refill.
		/// </summary>
		public void FireButtonFunc()
		{
				if(Bullets > 0 &&(GameRecord.FireButton==0))
				{
					Bullets--;
					GameRecord.FireButton=1;
				}else
				{
						firebutton.interactable = false;
						ReloadButtonFunc();
						this.Invoke("bulletupdate", 3f);
				}
		}

		public void ReloadButtonFunc()
		{
				GameRecord.ReloadButton = 1;
		}
		
		public void SwitchButtonFunc()
		{
				GameRecord.SwithButton = 1;
		}

		/// <summary>
		/// Steps the firing position back by one (3 to 2, 2 to 1) through GunController, and at
		/// position 1 only resets the posture. Mission 1 allows only positions 1 and 2, so arriving
		/// at position 2 there disables the forward button.
		/// </summary>
		public void button1()
		{
		if(index ==2)
		{
					_refGunController.Position1Func();
					index =1;
					btn1.interactable =false;
					btn2.interactable = true;
		}
		else if(index==3)
		{
			_refGunController.Position2Func();

					index =2;
					
					if(GameRecord.SelectedMission==1)
					{
							btn2.interactable = false;
					btn1.interactable = true;
					}else
					{
					
					btn2.interactable = true;
					btn1.interactable = true;
					}
		}
			// Every press restores the up-posture buttons and clears saftyFlag, without calling
			// upPos.
			btnUp.gameObject.SetActive(false);
		btnDn.gameObject.SetActive(true);

		saftyFlag = false;
		}



/// <summary>
/// Steps the firing position forward by one. Mission 1 stops at position 2, and nothing moves from
/// position 3.
/// </summary>
public void button2()
{
if(index == 1)
{
			_refGunController.Position2Func();
					index =2;
					if(GameRecord.SelectedMission==1)
					{
							btn2.interactable = false;
					btn1.interactable = true;
					}else
					{
					
					btn2.interactable = true;
					btn1.interactable = true;
					}
					
}
else if (index == 2)
{
	if(GameRecord.SelectedMission!=1)
	{	
			
			_refGunController.Position3Func();
					index =3;
					btn2.interactable = false;
					btn1.interactable = true;
	}
}

	btnUp.gameObject.SetActive(false);
		btnDn.gameObject.SetActive(true);

		saftyFlag = false;
}


		/// <summary>
		/// Pausing freezes this timer and enemy fire, shows an ad through the UnityAdsImplement on
		/// the object named GPA, and spawns the Pause prefab.
		/// </summary>
		public void pauseButton()
		{
		GameRecord.gamePaused = true;
		
		GameObject.Find("GPA").GetComponent<UnityAdsImplement>().showAd();
		 
		GameObject pause =  Instantiate (Resources.Load ("Pause"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
		pause.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;

		// Each popup sits at local position (1,1,1) with unit scale under the canvas.
		pause.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
		pause.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);
		}
		
		
		
		
			public void Btnupfunc()
			{

				btnUp.gameObject.SetActive(false);
				btnDn.gameObject.SetActive(true);

				saftyFlag = false;
				_refGunController.upPos();
				
				
			}

			/// <summary>
			/// Only this posture toggle sets saftyFlag, which both disables firing in Update and
			/// makes the player immune to damage.
			/// </summary>
			public void btnDnfunc()
			{


				btnUp.gameObject.SetActive(true);
				btnDn.gameObject.SetActive(false);

				saftyFlag = true;
				_refGunController.dnPos();
				
			}

		/// <summary>
		/// A direct 15-point hit followed by the armor-based loss in DecreaseHealthfactor. For
		/// example, health 100 with no armor drops to 85 and then to 83.25.
		/// </summary>
		public void decresehealth()
		{
				if (saftyFlag == false)
				{
					Helth.value -=15;
					DecreaseHealthfactor();
				}
		}
		
/// <summary>
/// Each enemy shot calls this. Armor 1, 2 or 3 removes 1.5, 1 or 0.5 points, and anything else
/// removes 1.75. The loss and blood flash apply only above zero and outside the down posture, but
/// the checks below run on every call.
/// </summary>
public void DecreaseHealthfactor()
{
		
		if(Helth.value >0 && saftyFlag==false)
{
blood.gameObject.SetActive(true);
_refsoundManager.PlayerDamageFunc();

		if(StoreRecord.EquipedArmor == 1)
	{
		
				Helth.value -=1.5f;
	}else if(StoreRecord.EquipedArmor == 2)
	{
		
				Helth.value -=1;
		
	}
	else if(StoreRecord.EquipedArmor == 3)
	{
		
				Helth.value -=0.5f;
		
	}else
	{
		
				Helth.value-=1.75f;
	}
}

	// For example, health 50.5 with no armor falls to 48.75, which enables the medikit button if
	// any medipacks remain.
	if(Helth.value<=50 && StoreRecord.CollectedMedipacks >0)
		{
		medikitBtn.interactable = true;
		}
		
	// At zero or below the mission fails and the failure panel appears. GameRecord.videoCounter
	// rises to at most 4, and the reward popup appears only when the rewardedVideo placement is
	// ready.
	if(Helth.value<=0 )
	{

 		GameRecord.gameFailed = true;
		GameObject MeFailed =  Instantiate (Resources.Load ("MissionFailed"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
		MeFailed.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;
		
		MeFailed.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
		MeFailed.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);
				if(GameRecord.videoCounter<4)
				{
				
				GameRecord.videoCounter++;
				}
		
		if (Advertisement.IsReady("rewardedVideo"))
		{
				GameObject AwardPopUp =  Instantiate (Resources.Load ("AwardPopUp"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
				AwardPopUp.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;
		
				AwardPopUp.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
				AwardPopUp.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);	
		}
		
	}
}
	
		/// <summary>
		/// Refills health to the slider maximum and spends one medipack, never letting the count go
		/// below zero.
		/// </summary>
		public void HelthButton()
		{
				Helth.value = Helth.maxValue;
				medikitBtn.interactable = false;
				StoreRecord.CollectedMedipacks -=1;
				
				if(StoreRecord.CollectedMedipacks <= 0)
				{
					StoreRecord.CollectedMedipacks= 0;
				}
		}
		
		/// <summary>
		/// Keeps the game unstarted while the Objective popup shows, so the timer and enemies wait
		/// until gameStarts is set true again.
		/// </summary>
		public void StartPopUp()
		{
				
			GameRecord.gameStarts = false;
			 GameObject pop =  Instantiate (Resources.Load ("Objective"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
		pop.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;
		
		pop.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
		pop.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);
		}
		

		/// <summary>
		/// Called when the last enemy is removed. It plays the completion sound, marks completion,
		/// and adds the rate popup only when GameRecord.RateUsFlag is set.
		/// </summary>
		public void MissionCompleted()
		{
				_refsoundManager.MissionCompleteSoundFunc();
				GameRecord.gameCompleted = true;
				
				GameObject  MissionComp = Instantiate (Resources.Load ("MissionCompleted"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
				MissionComp.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;
				
				MissionComp.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
				MissionComp.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);
				
				if(GameRecord.RateUsFlag)
				{
				GameObject RatePopUp =  Instantiate (Resources.Load ("RateUsPopUp"),new Vector3(0f,0f,0f),Quaternion.Euler(0f,0f,0f)) as GameObject;
				RatePopUp.transform.parent = GameObject.Find ("GamePlayUICanvas").transform;
				
				RatePopUp.GetComponent <RectTransform> ().localPosition = new Vector3 (1f,1f,1f);
				RatePopUp.GetComponent <RectTransform> ().localScale = new Vector3 (1f,1f,1f);
				}
		}


}
