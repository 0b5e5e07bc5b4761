// The start's scene builders: the objects of the main menu (build index 0) and of the game (build
// index 1), named, ordered and wired as the game's scenes have them. Scenes are not written as
// files; these builders stand in for them.
using System;
using System.Linq;
using System.Reflection;
using CodeMonkey.Utils;
using UnityEngine;
using UnityEngine.UI;

public static class Sceny
{
    /// <summary>
    /// Each product name feeds three names: a field on Sklep (first letter lowered, plus "T"), a
    /// text "&lt;name&gt;Txt" and the buttons "BtnDodaj&lt;name&gt;" and
    /// "BtnWyciagnij&lt;name&gt;". For example, "Woda" gives the field "wodaT" and the text
    /// "WodaTxt".
    /// </summary>
    static readonly string[] produkty = { "Woda", "Kafala", "Kieliszkowe", "Pizza", "Chleb", "Kanapka" };

    /// <summary>
    /// Builds the objects only; ZmienScene sends Awake after this returns, so every field wired
    /// here is already set when any script wakes.
    /// </summary>
    public static void Menu()
    {
        // Created before the canvas, so it comes first in Silnik.Komponenty and is the first to
        // get Awake and Start. It has a plain Transform and no parent.
        MenuGlowne menu = new GameObject("MenuGlowne", typeof(MenuGlowne)).GetComponent<MenuGlowne>();
        GameObject plotno = Obiekt("Plotno", null);
        Tekst("TytulTxt", plotno, "Menu główne");
        Przycisk("BtnGraj", plotno, menu.BtnGraj);
        Przycisk("BtnTworcy", plotno, menu.BtnTworcy);
        Przycisk("BtnWyjdz", plotno, menu.BtnWyjdz);

        // The loader reads the slider at child 1 and the percent at child 1 -> 1 -> 1.
        LadowaczPoziomow ladowacz = Obiekt("Ladowacz", plotno, typeof(LadowaczPoziomow)).GetComponent<LadowaczPoziomow>();
        // A Panel starts inactive, so nothing under it gets Awake until it is shown;
        // SetActive(true) then wakes the whole subtree.
        ladowacz.panel = Panel("PanelLadowania", plotno);
        Tekst("LadowanieTxt", ladowacz.panel, "Ładowanie...");
        // The order of these lines fixes the child indices the loader relies on. Adding a child
        // earlier under the panel, the bar or the area would shift them.
        GameObject pasek = Obiekt("PasekLadowania", ladowacz.panel, typeof(Slider));
        Obiekt("Tlo", pasek);
        GameObject obszar = Obiekt("Obszar", pasek);
        Obiekt("Wypelnienie", obszar);
        Tekst("ProcentTxt", obszar);
    }

    public static void Rozgrywka()
    {
        // Components are added in this order, so Start and Update reach them in this order too.
        GameObject menedzer = new GameObject("GameManager", typeof(GameManager), typeof(Sklep), typeof(Praca), typeof(Szkola), typeof(Zegar), typeof(Pieniadze));
        GameManager gm = menedzer.GetComponent<GameManager>();
        Sklep sklep = menedzer.GetComponent<Sklep>();
        Praca praca = menedzer.GetComponent<Praca>();
        Szkola szkola = menedzer.GetComponent<Szkola>();
        Zegar zegar = menedzer.GetComponent<Zegar>();
        Pieniadze pieniadze = menedzer.GetComponent<Pieniadze>();
        // Added last of all, so its Start loads the save over what the others' Start set.
        PrzechowywaczDanych przechowywacz = null;

        GameObject plotno = Obiekt("Plotno", null);
        pieniadze.txtKasa = Tekst("TxtKasa", plotno);
        // Ustaw fails if the name is not a field of Zegar, and the scene build stops there.
        Ustaw(zegar, "zegar", Tekst("Zegar", plotno));
        Ustaw(zegar, "kalendarz", Tekst("Kalendarz", plotno));
        Text infoTxt = Tekst("InfoTxt", plotno);

        // The stats object itself stays active, and only its menu below is hidden.
        GameObject panelStaty = Obiekt("PanelStatow", plotno, typeof(StatystykiGracza));
        StatystykiGracza staty = panelStaty.GetComponent<StatystykiGracza>();
        GameObject menuStatow = Panel("MenuStatow", panelStaty);
        staty.txtWiedza = Tekst("TxtWiedza", menuStatow);
        staty.zycieTxt = Tekst("ZycieTxt", menuStatow);
        staty.napojenieTxt = Tekst("NapojenieTxt", menuStatow);
        staty.najedzenieTxt = Tekst("NajedzenieTxt", menuStatow);
        staty.energiaTxt = Tekst("EnergiaTxt", menuStatow);
        GameObject panelSmierci = Panel("PanelSmierci", plotno);
        Tekst("SmiercTxt", panelSmierci, "Nie żyjesz. Naciśnij Escape.");
        Ustaw(staty, "panelSmierci", panelSmierci);

        GameObject paski = Obiekt("Paski", plotno, typeof(KontrolerPaskow));
        paski.GetComponent<KontrolerPaskow>().staty = staty;
        foreach (string nazwa in new[] { "PasekZycia", "PasekNapojenia", "PasekNajedzenia", "PasekEnergii" })
        {
            // Only created, never assigned here; they sit as children 0 to 3 of Paski in this
            // order.
            Obiekt(nazwa, paski, typeof(Slider));
        }

        GameObject panelEq = Panel("PanelEkwipunku", plotno, typeof(UI_Ekwipunek));
        UI_Ekwipunek uiEkwipunek = panelEq.GetComponent<UI_Ekwipunek>();
        uiEkwipunek.kontenerPrzedmiotow = Obiekt("KontenerPrzedmiotow", panelEq).transform;
        // The template is an inactive Button_UI, so the host's screen and clicks skip it.
        // Instantiate copies activeSelf, so its copies stay hidden too until shown.
        GameObject szablon = Panel("SzablonPrzedmiotu", uiEkwipunek.kontenerPrzedmiotow.gameObject, typeof(Button_UI));
        Obiekt("ikona", szablon, typeof(Image));
        Tekst("iloscTxt", szablon);
        uiEkwipunek.szablonPrzedmiotu = szablon.transform;
        gm.uiEkwipunek = uiEkwipunek;
        KontrolerAkcji akcje = Obiekt("KontrolerAkcji", plotno, typeof(KontrolerAkcji)).GetComponent<KontrolerAkcji>();
        Ustaw(akcje, "panelEq", panelEq);
        Ustaw(akcje, "panelStaty", panelStaty);

        GameObject tooltip = Obiekt("Tooltip", plotno, typeof(Tooltip));
        foreach (string nazwa in new[] { "TekstNazwa", "TekstNapojenie", "TekstNajedzenie", "TekstOpis" })
        {
            Tekst(nazwa, tooltip);
        }

        // Blank placeholders for the item art.
        PrzemiotAssety assety = new GameObject("PrzemiotAssety", typeof(PrzemiotAssety)).GetComponent<PrzemiotAssety>();
        // Only the public fields of type Sprite are filled.
        foreach (FieldInfo pole in typeof(PrzemiotAssety).GetFields().Where(p => p.FieldType == typeof(Sprite)))
        {
            pole.SetValue(assety, new Sprite { name = pole.Name });
        }

        gm.panelPauzy = Panel("PanelPauzy", plotno);
        // These lambdas read przechowywacz when clicked, not now, so they reach the component
        // assigned further down.
        Przycisk("BtnZapisz", gm.panelPauzy, () => przechowywacz.BtnZapisz());
        Przycisk("BtnWczytaj", gm.panelPauzy, () => przechowywacz.BtnFnkWczytaj());
        Przycisk("BtnWyjdzMenu", gm.panelPauzy, gm.BtnWyjdzMenu);
        Przycisk("BtnWyjdzPulpit", gm.panelPauzy, gm.BtnWyjdzPulpit);

        // Child 0 is the inside view, children 1 and 2 the entry prompt.
        gm.panelMieszkanie = Panel("PanelMieszkanie", plotno, typeof(Image));
        // It is a Panel itself, so it stays hidden even when PanelMieszkanie is shown.
        GameObject mieszkanie = Panel("Mieszkanie", gm.panelMieszkanie, typeof(Dom));
        Dom dom = mieszkanie.GetComponent<Dom>();
        dom.zegar = zegar;
        dom.spanieTxt = Tekst("SpanieTxt", mieszkanie);
        Przycisk("BtnSpij", mieszkanie, dom.BtnSpij);
        Przycisk("BtnPrzeczekaj", mieszkanie, dom.BtnPrzeczekaj);
        Przycisk("WyjdzZ", mieszkanie, gm.WyjdzZ);
        Przycisk("BtnWejdzDoMieszkania", gm.panelMieszkanie, gm.BtnWejdzDoMieszkania);
        Przycisk("BtnOmin", gm.panelMieszkanie, gm.BtnOmin);

        gm.panelDrzwi = Panel("PanelDrzwi", plotno);
        Tekst("DrzwiTxt", gm.panelDrzwi, "Drzwi są zamknięte.");
        Przycisk("BtnWlamywanie", gm.panelDrzwi, gm.BtnWlamywanie);
        // Several buttons share the names BtnOmin and WyjdzZ. The host's "klik" takes the first
        // active one in creation order, so it reaches the one on whichever panel is shown, or the
        // earliest-created one if two are shown.
        Przycisk("BtnOmin", gm.panelDrzwi, gm.BtnOmin);
        gm.panelWlam = Panel("PanelWlam", plotno);
        Przycisk("BtnOmin", gm.panelWlam, gm.BtnOmin);

        gm.panelPraca = Panel("PanelPraca", plotno);
        // Przycisk returns the GameObject, so these private fields must hold a GameObject;
        // otherwise SetValue throws.
        Ustaw(praca, "btnZatrudnij", Przycisk("BtnZatrudnij", gm.panelPraca, praca.BtnZatrudnij));
        Ustaw(praca, "btnZwolnij", Przycisk("BtnZwolnij", gm.panelPraca, praca.BtnZwolnij));
        Ustaw(praca, "btnPracuj", Przycisk("BtnPracuj", gm.panelPraca, praca.BtnPracuj));
        praca.txtZarobione = Tekst("TxtZarobione", gm.panelPraca);
        praca.txtKlasaPracownika = Tekst("TxtKlasaPracownika", gm.panelPraca);
        praca.statyGracza = staty;
        Przycisk("WyjdzZ", gm.panelPraca, gm.WyjdzZ);
        gm.panelBank = Panel("PanelBank", plotno);
        Przycisk("WyjdzZ", gm.panelBank, gm.WyjdzZ);
        gm.panelSilownia = Panel("PanelSilownia", plotno);
        Przycisk("WyjdzZ", gm.panelSilownia, gm.WyjdzZ);
        gm.panelPub = Panel("PanelPub", plotno);
        Przycisk("WyjdzZ", gm.panelPub, gm.WyjdzZ);

        // Children 0 to 2 are the school's menu; the answers and the question start hidden.
        gm.panelSzkola = szkola.panelSzkola = Panel("PanelSzkola", plotno);
        Tekst("SzkolaTxt", gm.panelSzkola, "Szkoła");
        Przycisk("BtnPrzeczytajLekture", gm.panelSzkola, szkola.BtnPrzeczytajLekture);
        Tekst("LekturaTxt", gm.panelSzkola, "Przeczytaj lekturę i odpowiedz na pytanie.");
        // Assigning the result picks the Action overload, the only one that returns the
        // GameObject. Each answer button runs the handler numbered one higher than its own name.
        szkola.BtnOdpowiedz = Przycisk("BtnOdpowiedz", gm.panelSzkola, szkola.btnOdpowiedz1);
        szkola.BtnOdpowiedz1 = Przycisk("BtnOdpowiedz1", gm.panelSzkola, szkola.btnOdpowiedz2);
        szkola.BtnOdpowiedz2 = Przycisk("BtnOdpowiedz2", gm.panelSzkola, szkola.btnOdpowiedz3);
        szkola.Tekst = Tekst("Tekst", gm.panelSzkola);
        // They are hidden one level below the panel, so showing the panel shows only the menu and
        // WyjdzZ.
        foreach (GameObject ukryty in new[] { szkola.BtnOdpowiedz, szkola.BtnOdpowiedz1, szkola.BtnOdpowiedz2, szkola.Tekst.gameObject })
        {
            ukryty.SetActive(false);
        }
        szkola.gameManager = gm;
        Przycisk("WyjdzZ", gm.panelSzkola, gm.WyjdzZ);

        gm.panelSklep = Panel("PanelSklep", plotno);
        Ustaw(sklep, "koszyk", Tekst("KoszykTxt", gm.panelSklep));
        foreach (string produkt in produkty)
        {
            // For example, "Kafala" wires the field "kafalaT" to the text "KafalaTxt". A product
            // without its matching field on Sklep stops the build.
            Ustaw(sklep, char.ToLower(produkt[0]) + produkt.Substring(1) + "T", Tekst(produkt + "Txt", gm.panelSklep));
            // All six add buttons share one handler and differ only in name; the same holds for
            // the take-out buttons.
            Przycisk("BtnDodaj" + produkt, gm.panelSklep, sklep.DodajDoKosza);
            Przycisk("BtnWyciagnij" + produkt, gm.panelSklep, sklep.WyjmijZKoszyka);
        }
        Ustaw(sklep, "sumaTxt", Tekst("SumaTxt", gm.panelSklep));
        pieniadze.txtWportfeluSklep = Tekst("TxtWportfeluSklep", gm.panelSklep);
        Przycisk("BtnOproznijKoszyk", gm.panelSklep, sklep.BtnOproznijKoszyk);
        Przycisk("BtnKupWybrane", gm.panelSklep, sklep.BtnKupWybrane);
        Przycisk("WyjdzZ", gm.panelSklep, gm.WyjdzZ);

        // The places on the town map, around the player's start at (-408, 112).
        foreach (var (miejsce, x, y) in new[] { ("Dom", -408, 172), ("Drzwi", -408, 52), ("Sklep", -348, 112), ("Praca", -468, 112),
            ("Szkola", -348, 172), ("Bank", -468, 172), ("Silownia", -348, 52), ("Pub", -468, 52) })
        {
            // Each place gets the tag that the host's map listing prints. Its box is 20 by 20, and
            // the player's is 10 by 10. The boxes touch when the centres are less than 15 apart on
            // both axes. So the player at (-408, 112) triggers Dom once y passes 157.
            GameObject wyzwalacz = new GameObject(miejsce, typeof(Collider2D)) { tag = miejsce };
            wyzwalacz.transform.position = new Vector3(x, y, 0);
            wyzwalacz.GetComponent<Collider2D>().size = new Vector2(20, 20);
        }

        // AddComponent sends no Awake. These fields are set before ZmienScene wakes the scene.
        przechowywacz = menedzer.AddComponent<PrzechowywaczDanych>();
        przechowywacz.infoTxt = infoTxt;
        przechowywacz.statystykiGracza = staty;
    }

    /// <summary>
    /// A UI object (its transform a RectTransform) under rodzic, with the given components.
    /// </summary>
    static GameObject Obiekt(string nazwa, GameObject rodzic, params Type[] komponenty)
    {
        // Putting RectTransform in the list makes the object's transform a RectTransform, as on a
        // UI object.
        GameObject obiekt = new GameObject(nazwa, komponenty.Prepend(typeof(RectTransform)).ToArray());
        // With no parent the object stays at the root.
        obiekt.transform.SetParent(rodzic?.transform);
        return obiekt;
    }

    static GameObject Panel(string nazwa, GameObject rodzic, params Type[] komponenty)
    {
        GameObject panel = Obiekt(nazwa, rodzic, komponenty);
        // Hiding sends nothing; only showing again wakes the scripts that missed Awake.
        panel.SetActive(false);
        return panel;
    }

    static Text Tekst(string nazwa, GameObject rodzic, string tekst = "")
    {
        Text t = Obiekt(nazwa, rodzic, typeof(Text)).GetComponent<Text>();
        t.text = tekst;
        return t;
    }

    static GameObject Przycisk(string nazwa, GameObject rodzic, Action klik)
    {
        GameObject przycisk = Obiekt(nazwa, rodzic, typeof(Button));
        // A null handler is allowed; Klatka then runs the frame with no UI event.
        przycisk.GetComponent<Button>().onClick = klik;
        return przycisk;
    }

    /// <summary>
    /// A button that passes its own transform to the handler.
    /// </summary>
    static void Przycisk(string nazwa, GameObject rodzic, Action<Transform> klik)
    {
        // The cast picks the Action overload; a bare null would match both overloads and not
        // compile.
        GameObject przycisk = Przycisk(nazwa, rodzic, (Action)null);
        // The lambda captures przycisk, so the handler gets this button's transform and can tell
        // buttons with one shared handler apart.
        przycisk.GetComponent<Button>().onClick = () => klik(przycisk.transform);
    }

    /// <summary>
    /// Sets a script's field as the scene's serialized values do, private [SerializeField] ones too.
    /// </summary>
    static void Ustaw(object skrypt, string pole, object wartosc)
    {
        // Only fields declared on the script's own type or public inherited ones are found. A
        // missing name gives null and a NullReferenceException, and a value of the wrong type
        // gives an ArgumentException.
        skrypt.GetType().GetField(pole, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(skrypt, wartosc);
    }
}
