/*
 * Runs one round of the tile game: it spawns tiles into TiesiogUajus as the camera rises, moves
 * its own object upward at a speed that grows every 3 seconds, and handles start, death and
 * restart. Other scripts talk to it through static fields. Tiles set ArJauZaidziam when the start
 * tile is tapped and ArJauNezaidziam on a miss, and they add to PlytuVienteai. Settings load from
 * PlayerPrefs at Start, then from remote settings, which are saved back and reapplied through
 * LoadSettings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DebeseliskurisValdoViska : MonoBehaviour
{

    public float MusicPrasidedaSiuoLaiku;

    bool ArGalimaParodytiLentele;

    public bool DeLeModeDeLeReverso;
    public bool MoreThanOneSongsMode;

    /// <summary>
    /// Counts restarts since the last ad. It is static so it survives SceneManager.LoadScene, and
    /// it starts at 1 so the first restart already counts 2.
    /// </summary>
    public static float LeAdvertsVnt = 1;

    public GameObject Plyta;
    public GameObject PlytaIlga;

    /// <summary>
    /// Lane of the last tile, an index into KurYraLavaPerIks; starting at 1 keeps the first tile
    /// off lane 1.
    /// </summary>
    int KurPlytaPozicija = 1;
    int KurPaskutinePlytaPozicija;

    float RandomFloatForTheTiles;
    bool ExitDeLe = true;
    public float KaipGreitaiEinaDebesys = 7.20001f;
    float KaipGreitaiEinaDebesysInc = 0.400004f;
    float KaipGreitaiEinaDebesysMax = 15.00002f;
    public float[] KurYraLavaPerIks;
    float LePozOfTheDebesys = -192.96f;
    public GameObject TiesiogUajus;
    bool ArJauMirem;
    bool ArJauPradejom;

    public static bool ArJauZaidziam;
    public static bool ArJauNezaidziam;


    public Text KiekSurinktaPlytu;
    public static int PlytuVienteai;

    public GameObject PradziojeEsantiTextukas;

    public Text MirteisTextela;
    public Text MirtiesBestTextelas;

    /// <summary>
    /// Camera height that triggers the next spawn. Each time the camera passes it, it rises by 2.45
    /// and one more tile is made, keeping tiles ahead of the view.
    /// </summary>
    float DebesysYAsis;

    public GameObject LeUILeDead;
    public GameObject EinantisUiKurTaskai;

    public AudioClip DeLeSoundDeLeDead;

    public GameObject MuzikaDeLePlayero;
    public GameObject LeMessageeLentele;

    public GameObject ButtonaKaiIseina;

    public bool IlgosPlytosMode = true;

    void Update()
    {


        KiekSurinktaPlytu.text = string.Empty + PlytuVienteai;

        // The death branch runs every frame after a miss. ArJauMirem limits the music stop and
        // death sound to the first frame, while the score and best text refresh each frame.
        if (ArJauNezaidziam)
        {

            TiesiogUajus.GetComponent<CanvasGroup>().blocksRaycasts = false;
            Invoke("IjunkKanvasa", 1f);

            EinantisUiKurTaskai.SetActive(false);

            if (!ArJauMirem)
            {

                ArJauMirem = true;

                MuzikaDeLePlayero.GetComponent<AudioSource>().Stop();

                GetComponent<AudioSource>().PlayOneShot(DeLeSoundDeLeDead);
            }

            MirteisTextela.text = string.Empty + PlytuVienteai;

            if (PlytuVienteai > PlayerPrefs.GetInt("best"))
            {
                PlayerPrefs.SetInt("best", PlytuVienteai);
            }
            MirtiesBestTextelas.text = string.Empty + PlayerPrefs.GetInt("best");
        }

        if (Camera.main.transform.position.y > DebesysYAsis)
        {
            DebesysYAsis += 2.45f;

            SukurkPlytas();
        }

        if (ArJauZaidziam)
        {
            // Fades the music in from the volume 0 set at Start, closing 4% of the gap per frame,
            // e.g. 0, then 0.04, then about 0.078.
            MuzikaDeLePlayero.GetComponent<AudioSource>().volume = Mathf.Lerp(MuzikaDeLePlayero.GetComponent<AudioSource>().volume, 1f, 0.04f);

            if (!ArJauPradejom)
            {

                ArJauPradejom = true;
                // Every 3 seconds the speed grows by the increment; a step that would pass the max
                // stops at the max.
                InvokeRepeating("KoksDebesuGreitis", 0f, 3f);

                MuzikaDeLePlayero.GetComponent<AudioSource>().time = MusicPrasidedaSiuoLaiku;


                MuzikaDeLePlayero.GetComponent<AudioSource>().Play();
            }

        }

        if (ArJauZaidziam && !ArJauNezaidziam)
        {
            if (DeLeModeDeLeReverso)
            {
                // Translate uses local axes, and Start turned the object 180 degrees in reverse
                // mode, so the negated vector still moves it up in world space while the view is
                // upside down.
                transform.Translate(Vector3.up * -KaipGreitaiEinaDebesys * Time.deltaTime);
            }
            else
            {
                transform.Translate(Vector3.up * KaipGreitaiEinaDebesys * Time.deltaTime);

            }

            PradziojeEsantiTextukas.SetActive(false);


        }
    }
    public void AtidaromeSong()
    {
        ChaChaKontrolierius.IntasTrackintikanvasakiekkarturode = 0;
    }

    public void IseinameIsMessageCanvaso()
    {
        LeMessageeLentele.SetActive(false);
    }

    void KoksDebesuGreitis()
    {
        if (KaipGreitaiEinaDebesys + KaipGreitaiEinaDebesysInc > KaipGreitaiEinaDebesysMax)
        {
            KaipGreitaiEinaDebesys = KaipGreitaiEinaDebesysMax;
        }
        else
        {
            KaipGreitaiEinaDebesys += KaipGreitaiEinaDebesysInc;
        }
    }

    public void PradekimeZaidimaIsNaujo()
    {
        // LoadScene does not take effect until the next frame, so the counter update and ad below
        // still run in this call; the static counter keeps its value across the reload.
        SceneManager.LoadScene(0);
        LeAdvertsVnt++;
        // For example, with AdInt 2 an ad shows on the first restart (counter 2) and then on every
        // second restart, since showing one resets the counter to 0.
        if (LeAdvertsVnt >= AdInt && AdsManager.Instance.IsVideoAdReady() && AdOn)
        {
            AdsManager.Instance.ShowVideoAd();
            LeAdvertsVnt = 0;
        }
    }

    void Start()
    {
        LoadSettings();
        // Subscribing before ForceUpdate lets fetched values reach HandleRemoteUpdate; OnDestroy
        // removes the handler so a reloaded scene does not keep the old one.
        RemoteSettings.Updated += HandleRemoteUpdate;
        RemoteSettings.ForceUpdate();
        MuzikaDeLePlayero.GetComponent<AudioSource>().volume = 0;
        if (DeLeModeDeLeReverso)
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);

        }
        // UpdOn shows the update message; when UpdOpt is false, its close button stays hidden
        // until the message button is pressed.
        if (UpdOn)
        {
            LeMessageeLentele.SetActive(true);
            if (!UpdOpt)
            {
                ButtonaKaiIseina.SetActive(false);
            }

        }
        else
        {
            LeMessageeLentele.SetActive(false);
        }
        AdsManager.Instance.Initialize();
        ArJauZaidziam = false;
        LeUILeDead.SetActive(false);
        PlytuVienteai = 0;
        ArJauNezaidziam = false;

        for (int i = 1; i < 6; i++)
        {
            SukurkPlytas();
        }
    }

    public void KaDaroSitasMessageMygtukas()
    {
        Application.OpenURL(UpdSource);
        ButtonaKaiIseina.SetActive(true);
    }

    public void IjunkKanvasa()
    {
        LeUILeDead.SetActive(true);

    }
    void SukurkPlytas()
    {
        // The loop makes sure the next lane KurPlytaPozicija, 0 to 3, differs from the last one,
        // so two tiles never share a lane in a row.
        KurPaskutinePlytaPozicija = KurPlytaPozicija;

        while (KurPlytaPozicija == KurPaskutinePlytaPozicija)
        {
            KurPlytaPozicija = Random.Range(0, 4);
        }

        // Random.Range with int arguments returns 0 to 99, so values 0 to 8 (9 in 100) pick a long
        // tile. With long tiles off, the value is forced to 99.
        RandomFloatForTheTiles = Random.Range(0, 100);

        if (!IlgosPlytosMode)
        {
            RandomFloatForTheTiles = 99;
        }

        if (RandomFloatForTheTiles > 8)
        {
            LePozOfTheDebesys += 137.26006f;
            GameObject LePlyta = Instantiate(Plyta);
            LePlyta.GetComponent<RectTransform>().anchoredPosition = new Vector3(KurYraLavaPerIks[KurPlytaPozicija], LePozOfTheDebesys, transform.position.z);
            LePlyta.transform.SetParent(TiesiogUajus.transform, false);

        }
        else
        {
            // A long tile takes three gaps in total: 132.98 plus 126.98 before it and 120.98
            // after, about 380.95 against 137.26 for a short tile.
            LePozOfTheDebesys += 132.98401f;
            LePozOfTheDebesys += 126.98401f;
            GameObject DeLePlyta = Instantiate(PlytaIlga);
            DeLePlyta.GetComponent<RectTransform>().anchoredPosition = new Vector3(KurYraLavaPerIks[KurPlytaPozicija], LePozOfTheDebesys, transform.position.z);
            DeLePlyta.transform.SetParent(TiesiogUajus.transform, false);
            LePozOfTheDebesys += 120.98401f;
        }
    }

    void LoadSettings()
    {
        AdOn = (PlayerPrefs.GetInt("AdOn") == 1);
        // Missing numeric keys fall back to the current value, but the bool flags read 0, so they
        // stay off until remote settings have been saved once.
        AdInt = PlayerPrefs.GetInt("AdInt", AdInt);
        UpdOn = (PlayerPrefs.GetInt("UpdOn") == 1);
        UpdOpt = (PlayerPrefs.GetInt("UpdOpt") == 1);
        UpdSource = (string.IsNullOrEmpty(PlayerPrefs.GetString("UpdSource")) ? "https://play.google.com" : PlayerPrefs.GetString("UpdSource"));

        KaipGreitaiEinaDebesys = PlayerPrefs.GetFloat("SpeedIni", KaipGreitaiEinaDebesys);
        KaipGreitaiEinaDebesysInc = PlayerPrefs.GetFloat("SpeedInc", KaipGreitaiEinaDebesysInc);
        KaipGreitaiEinaDebesysMax = PlayerPrefs.GetFloat("SpeedMax", KaipGreitaiEinaDebesysMax);
        PrivacyPolicyUrl = (string.IsNullOrEmpty(PlayerPrefs.GetString("PrivacyPolicyUrl")) ? "https://unity3d.com/legal/privacy-policy" : PlayerPrefs.GetString("PrivacyPolicyUrl"));
        LckInt = PlayerPrefs.GetInt("LckInt", LckInt);
        MultipleSongsModeOn = (PlayerPrefs.GetInt("MultipleSongsModeOn") == 1);
        MoreThanOneSongsMode = MultipleSongsModeOn;
        // Puts the privacy policy address into slot 0 of the settings canvas list and reruns its
        // Start so it picks up the value.
        GameObject.Find("TheSettingsCanvas").GetComponent<NustatymuKontrolierius>().TheUrlsWeNeed[0] = PrivacyPolicyUrl;
        GameObject.Find("TheSettingsCanvas").GetComponent<NustatymuKontrolierius>().Start();
    }

    public static int AdInt { get; private set; }

    public static bool AdOn { get; private set; }

    public static bool UpdOn { get; private set; }

    public static bool UpdOpt { get; private set; }

    public static string UpdSource { get; private set; }

    public static string PrivacyPolicyUrl { get; private set; }

    public static int LckInt { get; private set; }

    public static bool MultipleSongsModeOn { get; private set; }

    /// <summary>
    /// Unlike LoadSettings, this applies its own defaults when a remote key is missing and writes
    /// them to PlayerPrefs, so the next launch starts from them.
    /// </summary>
    private void HandleRemoteUpdate()
    {
        AdOn = RemoteSettings.GetBool("AdOn", false);
        AdInt = RemoteSettings.GetInt("AdInt", 2);
        UpdOn = RemoteSettings.GetBool("UpdOn", false);
        UpdOpt = RemoteSettings.GetBool("UpdOpt", false);
        UpdSource = RemoteSettings.GetString("UpdSource", string.Empty);
        KaipGreitaiEinaDebesys = RemoteSettings.GetFloat("SpeedIni", 7.2003f);
        KaipGreitaiEinaDebesysInc = RemoteSettings.GetFloat("SpeedInc", 0.40004f);
        KaipGreitaiEinaDebesysMax = RemoteSettings.GetFloat("SpeedMax", 15.00006f);
        PrivacyPolicyUrl = RemoteSettings.GetString("PrivacyPolicyUrl", string.Empty);
        LckInt = RemoteSettings.GetInt("LckInt", 1);
        MultipleSongsModeOn = RemoteSettings.GetBool("MultipleSongsModeOn", true);

        PlayerPrefs.SetInt("AdOn", (AdOn ? 1 : 0));
        PlayerPrefs.SetInt("AdInt", AdInt);
        PlayerPrefs.SetInt("UpdOn", (UpdOn ? 1 : 0));
        PlayerPrefs.SetInt("UpdOpt", (UpdOpt ? 1 : 0));
        PlayerPrefs.SetString("UpdSource", UpdSource);

        PlayerPrefs.SetFloat("SpeedIni", KaipGreitaiEinaDebesys);
        PlayerPrefs.SetFloat("SpeedInc", KaipGreitaiEinaDebesysInc);
        PlayerPrefs.SetFloat("SpeedMax", KaipGreitaiEinaDebesysMax);
        PlayerPrefs.SetString("PrivacyPolicyUrl", PrivacyPolicyUrl);
        PlayerPrefs.SetInt("LckInt", LckInt);
        PlayerPrefs.SetInt("MultipleSongsModeOn", (MultipleSongsModeOn ? 1 : 0));

        Debug.Log("AdOn: " + AdOn + " | AdInt: " + AdInt + " | SpeedIni: " + KaipGreitaiEinaDebesys + " | SpeedInc: " + KaipGreitaiEinaDebesysInc + " | SpeedMax: " + KaipGreitaiEinaDebesysMax + " | UpdOn: " + UpdOn + " | UpdOpt: " + UpdOpt + " | MultipleSongsModeOn: " + MultipleSongsModeOn + " | LckInt: " + LckInt);

        // Runs LoadSettings last so an empty source or policy address gets its fallback and the
        // settings canvas is refreshed.
        LoadSettings();
    }

    void OnDestroy()
    {
        RemoteSettings.Updated -= HandleRemoteUpdate;
    }
}
