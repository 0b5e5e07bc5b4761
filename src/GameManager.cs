/*
 * Acts as the central scene controller: in Awake it publishes itself as instancja, spawns the
 * player prefab from Resources and builds the inventory with UzyjPrzedmiotu as its use callback.
 * RuchGracza's trigger callbacks pass collider tags into AktywacjaPanelu, which opens the matching
 * panel and sets its A-flag. BtnOmin and WyjdzZ later close whichever panel the flags mark as
 * open, testing the flags in a fixed order. Building panels also disable player movement until
 * WyjdzZ turns it back on. Escape toggles the pause panel, and SciercGracza returns to the menu
 * and deletes the save files.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that other components can reach it from their Start and from the trigger
    /// callbacks of the player spawned here.
    /// </summary>
    public static GameManager instancja;

    public UI_Ekwipunek uiEkwipunek;
    private Ekwipunek ekwipunek;
    Sklep sklep;
    Szkola szkola;
    /// <summary>
    /// Holds the loaded prefab asset, not the spawned instance; the instance is not kept.
    /// </summary>
    Object Gracz;
    Praca praca;

    public GameObject panelPauzy;
    
    [Space]
    public GameObject panelMieszkanie;
    public GameObject panelDrzwi;
    public GameObject panelWlam;
    
    [Space]
    public GameObject panelPraca;
    public GameObject panelBank;
    public GameObject panelSilownia;
    public GameObject panelPub;
    public GameObject panelSzkola;
    public GameObject panelSklep;

    bool pauza = false;
    bool posiadaWytrych = false;

    /// <summary>
    /// Open-panel flags record which panel was opened; the close handlers test them in order and
    /// clear only the first one they find set.
    /// </summary>
    bool Amieszkanie, Adrzwi, Awlam;
    bool Apraca, Abank, Asilownia, Apub;
    public bool Aszkola;
    bool Asklep;
    bool poPracy = false;

    private void Awake()
    {
        StarterGry();
    }
    private void StarterGry()
    {
        instancja = this;
        
        Gracz = Resources.Load("Gracz/Gracz");
        Instantiate(Gracz);

        // Sklep is fetched in Awake, while Praca and Szkola are fetched in Start; all three must
        // sit on this same GameObject, or GetComponent returns null.
        sklep = GetComponent<Sklep>();

        // The inventory receives UzyjPrzedmiotu as its use callback and is handed to the UI before
        // any Start runs.
        ekwipunek = new Ekwipunek(UzyjPrzedmiotu);
        uiEkwipunek.UstawEkwipunek(ekwipunek);
    }
    void Start()
    {
        praca = GetComponent<Praca>();
        szkola = GetComponent<Szkola>();
    }

    void Update()
    {
        // Each press flips the flag, and the panel is then synced from it on every frame.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            pauza = !pauza;
        }
        
        panelPauzy.SetActive(pauza);
    }
    
    private void UzyjPrzedmiotu(Przedmiot przedmiot)
    {
        // These sums are not clamped here, so water's 45 added to napojenie 80 gives 125.
        StatystykiGracza.instancja.napojenie += przedmiot.napojenie;
        StatystykiGracza.instancja.najedzenie += przedmiot.najedzenie;

        // The cases are lowercase and Sklep names items with a capital first letter, so the name is
        // compared in lowercase.
        switch (przedmiot.nazwa.ToLower())
        {
            case "woda":
                // Each case removes one unit by passing a fresh Przedmiot with ilosc 1 and the
                // shop's stats; an unknown name falls to default, so only the stat gain applies.
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "woda", najedzenie = 5f, napojenie = 45f, koszt = 3.25f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.woda });
                break;
            case "kafala":
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "kafala", najedzenie = 5f, napojenie = 40f, koszt = 7.75f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kafala });
                break;
            case "kieliszkowe":
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "kieliszkowe", najedzenie = 5f, napojenie = 25f, koszt = 32f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kieliszkowe });
                break;
            case "pizza":
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "pizza", najedzenie = 75f, napojenie = 1f, koszt = 35.5f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.pizza });
                break;
            case "chleb":
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "chleb", najedzenie = 33f, napojenie = 2f, koszt = 3.25f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.chleb });
                break;
            case "kanapka":
                ekwipunek.UsunPrzedmiot(new Przedmiot { nazwa = "kanapka", najedzenie = 55f, napojenie = 3f, koszt = 5.5f, ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.kanapka });
                break;
            default:
                break;
        }
    }

    public void AktywacjaPanelu(string nazwaKol)
    {
        // nazwaKol is the tag of the collider the player entered; a tag not listed here opens
        // nothing.
        switch (nazwaKol)
        {
            case "Dom":
                panelMieszkanie.SetActive(true);
                Amieszkanie = true;
                break;
            case "Drzwi":
                panelDrzwi.SetActive(true);

                // Child 1 of the door panel is shown only when posiadaWytrych is set.
                if (posiadaWytrych)
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(false);
                }
                Adrzwi = true;
                break;
            case "Praca":
                // Building panels stop the player by disabling RuchGracza, and WyjdzZ enables it
                // again; Dom and Drzwi leave movement on.
                DesAktInst();

                // Cleared on entry so the earnings reset in Praca.PoPracy happens only on leaving.
                poPracy = false;
                panelPraca.SetActive(true);
                Apraca = true;
                break;
            case "Bank":
                DesAktInst();

                panelBank.SetActive(true);
                Abank = true;
                break;
            case "Silownia":
                DesAktInst();

                panelSilownia.SetActive(true);
                Asilownia = true;
                break;
            case "Pub":
                DesAktInst();

                panelPub.SetActive(true);
                Apub = true;
                break;
            case "Szkola":
                DesAktInst();

                panelSzkola.SetActive(true);
                Aszkola = true;
                break;
            case "Sklep":
                DesAktInst();

                panelSklep.SetActive(true);
                Asklep = true;
                break;
        }
    }
    public void BtnWlamywanie()
    {
        panelDrzwi.SetActive(false);
        panelWlam.SetActive(true);
        Awlam = true;
    }
    public void BtnWejdzDoMieszkania()
    {
        Amieszkanie = true;
        // Hides the background image and children 1 and 2, then shows child 0; the Amieszkanie
        // branch of WyjdzZ reverses exactly these four changes.
        panelMieszkanie.GetComponent<Image>().enabled = false;
        panelMieszkanie.transform.GetChild(1).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(2).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(0).gameObject.SetActive(true);
    }
    public void BtnOmin()
    {
        // Called when the player leaves a trigger; it closes only the first open panel among home,
        // door and break-in, in that order.
        if (Amieszkanie) { panelMieszkanie.SetActive(false); Amieszkanie = false;} 
        else if (Adrzwi) { panelDrzwi.SetActive(false); Adrzwi = false;}
        else if (Awlam) { panelWlam.SetActive(false); Awlam = false;}
    }
    public void BtnWyjdzMenu()
    {
        SceneManager.LoadScene(0);
    }
    public void BtnWyjdzPulpit()
    {
        Application.Quit();
    }
    
    void AktInst()
    {
        RuchGracza.instancja.enabled = true;
    }
    
    void DesAktInst()
    {
        RuchGracza.instancja.enabled = false;
    }

    public void WyjdzZ()
    {
        // Branches are checked in order, and only the first open panel is closed per call.
        if(Amieszkanie)
        {
            panelMieszkanie.GetComponent<Image>().enabled = true;
            panelMieszkanie.transform.GetChild(1).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(2).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(0).gameObject.SetActive(false);
            panelMieszkanie.SetActive(false);
            Amieszkanie = false;
        }
        else if(Apraca)
        {
            AktInst();

            // poPracy is set before the call so that Praca.PoPracy clears the shift's earnings.
            poPracy = true;
            Apraca = false;
            panelPraca.SetActive(false);
            praca.PoPracy(poPracy);
        }
        else if(Abank)
        {
            AktInst();

            panelBank.SetActive(false);
            Abank = false;
        }
        else if(Asilownia)
        {
            AktInst();

            panelSilownia.SetActive(false);
            Asilownia = false;
        }
        else if(Apub)
        {
            AktInst();

            panelPub.SetActive(false);
            Apub = false;
        }
        else if(Aszkola)
        {
            AktInst();

            // Clearing the flag before WyswietlPytanie puts the school panel back to its
            // first-screen layout for the next visit.
            szkola.wyswietlonoPytanie=false;
            szkola.WyswietlPytanie();
            panelSzkola.SetActive(false);
            Aszkola = false;
        }
        else if(Asklep)
        {
            AktInst();

            // Leaving the shop empties the cart, so nothing placed in the cart is carried over to
            // the next visit.
            sklep.BtnOproznijKoszyk();
            panelSklep.SetActive(false);
            Asklep = false;
        }
    }
    public void SciercGracza()
    {
        // Save files live in a folder under the user's Documents directory.
        string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/OnlyLife_Zapisy/";
        // LoadScene takes effect on a later frame, so the deletions below still run within this
        // call.
        SceneManager.LoadScene(0);

        // Covers slots 0 to 5 inclusive, six files, and deletes each one that exists; the
        // inventory file below is deleted without that check.
        for (int i = 0; i <= 5; i++)
        {
            if (File.Exists(folder + "ZapisDanych_" + i + ".txt"))
            {
                File.Delete(folder + "ZapisDanych_" + i + ".txt");
            }
        }
        File.Delete(folder + "OnlyLife_Ekwipunek.ekwipunek");
    }
}
