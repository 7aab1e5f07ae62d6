/*
 * Runs one round of a wave game. Awake maps the PlayerPrefs "bolum" value to tiered round settings
 * and a weapon-based "atak" value, writes them back to PlayerPrefs, and Start reads them into
 * fields and starts a spawn chain that keeps rescheduling itself. Other objects report through the
 * static gm instance: canDusur lowers can and can end the round with Fail, and dusmanoldu counts
 * kills. Update calls Win once kills reach HedefDusmanSayisi, and Win and Fail share the bitti
 * flag so only the first ending pays into "para" and shows the final menu. Button handlers pause,
 * resume or load scenes, restoring Time.timeScale first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the current instance so other scripts can call canDusur and dusmanoldu
	/// without a reference; each scene load replaces it.
	/// </summary>
	public static GameManager gm;
	public GameObject[] splater;
	private float kazanilanpara=0f;
	/// <summary>
	/// Static, so it keeps its value across a scene reload; Start zeroes it along with oyunaktif.
	/// </summary>
	public static int olendusmanSayisi;
	public GameObject[] Zombi;
	public Transform[] ZombiPos;
	public int HedefDusmanSayisi;
	public int cikmazamani;
	/// <summary>
	/// Index of the last used ZombiPos entry; because it starts at 0, the first spawn avoids index
	/// 0 whenever there are several points.
	/// </summary>
	private int oldpos;
	public static bool oyunaktif;
	public Slider canSlider;
	public Text canT,SayiT,olendusmanT,hedefdusmanT,kazanilanparaT,toplamParaT;
	public GameObject basarili,basarisiz,nexlevelButon,levelButon,finalmenu,pausemenu;
	public float can;
	/// <summary>
	/// Counts spawned zombies, which is separate from olendusmanSayisi (kills); spawning stops when
	/// it reaches HedefDusmanSayisi.
	/// </summary>
	private int cikanzombiler=0;
	public GameObject[] gameObjects;
	/// <summary>
	/// Guards Win and Fail so that whichever runs first is the only one that pays out and shows
	/// results.
	/// </summary>
	bool bitti = false;
	AudioSource ses;
	public AudioClip finalses;
	void Awake () {
		gm = this;


		// Each branch writes settings for one bolum or a five-level range (6-10, 11-15, up to
		// 86-90). A bolum outside 1-90 matches none, so the values left in PlayerPrefs from
		// earlier play are used. Start reads these back, which relies on Awake running before
		// Start.
		if (PlayerPrefs.GetInt ("bolum") == 1) {
			PlayerPrefs.SetFloat ("zombiguc", 5f);//saldiri gucu
			PlayerPrefs.SetFloat ("can", 100);//caný
			PlayerPrefs.SetInt ("hedefdusman", 7); // hedef dusman sayisi
			PlayerPrefs.SetInt ("cikmazamani", 1); // dusmanlarýn cýkma zamanlari
		} 
		else if (PlayerPrefs.GetInt ("bolum") == 2) {
			PlayerPrefs.SetFloat ("zombiguc", 5f);
			PlayerPrefs.SetFloat ("can", 100);
			PlayerPrefs.SetInt ("hedefdusman", 10);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum") == 3) {
			PlayerPrefs.SetFloat ("zombiguc", 6f);
			PlayerPrefs.SetFloat ("can", 100);
			PlayerPrefs.SetInt ("hedefdusman", 12);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum") == 4) {
			PlayerPrefs.SetFloat ("zombiguc", 6f);
			PlayerPrefs.SetFloat ("can", 100);
			PlayerPrefs.SetInt ("hedefdusman", 12);
			PlayerPrefs.SetInt ("cikmazamani", 1);
		}

		else if (PlayerPrefs.GetInt ("bolum") == 5) {
			PlayerPrefs.SetFloat ("zombiguc", 15f);
			PlayerPrefs.SetFloat ("can", 100);
			PlayerPrefs.SetInt ("hedefdusman", 14);
			PlayerPrefs.SetInt ("cikmazamani", 1);
		}

		else if (PlayerPrefs.GetInt ("bolum")>5 && PlayerPrefs.GetInt ("bolum")<=10) {
			PlayerPrefs.SetFloat ("zombiguc", 8f);
			PlayerPrefs.SetFloat ("can", 100);
			PlayerPrefs.SetInt ("hedefdusman", 15);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>10 && PlayerPrefs.GetInt ("bolum")<=15) {
			PlayerPrefs.SetFloat ("zombiguc", 8f);
			PlayerPrefs.SetFloat ("can", 120);
			PlayerPrefs.SetInt ("hedefdusman", 16);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>15 && PlayerPrefs.GetInt ("bolum")<=20) {
			PlayerPrefs.SetFloat ("zombiguc", 8f);
			PlayerPrefs.SetFloat ("can", 120);
			PlayerPrefs.SetInt ("hedefdusman", 12);
			PlayerPrefs.SetInt ("cikmazamani", 1);
		}

		else if (PlayerPrefs.GetInt ("bolum")>20 && PlayerPrefs.GetInt ("bolum")<=25) {
			PlayerPrefs.SetFloat ("zombiguc", 8f);
			PlayerPrefs.SetFloat ("can", 120);
			PlayerPrefs.SetInt ("hedefdusman", 18);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>25 && PlayerPrefs.GetInt ("bolum")<=30) {
			PlayerPrefs.SetFloat ("zombiguc", 8f);
			PlayerPrefs.SetFloat ("can", 120);
			PlayerPrefs.SetInt ("hedefdusman", 19);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>30 && PlayerPrefs.GetInt ("bolum")<=35) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 140);
			PlayerPrefs.SetInt ("hedefdusman", 21);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>35 && PlayerPrefs.GetInt ("bolum")<=40) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 145);
			PlayerPrefs.SetInt ("hedefdusman", 24);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>40 && PlayerPrefs.GetInt ("bolum")<=45) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 145);
			PlayerPrefs.SetInt ("hedefdusman", 20);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>45 && PlayerPrefs.GetInt ("bolum")<=50) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 145);
			PlayerPrefs.SetInt ("hedefdusman", 22);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>50 && PlayerPrefs.GetInt ("bolum")<=55) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 145);
			PlayerPrefs.SetInt ("hedefdusman", 26);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>55 && PlayerPrefs.GetInt ("bolum")<=60) {
			PlayerPrefs.SetFloat ("zombiguc", 9f);
			PlayerPrefs.SetFloat ("can", 145);
			PlayerPrefs.SetInt ("hedefdusman", 22);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>60 && PlayerPrefs.GetInt ("bolum")<=65) {
			PlayerPrefs.SetFloat ("zombiguc", 10f);
			PlayerPrefs.SetFloat ("can", 160);
			PlayerPrefs.SetInt ("hedefdusman", 23);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>65 && PlayerPrefs.GetInt ("bolum")<=70) {
			PlayerPrefs.SetFloat ("zombiguc", 10f);
			PlayerPrefs.SetFloat ("can", 160);
			PlayerPrefs.SetInt ("hedefdusman", 25);
			PlayerPrefs.SetInt ("cikmazamani", 1);
		}

		else if (PlayerPrefs.GetInt ("bolum")>70 && PlayerPrefs.GetInt ("bolum")<=75) {
			PlayerPrefs.SetFloat ("zombiguc",10f);
			PlayerPrefs.SetFloat ("can", 160);
			PlayerPrefs.SetInt ("hedefdusman", 30);
			PlayerPrefs.SetInt ("cikmazamani", 2);
		}

		else if (PlayerPrefs.GetInt ("bolum")>75 && PlayerPrefs.GetInt ("bolum")<=80) {
			PlayerPrefs.SetFloat ("zombiguc", 11f);
			PlayerPrefs.SetFloat ("can", 170);
			PlayerPrefs.SetInt ("hedefdusman", 30);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>80 && PlayerPrefs.GetInt ("bolum")<=85) {
			PlayerPrefs.SetFloat ("zombiguc", 11f);
			PlayerPrefs.SetFloat ("can", 170);
			PlayerPrefs.SetInt ("hedefdusman", 30);
			PlayerPrefs.SetInt ("cikmazamani", 3);
		}

		else if (PlayerPrefs.GetInt ("bolum")>85 && PlayerPrefs.GetInt ("bolum")<=90) {
			PlayerPrefs.SetFloat ("zombiguc", 12f);
			PlayerPrefs.SetFloat ("can", 170);
			PlayerPrefs.SetInt ("hedefdusman", 30);
			PlayerPrefs.SetInt ("cikmazamani", 4);
		}




		// The math is integer before the float conversion: aktifsilah 5 gives 5*2+20 = 30.
		float tabanatak = (PlayerPrefs.GetInt("aktifsilah") * 2) + 20;

		PlayerPrefs.SetFloat ("atak", tabanatak);

		// These two weapon indices get double: aktifsilah 3 gives 26, stored as 52; 9 gives 38,
		// stored as 76.
		if (PlayerPrefs.GetInt ("aktifsilah") == 3 || PlayerPrefs.GetInt ("aktifsilah") == 9) {
			PlayerPrefs.SetFloat ("atak", tabanatak * 2);

		}

			
	}
	// Use this for initialization
	void Start () {

		// A stored 0, or no key at all since GetInt then returns 0, plays sound; any other value
		// mutes everything through the global listener volume.
		if (PlayerPrefs.GetInt ("music") == 0) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0;
		}

		AdmobMIRETRA._showBanner ();
		AdmobMIRETRA_Interstitial._isAdLoaded ();


		bitti = false;
		ses = this.gameObject.GetComponent<AudioSource> ();
		can = PlayerPrefs.GetFloat ("can");
		cikmazamani = PlayerPrefs.GetInt ("cikmazamani");
		HedefDusmanSayisi = PlayerPrefs.GetInt ("hedefdusman");

		pausemenu.SetActive (false);



		finalmenu.SetActive (false);
		basarili.SetActive (false);
		basarisiz.SetActive (false);
		nexlevelButon.SetActive (false);
		levelButon.SetActive (false);
		// Statics keep their values across scene reloads, so the counters and oyunaktif are reset
		// here for the new round.
		cikanzombiler = 0;
		oyunaktif = true;
		oldpos = 0;
		olendusmanSayisi = 0;
		// Starts the spawn chain; the int delay is taken as seconds, and each ZombiCikar call
		// schedules the next.
		Invoke ("ZombiCikar", cikmazamani);
		canSlider.maxValue = can;
		canSlider.value = can;
		canT.text = "" + (int)can;
		SayiT.text = "" + olendusmanSayisi + " / " + HedefDusmanSayisi;
		kazanilanpara = 0f;
	
	}

	// Update is called once per frame
	void Update () {
			// Stays true on every frame after the target is reached, so Win is scheduled again
			// each frame; the bitti flag makes only the first call act.
			if (olendusmanSayisi >= HedefDusmanSayisi) {
				oyunaktif = false;
				Invoke ("Win", 1.5f);
			}
		
		
	}

	private void ZombiCikar()
	{
		// Once oyunaktif is false the chain ends, because no further Invoke is scheduled.
		if (oyunaktif) {
			if (cikanzombiler < HedefDusmanSayisi) {
				// The integer Range excludes the upper bound, so every index of ZombiPos can come
				// up.
				int rndmPos = Random.Range (0, ZombiPos.Length);
				// Retries synchronously until a different spawn point than the last one comes up;
				// with a single spawn point there is no other, so it is used again.
				if (rndmPos == oldpos && ZombiPos.Length > 1)
					ZombiCikar ();//posizyon aynýsa tekrar pozisyon bul
				else {
					// The next spawn is queued before this one is created, keeping a steady
					// interval of cikmazamani seconds.
					Invoke ("ZombiCikar", cikmazamani);
					int rndmZombi = Random.Range (0, Zombi.Length);
					oldpos = rndmPos;
					cikanzombiler++;
					Instantiate (Zombi [rndmZombi], ZombiPos [rndmPos].position, ZombiPos [rndmPos].rotation);
				}
			}
		}
	}
	public void canDusur(float playercandus)
	{
		// can may go below zero before the check; it is clamped to 0 only when this hit ends the
		// round.
		can -= playercandus;
		// The oyunaktif test stops a second hit at zero from scheduling Fail or sweeping again. It
		// also keeps a loss from starting after a win has already set oyunaktif false.
		if(can <= 0 && oyunaktif)
		{
			oyunaktif = false;
			can = 0;
			Invoke ("Fail", 1.5f);
			// Removes every active object tagged "Dummie" right away, while the result screen
			// waits 1.5 seconds.
			DestroyAllObjects ();
		}

		// A splatter is created on every hit, including the fatal one.
		int rndmSplater = Random.Range (0, splater.Length);
		Instantiate (splater [rndmSplater]);
	

		canSlider.value = can;
		canT.text = "" + (int)can;

	}

	public void dusmanoldu()
	{
		olendusmanSayisi++;
		SayiT.text = "" + olendusmanSayisi + " / " + HedefDusmanSayisi;
	}

	public void Win()
	{
		if (!bitti) {
			ses.PlayOneShot (finalses);
			bitti = true;
			// Pays bolum*100 plus kills on top of the stored "para": bolum 3 with 12 kills adds
			// 312.
			int money = PlayerPrefs.GetInt ("bolum") * 100 + olendusmanSayisi + PlayerPrefs.GetInt ("para");
			PlayerPrefs.SetInt ("para", money);
			kazanilanpara = (PlayerPrefs.GetInt ("bolum") * 100)  + olendusmanSayisi;
			// Only winning the highest unlocked level raises "level", so replaying an earlier
			// bolum unlocks nothing.
			if (PlayerPrefs.GetInt ("bolum") == PlayerPrefs.GetInt ("level")) {//aktif level bölüme eþitse..
				int level = PlayerPrefs.GetInt ("level") + 1;
				PlayerPrefs.SetInt ("level", level);
			}
			textCek ();
			basarili.SetActive (true);
			nexlevelButon.SetActive (true);
			finalmenu.SetActive (true);
			AdmobMIRETRA_Interstitial._showInterstitial ();
		}

	}

	public void Fail()
	{
		if (!bitti) {
			bitti = true;
			ses.PlayOneShot (finalses);
			// A loss pays a tenth of the per-level amount: bolum 3 with 5 kills adds 30+5 = 35.
			int money = PlayerPrefs.GetInt ("bolum") * 10 + olendusmanSayisi + PlayerPrefs.GetInt ("para");
			PlayerPrefs.SetInt ("para", money);
			kazanilanpara = (PlayerPrefs.GetInt ("bolum") * 10) + olendusmanSayisi;
			textCek ();
			basarisiz.SetActive (true);
			levelButon.SetActive (true);
			finalmenu.SetActive (true);
			AdmobMIRETRA_Interstitial._showInterstitial ();
		}
	}
	/// <summary>
	/// Must run after "para" and kazanilanpara are updated so the results screen shows the new
	/// totals.
	/// </summary>
	private void textCek()
	{
		olendusmanT.text = "" + olendusmanSayisi;
		hedefdusmanT.text = "" + HedefDusmanSayisi;
		kazanilanparaT.text = "" + kazanilanpara;
		toplamParaT.text = "" + PlayerPrefs.GetInt ("para");

	}


	private void DestroyAllObjects()
	{
		// Only active objects carrying this exact tag are found; the array is overwritten on each
		// call.
		gameObjects =GameObject.FindGameObjectsWithTag ("Dummie");//bütün gameObjectleri geçici diziye aktarýr

		for (int i = 0; i<gameObjects.Length;i++)
		{
			Destroy (gameObjects [i]);
		}
	}

	public void pausebuton()
	{
		pausemenu.SetActive (true);
		// A zero time scale also holds pending Invoke timers, so spawning and a delayed Win or
		// Fail wait until resume.
		Time.timeScale = 0;
	}

	public void devamEtbuton()
	{
		Time.timeScale = 1;
		pausemenu.SetActive (false);
	}

	public void yenidenOynaButon()
	{
		// Loading a scene does not reset Time.timeScale, so it is restored first in case the game
		// was paused.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}



	public void anamenubuton()
	{
		Time.timeScale = 1;
		// "Menu" is loaded with "menu" set to 0 here and to 3 by NextButton; that value is the
		// only difference between the two handlers.
		PlayerPrefs.SetInt ("menu", 0);
		Application.LoadLevel ("Menu");
	}

	public void NextButton()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("menu", 3);
		Application.LoadLevel ("Menu");
	}



	}
