/*
 * Localizes the settings, loading and shop-slot labels when the component starts, choosing
 * Turkish, Russian or English from the device's system language the same way as the level screen
 * labels. Each language method writes every one of the 26 Text fields, so the result depends only
 * on which branch Start takes.
 */
using UnityEngine;
using UnityEngine.UI;
public class oyunDilmanager : MonoBehaviour {

    /// <summary>
    /// Ten buy/select pairs cover slots 2 to 11, and slot 1 has only a select label. All 26 must be
    /// assigned in the inspector, or the language method throws partway and the labels after it
    /// keep their old text.
    /// </summary>
    public Text watchvideo, music, sound, hassasiyet, loading, sec1, buy2, sec2, buy3, sec3, buy4, sec4,
        buy5, sec5, buy6, sec6, buy7, sec7, buy8, sec8, buy9, sec9, buy10, sec10, buy11, sec11;
    /// <summary>
    /// Holds the system language name only for the checks in Start.
    /// </summary>
    private string dil;
    // Use this for initialization
    void Start () {
        // Gives the SystemLanguage enum name, e.g. "Russian", which is what the string checks
        // below compare against.
        dil = Application.systemLanguage.ToString();
        if (dil == "Turkish")
        {
            dil_Turkce();
        }
        else if (dil == "Russian")
        {
            dil_Rusca();
        }
        else
        {
            // Every language other than Turkish and Russian, including Unknown, gets English.
            dil_Ingilizce();
        }
    }

    /// <summary>
    /// Each select label gets the same word and each buy label the same word; only the slot number
    /// differs.
    /// </summary>
    void dil_Turkce()
    {
        watchvideo.text = "VİDEO İZLE";
        music.text = "Müzik :";
        sound.text = "Ses :";
        hassasiyet.text = "Hassasiyet";
        loading.text = "Yükleniyor...";
        sec1.text = "SEÇ";
        buy2.text = "AL";
        sec2.text = "SEÇ";
        buy3.text = "AL";
        sec3.text = "SEÇ";
        buy4.text = "AL";
        sec4.text = "SEÇ";
        buy5.text = "AL";
        sec5.text = "SEÇ";
        buy6.text = "AL";
        sec6.text = "SEÇ";
        buy7.text = "AL";
        sec7.text = "SEÇ";
        buy8.text = "AL";
        sec8.text = "SEÇ";
        buy9.text = "AL";
        sec9.text = "SEÇ";
        buy10.text = "AL";
        sec10.text = "SEÇ";
        buy11.text = "AL";
        sec11.text = "SEÇ";
    }

    /// <summary>
    /// Also the fallback text, so it is what most devices show.
    /// </summary>
    void dil_Ingilizce()
    {
        watchvideo.text = "WATCH VIDEO";
        music.text = "Music :";
        sound.text = "Sound :";
        hassasiyet.text = "Aim Control";
        loading.text = "Loading...";
        sec1.text = "SELECT";
        buy2.text = "BUY";
        sec2.text = "SELECT";
        buy3.text = "BUY";
        sec3.text = "SELECT";
        buy4.text = "BUY";
        sec4.text = "SELECT";
        buy5.text = "BUY";
        sec5.text = "SELECT";
        buy6.text = "BUY";
        sec6.text = "SELECT";
        buy7.text = "BUY";
        sec7.text = "SELECT";
        buy8.text = "BUY";
        sec8.text = "SELECT";
        buy9.text = "BUY";
        sec9.text = "SELECT";
        buy10.text = "BUY";
        sec10.text = "SELECT";
        buy11.text = "BUY";
        sec11.text = "SELECT";
    }

    /// <summary>
    /// Runs once from Start; changing the system language later leaves these labels as they are.
    /// </summary>
    void dil_Rusca()
    {
        watchvideo.text = "СМОТРЕТЬ ВИДЕО";
        music.text = "МУЗЫКА :";
        sound.text = "ЗВУК :";
        hassasiyet.text = "ПРИЦЕЛ";
        loading.text = "ЗАГРУЗКА...";
        sec1.text = "ВЫБРАТЬ";
        buy2.text = "КУПИТЬ";
        sec2.text = "ВЫБРАТЬ";
        buy3.text = "КУПИТЬ";
        sec3.text = "ВЫБРАТЬ";
        buy4.text = "КУПИТЬ";
        sec4.text = "ВЫБРАТЬ";
        buy5.text = "КУПИТЬ";
        sec5.text = "ВЫБРАТЬ";
        buy6.text = "КУПИТЬ";
        sec6.text = "ВЫБРАТЬ";
        buy7.text = "КУПИТЬ";
        sec7.text = "ВЫБРАТЬ";
        buy8.text = "КУПИТЬ";
        sec8.text = "ВЫБРАТЬ";
        buy9.text = "КУПИТЬ";
        sec9.text = "ВЫБРАТЬ";
        buy10.text = "КУПИТЬ";
        sec10.text = "ВЫБРАТЬ";
        buy11.text = "КУПИТЬ";
        sec11.text = "ВЫБРАТЬ";
    }
}
