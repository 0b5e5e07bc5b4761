/*
 * Runs the job panel: Update shows either the hire button or the employed button set, depending on
 * zatrudniony, and refreshes the earnings and rank texts. Each BtnPracuj press pays 0.5$ times a
 * multiplier chosen by the player's wiedza. The pay is added both to this visit's tally and to the
 * wallet in Pieniadze. GameManager calls PoPracy when the player leaves the panel, which clears
 * the tally.
 */
using UnityEngine;
using UnityEngine.UI;

public class Praca : MonoBehaviour
{
    /// <summary>
    /// Assigned in the inspector, unlike zegar and pieniadzeGracza, which are taken from this
    /// GameObject in Start.
    /// </summary>
    public StatystykiGracza statyGracza;
    Zegar zegar;
    Pieniadze pieniadzeGracza;

    public Text txtZarobione, txtKlasaPracownika;

    [SerializeField] GameObject btnZatrudnij, btnZwolnij, btnPracuj;
    //0.5$ / ZMIANĘ; 10 zmian = 5$

    public bool zatrudniony;

    private float ostatnieWyw;
    /// <summary>
    /// Holds the earnings of the current visit only; the wallet keeps the lasting total.
    /// </summary>
    private float zarobione = 0;
    private string statusPracownika;

    void Start()
    {
        zegar = GetComponent<Zegar>();
        pieniadzeGracza = GetComponent<Pieniadze>();
    }

    /// <summary>
    /// Toggles the buttons to match zatrudniony.
    /// </summary>
    void Update()
    {
        if(Time.time - ostatnieWyw >= 0.2f)
        {
            if (!zatrudniony)
            {
                PokazUkladBezrobotnego();
            }
            else
            {
                PokazUkladZatrudnionego();
            }
            AktualizujZarobione();
        }
    }

    public void BtnPracuj()
    {
        Wypracowane(0);
    }

    void AktualizujZarobione()
    {
        txtZarobione.text = "Zarobione: " + zarobione.ToString() + "$";
        txtKlasaPracownika.text = "Status pracownika: " + statusPracownika;

        //status pracownika:
        if(statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
        {
            statusPracownika = "Stażysta";
        }
        else if (statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
        {
            statusPracownika = "Pracownik niższej klasy";
        }
        else if (statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
        {
            statusPracownika = "Normalny pracownik";
        }
        else if (statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
        {
            statusPracownika = "Kierownik zespołu";
        }
        else if (statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
        {
            statusPracownika = "Szef oddziału";
        }
        else if (statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
        {
            statusPracownika = "Prezes wydziału";
        }
        else if (statyGracza.wiedza >= 25)
        {
            statusPracownika = "Majster Klepka";
        }
    }
    
    public void PoPracy(bool poPracy)
    {
        // Only a true argument clears the tally; false leaves it unchanged.
        if(poPracy)
        {
            zarobione = 0;
        }
    }
    public void BtnZatrudnij()
    {
        zatrudniony = true;
    }
    public void BtnZwolnij()
    {
        zatrudniony = false;
    }

    void PokazUkladZatrudnionego()
    {
        btnZatrudnij.SetActive(false);
        btnZwolnij.SetActive(true);
        btnPracuj.SetActive(true);
        txtZarobione.gameObject.SetActive(true);
        txtKlasaPracownika.gameObject.SetActive(true);
    }
    void PokazUkladBezrobotnego()
    {
        btnZatrudnij.SetActive(true);
        btnZwolnij.SetActive(false);
        btnPracuj.SetActive(false);
        txtZarobione.gameObject.SetActive(false);
        txtKlasaPracownika.gameObject.SetActive(false);
    }
    /// <summary>
    /// The argument is overwritten by the band wiedza falls in; a negative wiedza matches no band,
    /// keeps the 0 passed by BtnPracuj and earns nothing.
    /// </summary>
    void Wypracowane(float mnoznik)
    {
        if (statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
        {
            mnoznik = 0.5f;
        }
        else if (statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
        {
            mnoznik = 1f;
        }
        else if (statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
        {
            mnoznik = 2f;
        }
        else if (statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
        {
            mnoznik = 3f;
        }
        else if (statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
        {
            mnoznik = 4f;
        }
        else if (statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
        {
            mnoznik = 5f;
        }
        else if (statyGracza.wiedza >= 25)
        {
            mnoznik = 6f;
        }

        // Example: wiedza 8 falls in [7,12), so mnoznik is 3 and each press adds 1.5$ to zarobione
        // and to posiadane.
        zarobione += 0.5f * mnoznik;
        pieniadzeGracza.posiadane += 0.5f * mnoznik;
    }
}
