/*
 * Builds the scrollable song list when the multi-song mode is on. It adds one shop button per
 * built-in clip, then one per clip in LeMuzikaFromTheInterneto, each 80 units below the last,
 * while the content area grows by 80. Clip names split on " - " into title and artist. Every frame
 * in that mode, the player's AudioSource clip is set from PlayerPrefs "SongPlayingId". A static
 * counter keeps the list canvas closed after the first Start until AtidaromeSong clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaChaKontrolierius : MonoBehaviour
{
    RectTransform ThisIsWhereTheStartPosStarts;

    public AudioClip[] LeMuzikosDainuzes;
    int ClipIndex;

    public AudioClip[] LeMuzikaFromTheInterneto;
    public GameObject DainuzesBatonas;
    public GameObject KontentasIrFsio;

    public GameObject LeMuzikoLePlayero;
    public GameObject DainuziuPagrinidnisKanvasas;

    /// <summary>
    /// Stays 0 until the first Start in multi-song mode sets it to 1. Because it is static it
    /// survives scene reloads, so later loads start with the list hidden.
    /// </summary>
    public static int IntasTrackintikanvasakiekkarturode;

    public GameObject PagrindiniojiKameruze;
    public GameObject PasirinktSuknistaDainaBatonas;

    /// <summary>
    /// Y of the next button: it starts at -90 and drops 80 per button, so the third button sits at
    /// -250.
    /// </summary>
    float PradedamojiYPozicija = -90;
    void SukurkBatonaIsLinku()
    {
        string ClipFullName = LeMuzikaFromTheInterneto[ClipIndex].name;

        int separatorIndex = ClipFullName.IndexOf(" - ");
        // With no separator, or one at index 0, the whole name becomes the title and the artist is
        // empty; e.g. "Song - Artist" gives "Song" and "Artist".
        string ClipName = separatorIndex <= 0 ? ClipFullName : ClipFullName.Substring(0, separatorIndex).Trim();
        string ClipArtist = separatorIndex <= 0 ? string.Empty : ClipFullName.Substring(separatorIndex + " - ".Length).Trim();

        GameObject LeBuetonasDainum = Instantiate(DainuzesBatonas);
        LeBuetonasDainum.transform.parent = KontentasIrFsio.transform;
        LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition = ThisIsWhereTheStartPosStarts.anchoredPosition;
        LeBuetonasDainum.GetComponent<RectTransform>().localScale = ThisIsWhereTheStartPosStarts.localScale;
        LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition = new Vector2(LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition.x, PradedamojiYPozicija);
        // Link songs take ids after the built-in ones, so their PlayerPrefs unlock keys never
        // collide; e.g. with 4 built-in clips the first link song is id 4.
        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().zeId = ClipIndex + LeMuzikosDainuzes.Length;

        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().letextfortheleartist.text = ClipArtist;
        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().letextforthelesong.text = ClipName;

        // Marks the button so that choosing it never writes SongPlayingId.
        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().KlausimasArSitasIsListoKurNetas = true;

        PradedamojiYPozicija -= 80;
        KontentasIrFsio.GetComponent<RectTransform>().sizeDelta = new Vector2(KontentasIrFsio.GetComponent<RectTransform>().sizeDelta.x, KontentasIrFsio.GetComponent<RectTransform>().sizeDelta.y + 80);
    }

    void Update()
    {
        if (PagrindiniojiKameruze.GetComponent<DebeseliskurisValdoViska>().MoreThanOneSongsMode) { LeMuzikoLePlayero.GetComponent<AudioSource>().clip = LeMuzikosDainuzes[PlayerPrefs.GetInt("SongPlayingId")]; }

    }
    void Start()
    {
        // Slot 0 is overwritten with the clip already on the player, so the default song becomes
        // the first button and id 0, which the shop treats as unlocked.
        LeMuzikosDainuzes[0] = LeMuzikoLePlayero.GetComponent<AudioSource>().clip;

        if (PagrindiniojiKameruze.GetComponent<DebeseliskurisValdoViska>().MoreThanOneSongsMode)
        {
            DainuziuPagrinidnisKanvasas.SetActive(true);

            if (IntasTrackintikanvasakiekkarturode == 1)
            {
                DainuziuPagrinidnisKanvasas.SetActive(false);
            }

            IntasTrackintikanvasakiekkarturode = 1;

            ThisIsWhereTheStartPosStarts = DainuzesBatonas.GetComponent<RectTransform>();

            // Built-in buttons are made first; both loops share PradedamojiYPozicija, so this
            // order puts built-in songs at the top.
            for (int i = 0; i < LeMuzikosDainuzes.Length; i++)
            {
                ClipIndex = i;
                SuKurBatona();
            }

            for (int ir = 0; ir < LeMuzikaFromTheInterneto.Length; ir++)
            {
                ClipIndex = ir;
                SukurkBatonaIsLinku();
            }
        }
        else
        {
            DainuziuPagrinidnisKanvasas.SetActive(false);
            PasirinktSuknistaDainaBatonas.SetActive(false);
        }
    }

    void SuKurBatona()
    {
        string ClipFullName = LeMuzikosDainuzes[ClipIndex].name;

        int separatorIndex = ClipFullName.IndexOf(" - ");
        string ClipName = separatorIndex <= 0 ? ClipFullName : ClipFullName.Substring(0, separatorIndex).Trim();
        string ClipArtist = separatorIndex <= 0 ? string.Empty : ClipFullName.Substring(separatorIndex + " - ".Length).Trim();

        GameObject LeBuetonasDainum = Instantiate(DainuzesBatonas);
        LeBuetonasDainum.transform.parent = KontentasIrFsio.transform;
        LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition = ThisIsWhereTheStartPosStarts.anchoredPosition;
        LeBuetonasDainum.GetComponent<RectTransform>().localScale = ThisIsWhereTheStartPosStarts.localScale;
        LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition = new Vector2(LeBuetonasDainum.GetComponent<RectTransform>().anchoredPosition.x, PradedamojiYPozicija);

        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().letextfortheleartist.text = ClipArtist;
        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().letextforthelesong.text = ClipName;

        LeBuetonasDainum.GetComponent<BatonoKurShopescriptas>().zeId = ClipIndex;

        PradedamojiYPozicija -= 80;
        KontentasIrFsio.GetComponent<RectTransform>().sizeDelta = new Vector2(KontentasIrFsio.GetComponent<RectTransform>().sizeDelta.x, KontentasIrFsio.GetComponent<RectTransform>().sizeDelta.y + 80);
    }
}
