/*
 * Sets the UI labels for pause, mission and end-of-level screens once, when the component starts.
 * It picks Turkish, Russian or English from the device's system language, and each language method
 * writes all sixteen Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class dilmanager : MonoBehaviour {

    /// <summary>
    /// Holds the system language name only for the checks in Start.
    /// </summary>
    private string dil;
   /// <summary>
   /// All sixteen must be assigned in the inspector; a missing one makes the language method throw
   /// at that assignment, leaving the labels after it unchanged.
   /// </summary>
   public Text health,paused,devamet,yenidenoyna,anamenu,oldurulendusman,hedefdusman,gorev,basarili,basarisiz,kazanılanpara,toplampara,tekrar,menu,next,level; 
	void Start () {
		// The SystemLanguage enum name, e.g. "Turkish", so the checks below match enum names, not
		// locale codes.
		dil=Application.systemLanguage.ToString();
		if(dil=="Turkish"){
			dil_Turkce();
		}
		else if(dil=="Russian"){
			dil_Rusca();
		}
		else{
			// Any other language, including Unknown, falls back to English.
			dil_Ingilizce();
		}
	}

	/// <summary>
	/// Called only from Start, so labels are not refreshed if the system language changes later.
	/// </summary>
	void dil_Turkce(){
		health.text="CAN :";
		paused.text="DURDURULDU";
		devamet.text="Devam Et";
		yenidenoyna.text="Yeniden Oyna";
		anamenu.text="Ana Menü";
		oldurulendusman.text="Öldürülen :";
		hedefdusman.text="Hedef Sayı :";
		gorev.text="Görev :";
		basarili.text="BAŞARILI";
		basarisiz.text="BAŞARISIZ";
		kazanılanpara.text="Kazanılan Para :";
		toplampara.text="Toplam Para :";
		tekrar.text="TEKRAR";
		menu.text="MENÜ";
		next.text="NEXT";
		level.text="LEVEL";
	}

	void dil_Ingilizce(){
		health.text="HEALTH :";
		paused.text="PAUSE";
		devamet.text="CONTINUE";
		yenidenoyna.text="REPLAY";
		anamenu.text="MAIN MENU";
		oldurulendusman.text="killed";
		hedefdusman.text="Targets :";		
		gorev.text="Mission :";
		basarili.text="Winner";
		basarisiz.text="Failed";
		kazanılanpara.text="Earned money:";
		toplampara.text="Money :";
		tekrar.text="Replay";
		menu.text="Menu";
		next.text="NEXT";
		level.text="LEVEL";
	}

	void dil_Rusca(){
		health.text="Жизнь :";
		paused.text="Пауза";
		devamet.text="Продолжить";
		yenidenoyna.text="Снова";
		anamenu.text="Главное меню";
		oldurulendusman.text="Убитых :";
		hedefdusman.text="Цели :";
		gorev.text="Миссия :";
		basarili.text="Победа";
		basarisiz.text="Проиграл";
		kazanılanpara.text="Деньги :";
		toplampara.text="Всего денег :";
		tekrar.text="Снова";
		menu.text="Меню";
		next.text="Следующий";
		level.text="Уровень";
	}


}
