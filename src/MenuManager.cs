/*
 * Drives the game's main menu: it seeds missing PlayerPrefs defaults, switches panels from a
 * stored menu code, runs a weapon store and a level picker, toggles audio and sensitivity, and
 * credits rewarded-ad payouts. Persistent state lives in PlayerPrefs keys such as "menu",
 * "weapon", "aktifsilah", "level", "para", "odul", "bolum", "music", "sound" and "hassasiyet". The
 * cached "menu" field is shared by menudegis, okButon and bolumsecButon. Start must seed the
 * defaults before the refresh methods read them, and every button handler writes PlayerPrefs first
 * and then calls the matching refresh method to redraw the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Public methods are handlers for menu buttons and the slider, and their int arguments pick a menu
/// code, weapon slot or level.
/// </summary>
public class MenuManager : MonoBehaviour {

    public Slider hassasiyetSlider;

    // Sahneler
    public GameObject asker;
    /// <summary>
    /// Scene-select panel, shown for menu codes 3, 4 and 5, each of which also shows one of sahne1,
    /// sahne2 or sahne3.
    /// </summary>
    public GameObject sahnesec;
    public GameObject sahne1;
    public GameObject sahne2;
    public GameObject sahne3;
    public GameObject levelsec;
    public GameObject levelsahne1;
    public GameObject levelsahne2;
    public GameObject levelsahne3;
    public GameObject store;
    public GameObject videoizle;
    public GameObject settings;
    public GameObject loadingmenu;
    //Mağaza
    // Silah alma
    public GameObject[] SEC;
    /// <summary>
    /// SEC, BUY, LOCK, Fiyat and FiyatText are indexed by weapon slot from 1 up to SEC.Length - 1,
    /// and slot 0 is never read by the loops, so each array needs at least SEC.Length entries.
    /// </summary>
    public GameObject[] BUY;
    public GameObject[] LOCK;
    public int[] Fiyat;
    public Text[] FiyatText;
    //Ses
    public AudioClip buton;
    AudioSource ses;
    //Para
    public Text paratext;
    public Text leveltext;
    public Text odultext;
    //Level
    public GameObject[] Leveller;
    public Sprite aktif;
    public Sprite pasif;
    public Sprite sahne2aktif;
    public Sprite sahne2pasif;
    public Sprite sahne3aktif;
    public Sprite sahne3pasif;

    /// <summary>
    /// Cached copy of the "menu" PlayerPrefs value, refreshed in menudegis and read by okButon and
    /// bolumsecButon.
    /// </summary>
    int menu;
    public ScrollRect scroll;

    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite soundOn;
    public Sprite SoundOff;

    public Image musicimg;
    public Image soundimg;

    // Use this for initialization
    void Start () {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a stored 0 is treated as first run
        // and replaced with 0.8.
        if (PlayerPrefs.GetFloat("hassasiyet") == 0)
        {
            PlayerPrefs.SetFloat("hassasiyet",0.8f);
        }
        hassasiyetSlider.minValue = 0.5f;
        hassasiyetSlider.maxValue = 1.5f;
        hassasiyetSlider.value = PlayerPrefs.GetFloat("hassasiyet");
        // Invoke delays, used here and in levelButon, run on scaled time and would never fire
        // while the time scale is 0.
        Time.timeScale = 1;
        loadingmenu.SetActive(false);
        // The weapon count, unlocked level and active weapon all start at 1, because every loop in
        // this class begins at index 1.
        if (PlayerPrefs.GetInt("weapon") == 0)
        {
            PlayerPrefs.SetInt("weapon", 1);
        }
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
        }
        if (PlayerPrefs.GetInt("aktifsilah") == 0)
        {
            PlayerPrefs.SetInt("aktifsilah", 1);
        }
        scroll = scroll.GetComponent<ScrollRect>();
        ses = GetComponent<AudioSource>();
        // The menu code persists in PlayerPrefs, so reloading this scene reopens whichever panel
        // was last chosen.
        menu = PlayerPrefs.GetInt("menu");
        menudegis();
        // Normalized position (1,1) puts the scroll view at its top-right end.
        scroll.normalizedPosition = new Vector2(1, 1);
        leveltext.text = "" + PlayerPrefs.GetInt("level");
        silahKontrol();
        levelkontrol();
        musickontrol();
        soundkontrol();
        odultextkontrol();
        // Starts a loop that keeps rehiding the banner for as long as this component is alive.
        bannerKapat();
    }
    public void bannerKapat()
    {
        // Hides the banner through AdmobVNTIS and reschedules itself, so it runs again every 5
        // seconds.
        AdmobVNTIS._hideBanner();
        Invoke("bannerKapat",5);
    }
    /// <summary>
    /// Sets the ad reward "odul" from the number of owned weapons, for example weapon 4 gives 2000,
    /// and shows it as "+2000". For a count outside 1 to 13 the previous "odul" stays and is shown.
    /// </summary>
    void odultextkontrol()
    {
        if (PlayerPrefs.GetInt("weapon") == 1)
        {
            PlayerPrefs.SetInt("odul", 500);
        }
        if (PlayerPrefs.GetInt("weapon") == 2)
        {
            PlayerPrefs.SetInt("odul", 1000);
        }
        if (PlayerPrefs.GetInt("weapon") == 3)
        {
            PlayerPrefs.SetInt("odul", 1500);
        }
        if (PlayerPrefs.GetInt("weapon") == 4)
        {
            PlayerPrefs.SetInt("odul", 2000);
        }
        if (PlayerPrefs.GetInt("weapon") == 5)
        {
            PlayerPrefs.SetInt("odul", 2200);
        }
        if (PlayerPrefs.GetInt("weapon") == 6)
        {
            PlayerPrefs.SetInt("odul", 2500);
        }
        if (PlayerPrefs.GetInt("weapon") == 7)
        {
            PlayerPrefs.SetInt("odul", 2750);
        }
        if (PlayerPrefs.GetInt("weapon") == 8)
        {
            PlayerPrefs.SetInt("odul", 3000);
        }
        if (PlayerPrefs.GetInt("weapon") == 9)
        {
            PlayerPrefs.SetInt("odul", 3200);
        }
        if (PlayerPrefs.GetInt("weapon") == 10)
        {
            PlayerPrefs.SetInt("odul", 3400);
        }
        if (PlayerPrefs.GetInt("weapon") == 11)
        {
            PlayerPrefs.SetInt("odul", 3600);
        }
        if (PlayerPrefs.GetInt("weapon") == 12)
        {
            PlayerPrefs.SetInt("odul", 3800);
        }
        if (PlayerPrefs.GetInt("weapon") == 13)
        {
            PlayerPrefs.SetInt("odul", 4000);
        }
        odultext.text = "+" + PlayerPrefs.GetInt("odul");
    }
    public void menuButonlari(int menuney)
    {
        // Stores the requested menu code before menudegis, because menudegis reads the code back
        // from PlayerPrefs rather than taking it as an argument.
        PlayerPrefs.SetInt("menu", menuney);
        ses.PlayOneShot(buton);
        menudegis();
    }

    /// <summary>
    /// Enables the panels that match the menu code and disables the rest. 0 is the soldier screen,
    /// 1 the store, 2 the video panel, 3 to 5 scene select with sahne1, sahne2 or sahne3, and 6 the
    /// settings. Any other code matches no branch and leaves every panel as it was. The loading
    /// panel is never touched here.
    /// </summary>
    void menudegis()
    {
        scroll.normalizedPosition = new Vector2(1, 1);
        menu = PlayerPrefs.GetInt("menu");
        if(menu==0)
        {
            asker.SetActive(true);
            sahnesec.SetActive(false);
            sahne1.SetActive(false);
            sahne2.SetActive(false);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(false);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 1)
        {
            asker.SetActive(false);
            sahnesec.SetActive(false);
            sahne1.SetActive(false);
            sahne2.SetActive(false);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(true);
            videoizle.SetActive(false);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 2)
        {
            asker.SetActive(false);
            sahnesec.SetActive(false);
            sahne1.SetActive(false);
            sahne2.SetActive(false);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(true);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 3)//BÖLÜM SEC
        {
            asker.SetActive(false);
            sahnesec.SetActive(true);
            sahne1.SetActive(true);
            sahne2.SetActive(false);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(false);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 4)
        {
            asker.SetActive(false);
            sahnesec.SetActive(true);
            sahne1.SetActive(false);
            sahne2.SetActive(true);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(false);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 5)
        {
            asker.SetActive(false);
            sahnesec.SetActive(true);
            sahne1.SetActive(false);
            sahne2.SetActive(false);
            sahne3.SetActive(true);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(false);
            settings.SetActive(false);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 6)
        {
            asker.SetActive(false);
            sahnesec.SetActive(false);
            sahne1.SetActive(false);
            sahne2.SetActive(false);
            sahne3.SetActive(false);
            levelsec.SetActive(false);
            store.SetActive(false);
            videoizle.SetActive(false);
            settings.SetActive(true);
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
    }

    /// <summary>
    /// Cycles through the three scene pages, 3 to 4 to 5 and back to 3, and does nothing when
    /// another menu is open.
    /// </summary>
    public void okButon()
    {
        if (menu == 3)
        {
            PlayerPrefs.SetInt("menu", 4);
            ses.PlayOneShot(buton);
            menudegis();
        }
        else if (menu == 4)
        {
            PlayerPrefs.SetInt("menu", 5);
            ses.PlayOneShot(buton);
            menudegis();
        }
        else if (menu == 5)
        {
            PlayerPrefs.SetInt("menu", 3);
            ses.PlayOneShot(buton);
            menudegis();
        }
    }

    /// <summary>
    /// Swaps scene select for level select and shows the level grid of the current scene page. When
    /// menu is not 3, 4 or 5, only levelsec is shown and no grid changes.
    /// </summary>
    public void bolumsecButon()
    {
        ses.PlayOneShot(buton);
        sahnesec.SetActive(false);
        levelsec.SetActive(true);
        if (menu == 3)
        {
            levelsahne1.SetActive(true);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(false);
        }
        if (menu == 4)
        {
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(true);
            levelsahne3.SetActive(false);
        }
        if (menu == 5)
        {
            levelsahne1.SetActive(false);
            levelsahne2.SetActive(false);
            levelsahne3.SetActive(true);
        }
            
    }
    /// <summary>
    /// Redraws the store from the owned count. With weapon = 3, slots 1 to 3 show SEC, slot 4 shows
    /// BUY with its lock hidden, and slots 5 and up show LOCK. The active weapon's SEC button is
    /// then hidden, since that weapon is already selected.
    /// </summary>
    public void silahKontrol()
    {
        for(int i=1; i<SEC.Length;i++)
        {
            if(i <= PlayerPrefs.GetInt("weapon"))
            {
                SEC[i].SetActive(true);
                LOCK[i].SetActive(false);
            }
            else
            {
                SEC[i].SetActive(false);
                LOCK[i].SetActive(true);
            }
            if (i == (PlayerPrefs.GetInt("weapon")+1))
            {
                BUY[i].SetActive(true);
                LOCK[i].SetActive(false);
            }
            else
            {
                BUY[i].SetActive(false);
            }
            SEC[PlayerPrefs.GetInt("aktifsilah")].SetActive(false);
            TextKontrol();
        }
    }
    /// <summary>
    /// Labels owned slots "Purchased" in yellow and the rest with "$" plus their Fiyat price, then
    /// shows the current money.
    /// </summary>
    void TextKontrol()
    {
        for (int i = 1; i < SEC.Length; i++)
        {
            if (i <= PlayerPrefs.GetInt("weapon"))
            {
                FiyatText[i].text = "Purchased";
                FiyatText[i].color = Color.yellow;
            }
            else
            {
                FiyatText[i].text ="$"+ Fiyat[i];
                FiyatText[i].color = Color.white;
            }
        }
        paratext.text = "" + PlayerPrefs.GetInt("para");
    }
    /// <summary>
    /// Only slot weapon+1 shows a BUY button, so a purchase raises the owned count by exactly one
    /// instead of setting it to s. Example: with para 1200 and Fiyat[4] = 1000, para becomes 200
    /// and weapon goes from 3 to 4. The reward text is refreshed because the reward depends on that
    /// count.
    /// </summary>
    public void SilahAlButon(int s)
    {
        ses.PlayOneShot(buton);
        if (PlayerPrefs.GetInt("para") >= Fiyat[s])
        {
            PlayerPrefs.SetInt("para", PlayerPrefs.GetInt("para") - Fiyat[s]);
            PlayerPrefs.SetInt("weapon", PlayerPrefs.GetInt("weapon") + 1);
            silahKontrol();
            odultextkontrol();
        }
        else
        {
            Debug.Log("para yok");
        }
    }
    /// <summary>
    /// Stores the chosen slot as the active weapon, and silahKontrol then hides that slot's SEC
    /// button.
    /// </summary>
    public void SilahSecButon(int a)
    {
        ses.PlayOneShot(buton);
        PlayerPrefs.SetInt("aktifsilah", a);
        silahKontrol();
    }

    /// <summary>
    /// Enables level buttons 1 through the unlocked level and labels them with their number, and
    /// blanks and disables the rest. Scene 2 opens only when level &gt; 30 and scene 3 only when
    /// level &gt; 60. For example, level 31 enables sahne2 but not sahne3.
    /// </summary>
    void levelkontrol()
    {
        for (int i = 1; i < Leveller.Length;i++)
        {
            if(i <= PlayerPrefs.GetInt("level"))
            {
                Leveller[i].GetComponent<Image>().sprite = aktif;
                Leveller[i].GetComponent<Button>().enabled = true;
                Leveller[i].GetComponentInChildren<Text>().text =""+i;
            }
            else
            {
                Leveller[i].GetComponent<Image>().sprite = pasif;
                Leveller[i].GetComponent<Button>().enabled = false;
                Leveller[i].GetComponentInChildren<Text>().text = "";
            }
        }
        if (PlayerPrefs.GetInt("level") <= 30)
        {
            sahne2.GetComponent<Image>().sprite = sahne2pasif;
            sahne2.GetComponent<Button>().enabled = false;
        }
        else
        {
            sahne2.GetComponent<Image>().sprite = sahne2aktif;
            sahne2.GetComponent<Button>().enabled = true;
        }
        if (PlayerPrefs.GetInt("level") <= 60)
        {
            sahne3.GetComponent<Image>().sprite = sahne3pasif;
            sahne3.GetComponent<Button>().enabled = false;
        }
        else
        {
            sahne3.GetComponent<Image>().sprite = sahne3aktif;
            sahne3.GetComponent<Button>().enabled = true;
        }
    }
    /// <summary>
    /// Saves the chosen level, shows the loading panel, and loads the scene one second later, so
    /// the panel appears before loading starts.
    /// </summary>
    public void levelButon(int bolum)
    {
        ses.PlayOneShot(buton);
        PlayerPrefs.SetInt("bolum", bolum);
        loadingmenu.SetActive(true);
        Invoke("sahneyukle", 1f);
    }
    /// <summary>
    /// Picks the scene from the saved level: 1 to 30 load Level1, 31 to 60 Level2, 61 to 90 Level3.
    /// A level of 91 or more loads nothing and leaves the loading panel showing.
    /// </summary>
    void sahneyukle()
    {
        if (PlayerPrefs.GetInt("bolum") < 31)
        {
            Application.LoadLevel("Level1");
        }
        else if (PlayerPrefs.GetInt("bolum") < 61)
        {
            Application.LoadLevel("Level2");
        }
        else if (PlayerPrefs.GetInt("bolum") < 91)
        {
            Application.LoadLevel("Level3");
        }
    }
    /// <summary>
    /// Music value 0 means on, which is also the value of a missing key, so music starts enabled.
    /// </summary>
    public void musicButon()
    {
        ses.PlayOneShot(buton);
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }
        musickontrol();

    }
    /// <summary>
    /// AudioListener.volume is global, so turning music off mutes every sound, button clicks
    /// included, and not only music.
    /// </summary>
    public void musickontrol()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            musicimg.sprite = musicOn;
        }
        else
        {
            musicimg.sprite = musicOff;
        }

        if (PlayerPrefs.GetInt("music") == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void soundButon()
    {
        ses.PlayOneShot(buton);
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        soundkontrol();

    }
    /// <summary>
    /// Only updates the icon. The "sound" flag has no other effect in this class.
    /// </summary>
    public void soundkontrol()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundimg.sprite = soundOn;
        }
        else
        {
            soundimg.sprite = SoundOff;
        }
    }
    public void facebook()
    {
        Application.OpenURL("https://www.facebook.example/studiopage/");
    }
    public void twiter()
    {
        Application.OpenURL("https://twitter.example/studiopage");
    }
    public void instagram()
    {
        Application.OpenURL("https://www.instagram.example/studiopage/");
    }
    /// <summary>
    /// Saves the slider value as is, within the 0.5 to 1.5 range set in Start.
    /// </summary>
    public void hassasiyet()
    {
        PlayerPrefs.SetFloat("hassasiyet", hassasiyetSlider.value);
    }


    /// <summary>
    /// Shows the rewarded video only when it is ready, and gives no feedback otherwise.
    /// HandleShowResult receives the outcome.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// Only a finished ad pays out: it adds the current "odul" reward to "para" and redraws the
    /// money and price labels. A skipped or failed ad changes nothing but the log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                int toplam =  PlayerPrefs.GetInt("para") + PlayerPrefs.GetInt("odul");
                PlayerPrefs.SetInt("para", toplam);
                TextKontrol();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Sets money to 100000 and unlocks one more level, then redraws the level grid and store
    /// labels. The weapon buttons are not redrawn.
    /// </summary>
    public void developerbuton()
    {
        PlayerPrefs.SetInt("para", 100000);
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        Debug.Log("level" + PlayerPrefs.GetInt("level"));
        levelkontrol();
        TextKontrol();
    }
}
