/*
 * Draws the inventory grid. UstawEkwipunek subscribes to the inventory's change event and draws
 * once, and each later redraw destroys every clone in the container before creating one copy of
 * the template per item. Each clone gets a click handler that uses the item, hover handlers that
 * show or hide the Tooltip, an icon and a count label. The container and template fields are
 * hidden from the Inspector, so other code must assign them before UstawEkwipunek.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeMonkey.Utils;

public class UI_Ekwipunek : MonoBehaviour
{
    [HideInInspector] public Transform kontenerPrzedmiotow;
    [HideInInspector] public Transform szablonPrzedmiotu;

    Ekwipunek ekwipunek;

    bool akcja = false;

    public void UstawEkwipunek(Ekwipunek ekwipunek)
    {
        this.ekwipunek = ekwipunek;
        ekwipunek.zmianaListy += Ekwipunek_zmianaListy;
        OdswiezPrzemiotyEkwip();
    }

    private void Ekwipunek_zmianaListy(object sender, System.EventArgs e)
    {
        OdswiezPrzemiotyEkwip();
    }

    void OdswiezPrzemiotyEkwip()
    {
        foreach (Transform przedmiot in kontenerPrzedmiotow)
        {
            // The template lives inside the container and is skipped here so it survives for
            // cloning.
            if (przedmiot == szablonPrzedmiotu) continue;
            Destroy(przedmiot.gameObject);
        }

        // X runs from -3 to 3, giving seven columns, and Y drops by one per row from 0.95; both
        // are multiplied by 45 for anchoredPosition. For example, the eighth item lands at (-135,
        // -2.25).
        float X = -3;
        float Y = 0.95f;
        float przesunX = 45;

        foreach (Przedmiot przedmiot in ekwipunek.WezListePrzedmiotow())
        {
            RectTransform gotowyPrzedmiot = Instantiate(szablonPrzedmiotu, kontenerPrzedmiotow).GetComponent<RectTransform>();
            gotowyPrzedmiot.name = przedmiot.nazwa;

            gotowyPrzedmiot.gameObject.SetActive(true);

            // Each lambda captures that iteration's own przedmiot, so a click or hover always
            // refers to its own item.
            gotowyPrzedmiot.GetComponent<Button_UI>().ClickFunc = () =>
            {
                ekwipunek.UzyjPrzedmiotu(przedmiot);
            };
            gotowyPrzedmiot.GetComponent<Button_UI>().MouseOverOnceFunc = () =>
            {
                Tooltip.instancja.PokazTooltip(przedmiot.nazwa, przedmiot.napojenie, przedmiot.najedzenie, "opis...");
            };
            gotowyPrzedmiot.GetComponent<Button_UI>().MouseOutOnceFunc = () =>
            {
                Tooltip.instancja.SchowajTooltip();
            };

            gotowyPrzedmiot.anchoredPosition = new Vector2(X * przesunX, Y * przesunX);
            gotowyPrzedmiot.Find("ikona").GetComponent<Image>().sprite = przedmiot.WezSprite();
            Text tekst = gotowyPrzedmiot.Find("iloscTxt").GetComponent<Text>();
            // A number is shown only for counts above 1, so single items show no count.
            if(przedmiot.ilosc > 1)
            {
                tekst.text = przedmiot.ilosc.ToString();
            }
            else
            {
                tekst.text = "";
            }

            X++;
            if (X > 3)
            {
                X = -3;
                Y--;
            }
        }
    }
}
