/*
 * Loads a scene by build index in the background while a loading panel shows a progress bar and a
 * percent label. Awake publishes the component through the static instancja, which callers use to
 * start a load. Start briefly activates the panel so it can fetch the slider and text by child
 * index, then hides it again. This means the panel's child hierarchy must match those index paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LadowaczPoziomow : MonoBehaviour
{
    public static LadowaczPoziomow instancja;

    public GameObject panel;

    Text postepTxt;
    Slider pasek;

    // Start is called before the first frame update
    void Awake()
    {
        DoZaladowaniaAwake();
    }

    void Start()
    {
        WykonanieStartowe();
    }

    void DoZaladowaniaAwake()
    {
        instancja = this;
    }

    void WykonanieStartowe()
    {
        panel.SetActive(true);
        // The text sits three levels under the slider's object, at child 1 of child 1 of child 1;
        // changing the panel hierarchy breaks this lookup.
        postepTxt = panel.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Text>();
        pasek = panel.transform.GetChild(1).GetComponent<Slider>();
        panel.SetActive(false);
    }

    public void ZaladujPoziom(int numerSceny)
    {
        StartCoroutine(ZaladujAsynchronalnie(numerSceny));
    }

    IEnumerator ZaladujAsynchronalnie(int numerSceny)
    {
        AsyncOperation operacja = SceneManager.LoadSceneAsync(numerSceny);
        panel.SetActive(true);

        while (!operacja.isDone)
        {
            // Dividing by 0.9 maps a progress of 0.9 to a full bar, and clamping keeps it within 0
            // to 1; for example, 0.45 becomes 0.5 and shows "50%".
            float postep = Mathf.Clamp01(operacja.progress / 0.9f);
            pasek.value = postep;
            postepTxt.text = ((int)(postep * 100)).ToString() + "%";
            yield return null; //czeka na zwolnienie jakiegos watku albo na nowa klatke
        }
    }
}
