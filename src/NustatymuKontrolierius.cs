/*
 * At Start, hides the settings canvas and builds one button per entry of
 * TextaiIKurNukreipiaMygtukeliai, stacking each 60 units below the last inside KontetnasHa and
 * growing that object's height to match. Each button gets its label and link from the same index
 * of the two arrays. The two public methods show or hide the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class NustatymuKontrolierius : MonoBehaviour {
    

	private int LinkoId;
    private int KiekLinku;
    public string[] TextaiIKurNukreipiaMygtukeliai;
    private RectTransform PozAtWhichStarts;
    public string[] TheUrlsWeNeed;
    /// <summary>
    /// Y of the next button: the first sits at -90, then -150, -210 and so on.
    /// </summary>
    private float StartYPozHa = -90f;

    public GameObject Butonas;


    //object sugeneruotu butonu
    public GameObject KontetnasHa;

    public GameObject SonguShopasLeCanvasas;

    private void SukurkMygtukelei()
    {

        // Creates one button for index LinkoId, placed below the previous one.
        GameObject KloneButonas = Instantiate(Butonas);
        KloneButonas.transform.parent = KontetnasHa.transform;
        // Copying the template's position and scale keeps the clone looking like the template
        // after reparenting.
        KloneButonas.GetComponent<RectTransform>().anchoredPosition = PozAtWhichStarts.anchoredPosition;
        KloneButonas.GetComponent<RectTransform>().localScale = PozAtWhichStarts.localScale;
        
        KloneButonas.GetComponent<RectTransform>().anchoredPosition = new Vector2(KloneButonas.GetComponent<RectTransform>().anchoredPosition.x, StartYPozHa);
        // TheUrlsWeNeed needs at least as many entries as the text array, since one index reads
        // both.
        KloneButonas.GetComponent<NustatymuygtukuScriptas>().TheUrlText = TheUrlsWeNeed[LinkoId];
        KloneButonas.GetComponent<NustatymuygtukuScriptas>().SimpleText.text = TextaiIKurNukreipiaMygtukeliai[LinkoId];
        StartYPozHa -= 60;
        // Height grows by the same 60 as the spacing, so three buttons add 180.
        KontetnasHa.GetComponent<RectTransform>().sizeDelta = new Vector2(KontetnasHa.GetComponent<RectTransform>().sizeDelta.x, KontetnasHa.GetComponent<RectTransform>().sizeDelta.y + 60);

    }

    
    public void Start () {
        // Resetting here makes each Start run place its first button at -90 again.
        StartYPozHa = -90f;
        SonguShopasLeCanvasas.GetComponent<Canvas>().enabled = false;
        PozAtWhichStarts = Butonas.GetComponent<RectTransform>();
        KiekLinku = TextaiIKurNukreipiaMygtukeliai.Length;
        for (int I = 0; I < KiekLinku; I++)
        {
            LinkoId = I;
            SukurkMygtukelei();
        }



          

	}

    public void Uzdaryksetingsus()
    {
        SonguShopasLeCanvasas.GetComponent<Canvas>().enabled = false;
    }
	void Update () {
	
	}

    public void AtidarykSetingus()
    {

        SonguShopasLeCanvasas.GetComponent<Canvas>().enabled = true;
    }
}
