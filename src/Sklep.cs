/*
 * Manages a shop cart: add and remove buttons, recognised by their GameObject names, change a
 * counter per item, and Update rewrites every label and the total on each frame. BtnKupWybrane
 * charges the wallet in Pieniadze, hands each non-zero count to the inventory as one Przedmiot,
 * then empties the cart. Prices appear in the labels, in SumaDoWydania and in BtnKupWybrane. Item
 * stats are also repeated in GameManager.UzyjPrzedmiotu, so a change must be made in every one of
 * these places.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sklep : MonoBehaviour
{
    /// <summary>
    /// Found on this GameObject in Start, so Pieniadze must sit beside Sklep.
    /// </summary>
    Pieniadze portfelGracza;
    [SerializeField] Text koszyk;

    [Space]
    [SerializeField] Text wodaT;
    [SerializeField] Text kafalaT;
    [SerializeField] Text kieliszkoweT;
    [SerializeField] Text pizzaT;
    [SerializeField] Text chlebT;
    [SerializeField] Text kanapkaT;

    [Space]
    [SerializeField] Text sumaTxt;


    float suma;
    /// <summary>
    /// Cart counts per item; they never drop below zero and are reset by UstawDanePrzedmiotow.
    /// </summary>
    int wodaIlosc, kafalaIlosc, kieliszkowaIlosc, pizzaIlosc, chlebIlosc, kanapkaIlosc;

    void Start()
    {
        portfelGracza = GetComponent<Pieniadze>();
        UstawDanePrzedmiotow();
    }

    void Update()
    {
        AktualizacjaPrzedmiotow();
        SumaDoWydania();
    }

    /// <summary>
    /// Zeroes all six counts; it is used in Start, by the empty-cart button and after a purchase.
    /// </summary>
    void UstawDanePrzedmiotow()
    {
        wodaIlosc = 0;
        kafalaIlosc = 0;
        kieliszkowaIlosc = 0;
        pizzaIlosc = 0;
        chlebIlosc = 0;
        kanapkaIlosc = 0;
    }

    void AktualizacjaPrzedmiotow()
    {
        float wszystkie = wodaIlosc + kafalaIlosc + kieliszkowaIlosc + pizzaIlosc + chlebIlosc + kanapkaIlosc;

        koszyk.text = "Zakupy w koszyku: " + wszystkie.ToString();

        wodaT.text = "Woda           Koszt: 3.25$     Ilość w koszyku: " + wodaIlosc.ToString() + "szt.";
        kafalaT.text = "Kafala         Koszt: 7.75$     Ilość w koszyku: " + kafalaIlosc.ToString() + "szt.";
        kieliszkoweT.text = "Kieliszkowe    Koszt: 32$       Ilość w koszyku: " + kieliszkowaIlosc.ToString() + "szt.";
        pizzaT.text = "Pizza          Koszt: 35.5$     Ilość w koszyku: " + pizzaIlosc.ToString() + "szt.";
        chlebT.text = "Chleb          Koszt: 3.25$     Ilość w koszyku: " + chlebIlosc.ToString() + "szt.";
        kanapkaT.text = "Kanapka        Koszt: 5.5$      Ilość w koszyku: " + kanapkaIlosc.ToString() + "szt.";
    }

    public void DodajDoKosza(Transform obiekt)
    {
        // Matched on the button's GameObject name, so renaming a button in the scene stops it from
        // adding anything; unknown names do nothing.
        switch(obiekt.transform.name)
        {
            case "BtnDodajWoda":
                wodaIlosc++;
                break;
            case "BtnDodajKafala":
                kafalaIlosc++;
                break;
            case "BtnDodajKieliszkowe":
                kieliszkowaIlosc++;
                break;
            case "BtnDodajPizza":
                pizzaIlosc++;
                break;
            case "BtnDodajChleb":
                chlebIlosc++;
                break;
            case "BtnDodajKanapka":
                kanapkaIlosc++;
                break;
            default:
                break;
        }
    }

    public void WyjmijZKoszyka(Transform obiekt)
    {
        switch (obiekt.transform.name)
        {
            case "BtnWyciagnijWoda":
                // Each count drops only when it is at least 1, so pressing remove on an empty line
                // does nothing.
                if (wodaIlosc >= 1) wodaIlosc--;
                break;
            case "BtnWyciagnijKafala":
                if(kafalaIlosc >= 1) kafalaIlosc--;
                break;
            case "BtnWyciagnijKieliszkowe":
                if(kieliszkowaIlosc >= 1) kieliszkowaIlosc--;
                break;
            case "BtnWyciagnijPizza":
                if (pizzaIlosc >= 1) pizzaIlosc--;
                break;
            case "BtnWyciagnijChleb":
                if (chlebIlosc >= 1) chlebIlosc--;
                break;
            case "BtnWyciagnijKanapka":
                if (kanapkaIlosc >= 1) kanapkaIlosc--;
                break;
            default:
                break;
        }
    }

    void SumaDoWydania()
    {
        // Example: 2 waters and 1 pizza give 2 x 3.25 + 35.5 = 42; with 40 in the wallet, the
        // label shows the no-funds message.
        suma = wodaIlosc * 3.25f + kafalaIlosc * 7.75f + kieliszkowaIlosc*32f + pizzaIlosc*35.5f + chlebIlosc*3.25f + kanapkaIlosc*5.5f;

        if (portfelGracza.posiadane >= suma)
        {
            sumaTxt.text = "Suma: " + suma.ToString() + "$";
        }
        else
        {
            sumaTxt.text = "Suma: brak środków na koncie!";
        }
    }

    public void BtnOproznijKoszyk()
    {
        UstawDanePrzedmiotow();
    }

    public void BtnKupWybrane()
    {
        // Uses the suma computed in the last Update. An empty cart has suma 0, so it passes the
        // check, charges nothing and adds nothing.
        if(portfelGracza.posiadane >= suma)
        {
            portfelGracza.posiadane -= suma;

            if(wodaIlosc > 0)
            {
                // Each item type becomes a single Przedmiot whose ilosc is the whole cart count
                // for that item.
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Woda", najedzenie = 5f, napojenie = 45f, koszt = 3.25f, ilosc = wodaIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.woda });
            }
            if (kafalaIlosc > 0)
            {
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Kafala", najedzenie = 5f, napojenie = 40f, koszt = 7.75f, ilosc = kafalaIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kafala });
            }
            if (kieliszkowaIlosc > 0)
            {
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Kieliszkowe", najedzenie = 5f, napojenie = 25f, koszt = 32f, ilosc = kieliszkowaIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kieliszkowe });
            }
            if (pizzaIlosc > 0)
            {
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Pizza", najedzenie = 75f, napojenie = 1f, koszt = 35.5f, ilosc = pizzaIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.pizza });
            }
            if (chlebIlosc > 0)
            {
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Chleb", najedzenie = 33f, napojenie = 2f, koszt = 3.25f, ilosc = chlebIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.chleb });
            }
            if (kanapkaIlosc > 0)
            {
                Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot { nazwa = "Kanapka", najedzenie = 55f, napojenie = 3f, koszt = 5.5f, ilosc = kanapkaIlosc, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kanapka });
            }

            // The cart is cleared only after a successful purchase; a failed check leaves it as it
            // was.
            UstawDanePrzedmiotow();
        }
    }
}
