/*
 * Controls one tile button. A tap counts one point, and on a tile with a positive
 * IdKurisKazkaDaroSvarbaus it also starts the game. Long tiles are held: PradekimeIlgaPlyta and
 * BaikimeIlgaPlyta mark the hold, and while held the tile stretches and a fill bar climbs at the
 * current scroll speed. On release, the bar height sets a bonus of 1 to 3 points. An unused tile
 * that passes below the camera signals a miss through the static ArJauNezaidziam, and any tile is
 * destroyed once far enough below.
 */
using UnityEngine;
using UnityEngine.UI;

public class Debeselisvienas : MonoBehaviour
{
    bool ArNaudojamaArNe;

    public bool ArSiPlytaYraIlga;

    bool ArJauMirem;
    bool ArJauPaspausta;


    public GameObject MirtiesTaskeliuzeliukas;

    bool ArGalimaSuskaiciuotiKiekScore;
    bool ArGalimaNaudotiLongPlytas;

    public int IdKurisKazkaDaroSvarbaus;

    public GameObject LeAnimationDeLeLongPlyta;
    public GameObject LeBatonLeSprite;

    float GreituzelisPlytosIlgosAnimacijos = 1;

    /// <summary>
    /// Set to 1 on release so a long tile can be held only once.
    /// </summary>
    int VienKartaNaudojamasIlgaiPlytai;
    public Color DeLeColorForLongTile;
    public void IsjunkimeMygtuka()
    {
        if (!ArJauPaspausta)
        {
            if (IdKurisKazkaDaroSvarbaus > 0)
            {
                // Only a tile with a positive id starts play; id 0 tiles take no clicks until play
                // starts.
                DebeseliskurisValdoViska.ArJauZaidziam = true;

            }

            DebeseliskurisValdoViska.PlytuVienteai += 1;

            GameObject.Find("TextInGame").GetComponent<Animator>().SetTrigger("AnimateTheScore");

            ArJauPaspausta = true;
        }

        // The button is disabled even on repeat calls, and setting ArNaudojamaArNe stops this tile
        // from counting as a miss.
        GetComponent<Button>().interactable = false;
        ArNaudojamaArNe = true;

    }
    public void BaikimeIlgaPlyta()
    {
        ArGalimaNaudotiLongPlytas = false;
        VienKartaNaudojamasIlgaiPlytai = 1;
    }
    void Update()
    {
        if (ArGalimaNaudotiLongPlytas && VienKartaNaudojamasIlgaiPlytai == 0)
        {
            LeBatonLeSprite.GetComponent<Image>().color = Color.Lerp(LeBatonLeSprite.GetComponent<Image>().color, DeLeColorForLongTile, 0.05f);

            ArGalimaSuskaiciuotiKiekScore = true;

            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 379.73f);
            GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, 0);
            LeAnimationDeLeLongPlyta.SetActive(true);

            ArNaudojamaArNe = true;

            GreituzelisPlytosIlgosAnimacijos = GameObject.Find("Main Camera").GetComponent<DebeseliskurisValdoViska>().KaipGreitaiEinaDebesys;


            // Below -40.7 the bar rises at the camera's speed; past it, the bar eases 40% of the
            // way to 19.221 each frame, e.g. from -30 to about -10.3.
            if (LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.y > -40.7f)
            {
                LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition, new Vector2(LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.x, 19.221f), 0.4f);
            }

            else
            {
                LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().transform.Translate(Vector3.up * Time.deltaTime * GreituzelisPlytosIlgosAnimacijos);

            }
        }

        // Scores once on release, since the flag is set while held and cleared here. A bar y below
        // -260 gives 1, -260 to -40.7 gives 2, and above -40.7 gives 3.
        if (!ArGalimaNaudotiLongPlytas && ArGalimaSuskaiciuotiKiekScore)
        {
            ArGalimaSuskaiciuotiKiekScore = false;

            if (LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.y < -260)
            {
                DebeseliskurisValdoViska.PlytuVienteai += 1;
            }
            else
            {
                if (LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.y >= -260 && LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.y <= -40.7f)
                {
                    DebeseliskurisValdoViska.PlytuVienteai += 2;
                }
                else
                {
                    if (LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition.y > -40.7f)
                    {
                        DebeseliskurisValdoViska.PlytuVienteai += 3;
                    }
                }
            }

            if (GameObject.Find("TextInGame") != null)
            {
                GameObject.Find("TextInGame").GetComponent<Animator>().SetTrigger("AnimateTheScore");
            }
        }

        // Before play, tiles with id 0 ignore clicks, so the first tap has to land on a tile with
        // a nonzero id.
        if (DebeseliskurisValdoViska.ArJauZaidziam)
        {
            GetComponent<Image>().raycastTarget = true;
        }
        else
        {
            if (IdKurisKazkaDaroSvarbaus == 0)
            {
                GetComponent<Image>().raycastTarget = false;
            }
        }

        if (!ArNaudojamaArNe)
        {
            // A tile that was never used and falls 5 units below the camera ends the game;
            // ArJauMirem makes this happen once.
            if (MirtiesTaskeliuzeliukas.transform.position.y < Camera.main.transform.position.y - 5)
            {
                if (!ArJauMirem)
                {
                    DebeseliskurisValdoViska.ArJauNezaidziam = true;
                    if (ArSiPlytaYraIlga) { LeBatonLeSprite.GetComponent<Animator>().enabled = true; LeBatonLeSprite.GetComponent<Animator>().SetTrigger("Pressed"); }
                    else
                    {

                        GetComponent<Animator>().SetTrigger("Pressed");
                    }
                    ArJauMirem = true;
                }
            }
        }

        // At 15 units below the camera the tile is destroyed with its sprite.
        if (MirtiesTaskeliuzeliukas.transform.position.y < Camera.main.transform.position.y - 15)
        {
            Destroy(gameObject);
        }
    }
    public void PradekimeIlgaPlyta()
    {
        ArGalimaNaudotiLongPlytas = true;
    }

    void Start()
    {
    }
}
