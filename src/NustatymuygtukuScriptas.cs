/*
 * Opens the link that the settings controller stored in TheUrlText through Application.OpenURL
 * when PasirinkBatonas runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NustatymuygtukuScriptas : MonoBehaviour {
    private GameObject SetingsuKanvasasHaHa;

    public string TheUrlText;

	public Text SimpleText;
	void Start () {
	
	}

	   public void PasirinkBatonas()
    {
        Application.OpenURL(TheUrlText);
    }
	void Update () {
	
	}
}
