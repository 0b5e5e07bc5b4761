/*
 * Singleton panel that shows an item's name, drink and food values and a description in four child
 * Text objects found by name. It hides itself by deactivating its own GameObject, and Awake does
 * that right after the lookups.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tooltip : MonoBehaviour
{
    public static Tooltip instancja;

    Text nazwaTxt;
    Text napojenieTxt;
    Text najedzenieTxt;
    Text opisTxt;
    RectTransform bgRectTransform;

    private void Awake()
    {
        instancja = this;

        // Child names must match exactly; Find returns null for a missing child, and the
        // GetComponent call then throws.
        nazwaTxt = transform.Find("TekstNazwa").GetComponent<Text>();
        napojenieTxt = transform.Find("TekstNapojenie").GetComponent<Text>();
        najedzenieTxt = transform.Find("TekstNajedzenie").GetComponent<Text>();
        opisTxt = transform.Find("TekstOpis").GetComponent<Text>();
        SchowajTooltip();
    }

    public void PokazTooltip(string nazwaString, float napojenie, float najedzenie, string opis)
    {
        gameObject.SetActive(true);
        nazwaTxt.text = nazwaString;
        napojenieTxt.text = "Napojenie: " + napojenie;
        najedzenieTxt.text = "Najedzenie: " + najedzenie;
        opisTxt.text = opis;
    }

    public void SchowajTooltip()
    {
        gameObject.SetActive(false);
    }
}
