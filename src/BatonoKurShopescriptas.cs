/*
 * Drives one song button in the shop, reading its unlock flag from PlayerPrefs under "song" plus
 * zeId; id 0 is always unlocked. A locked song unlocks after LckInt video ads, counted per button
 * instance and shown as a remaining count. Choosing an unlocked song saves it as the playing song
 * and hides the shop canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatonoKurShopescriptas : MonoBehaviour
{
    GameObject DeLeSongDeLeCanvasDeleShop;

    public int zeId;

    public Text letextforthelesong, letextfortheleartist;

    bool aratrakinta;

    public GameObject AtrankintaUzrakintaOBj;
    int LeCounterio;

    public Color UzraktoSpalvilijonas;
    public Image zeimagedelelogo;

    public Text DeLeCounteroLeTextano;

    int DeLeLimito = 1;

    public bool KlausimasArSitasIsListoKurNetas;

    void Update()
    {
        // Shows LckInt minus ads watched, e.g. LckInt 3 after one ad shows 2, only while
        // DeLeLimito exceeds 1 and the song is locked; otherwise a single space blanks the text.
        if (DeLeLimito > 1 && LeCounterio != DebeseliskurisValdoViska.LckInt && !aratrakinta)
        {
            DeLeCounteroLeTextano.text = string.Empty + (DebeseliskurisValdoViska.LckInt - LeCounterio);
        }
        else
        {
            DeLeCounteroLeTextano.text = " ";
        }
    }

    void AtrakykTaZebeni()
    {
        zeimagedelelogo.color = UzraktoSpalvilijonas;
        AtrankintaUzrakintaOBj.SetActive(false);
    }
    void Start()
    {
        if (zeId == 0)
        {
            PlayerPrefs.SetInt("song" + zeId, 1);
            aratrakinta = true;
            AtrakykTaZebeni();
        }

        if (PlayerPrefs.GetInt("song" + zeId) == 1)
        {
            aratrakinta = true;
            AtrakykTaZebeni();
        }
        else
        {
            aratrakinta = false;
        }
    }

    public void PasirinkDainuzele()
    {
        if (!aratrakinta)
        {
            if (AdsManager.Instance.IsVideoAdReady() && DebeseliskurisValdoViska.AdOn)
            {
                AdsManager.Instance.ShowVideoAd();
                LeCounterio++;

                if (LeCounterio >= DebeseliskurisValdoViska.LckInt)
                {
                    PlayerPrefs.SetInt("song" + zeId, 1);
                    aratrakinta = true;
                    // Link-list songs skip this write, which keeps SongPlayingId inside
                    // LeMuzikosDainuzes, the array ChaChaKontrolierius indexes with it.
                    if (!KlausimasArSitasIsListoKurNetas) { PlayerPrefs.SetInt("SongPlayingId", zeId); }
                    AtrakykTaZebeni();
                }

            }
        }
        else
        {
            if (!KlausimasArSitasIsListoKurNetas) { PlayerPrefs.SetInt("SongPlayingId", zeId); }
            DeLeSongDeLeCanvasDeleShop = GameObject.Find("SongShopCanvas");
            DeLeSongDeLeCanvasDeleShop.SetActive(false);
        }
    }
}
