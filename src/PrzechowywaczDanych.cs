/*
 * Copies money, job status, knowledge, the clock fields and player stats into one snapshot, writes
 * it as JSON through SystemZapisu, and copies a loaded snapshot back the same way. Awake finds
 * Praca, Pieniadze and Zegar on the same GameObject. Start creates the save folder and loads at
 * once. F5 saves and F6 loads, the two button methods do the same, and infoTxt reports the
 * outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrzechowywaczDanych : MonoBehaviour
{
    Praca praca;
    Pieniadze pieniadze;
    Zegar zegar;

    public Text infoTxt;
    public StatystykiGracza statystykiGracza;

    ZapiszObiekty zapiszObiekty;

    /// <summary>
    /// This is a flat snapshot whose public fields JsonUtility writes under their own names as JSON
    /// keys. Renaming a field makes older saves leave that value at its default when loaded.
    /// </summary>
    private class ZapiszObiekty
    {
        public float kasa;
        public bool zatrudniono;
        public float pktWiedzy;
        public double sekunda;
        public double minuta;
        public double godzina;
        public double dzien;
        public double miesiac;
        public double rok;
        public float zycie;
        public float napojenie;
        public float najedzenie;
        public float energia;
    }
    string json;
    // Start is called before the first frame update
    void Awake()
    {
        DoWczytania();
    }

    void Start()
    {
        // Init must run before Wczytaj, so the folder exists when it is scanned for save files.
        SystemZapisu.Init();
        Wczytaj();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5))
        {
            Zapisz();
        }

        if (Input.GetKeyDown(KeyCode.F6))
        {
            Wczytaj();
        }
    }

    void DoWczytania()
    {
        praca = GetComponent<Praca>();
        pieniadze = GetComponent<Pieniadze>();
        zegar = GetComponent<Zegar>();
    }

    public void BtnFnkWczytaj()
    {
        Wczytaj();
    }

    public void BtnZapisz()
    {
        Zapisz();
    }

    //------------WCZYTYWANIE--I--ZAPISYWANIE------------
    void Zapisz()
    {
        // The energia key carries statystykiGracza.zmeczenie, and Wczytaj writes it back into
        // zmeczenie.
        zapiszObiekty = new ZapiszObiekty
        {
            kasa = pieniadze.posiadane,
            zatrudniono = praca.zatrudniony,
            pktWiedzy = statystykiGracza.wiedza,
            sekunda = zegar.sekunda,
            minuta = zegar.minuta,
            godzina = zegar.godzina,
            dzien = zegar.dzien,
            miesiac = zegar.miesiac,
            rok = zegar.rok,
            zycie = statystykiGracza.zycie,
            najedzenie = statystykiGracza.najedzenie,
            napojenie = statystykiGracza.napojenie,
            energia = statystykiGracza.zmeczenie
        };

        json = JsonUtility.ToJson(zapiszObiekty);
        // SystemZapisu.Zapisz also rewrites the inventory file after writing this string.
        SystemZapisu.Zapisz(json);
        infoTxt.text = "Zapisano pomyślnie.";
    }

    void Wczytaj()
    {
        string jsonString = SystemZapisu.Wczytaj();

        // A null result means no .txt file was found, yet the inventory was already restored
        // inside SystemZapisu.Wczytaj before this check.
        if (jsonString != null)
        {
            ZapiszObiekty wczytywanieObiektow = JsonUtility.FromJson<ZapiszObiekty>(jsonString);

            pieniadze.posiadane = wczytywanieObiektow.kasa;
            praca.zatrudniony = wczytywanieObiektow.zatrudniono;
            statystykiGracza.wiedza = wczytywanieObiektow.pktWiedzy;
            zegar.sekunda = wczytywanieObiektow.sekunda;
            zegar.minuta = wczytywanieObiektow.minuta;
            zegar.godzina = wczytywanieObiektow.godzina;
            zegar.dzien = wczytywanieObiektow.dzien;
            zegar.miesiac = wczytywanieObiektow.miesiac;
            zegar.rok = wczytywanieObiektow.rok;
            statystykiGracza.zycie = wczytywanieObiektow.zycie;
            statystykiGracza.napojenie = wczytywanieObiektow.napojenie;
            statystykiGracza.najedzenie = wczytywanieObiektow.najedzenie;
            statystykiGracza.zmeczenie = wczytywanieObiektow.energia;

            infoTxt.text = "Wczytano pomyślnie.";
        }
        else
        {
            infoTxt.text = "Nie uało się odczytać zapisu!";
        }
    }
}
