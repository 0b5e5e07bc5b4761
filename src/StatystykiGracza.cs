/*
 * Holds the player's vital stats and wiedza, sets them to their maxima and publishes itself as
 * instancja in Start. AktualizujStatystyki turns knowledge progress into points and writes the
 * stats to the HUD. WyliczajPotrzeby drains health on each call while drink, food or zmeczenie is
 * at zero, and starts the death flow once health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatystykiGracza : MonoBehaviour
{
    [SerializeField] GameObject panelSmierci;
    public Text txtWiedza, zycieTxt, napojenieTxt, najedzenieTxt, energiaTxt;

    public float wiedza, zdobywanaWiedza;
    public static StatystykiGracza instancja;

    public float zycie;
    public float napojenie;
    public float najedzenie;
    public float zmeczenie;

    public float maxZycie = 100;
    public float maxNapojenie = 100;
    public float maxNajedzenie = 100;
    public float maxEnergia = 100;

    private float glod = 0.0005f;
    private float pragnienie = 0.001f;
    private float ostatnie;

    private bool potwierdzenieSmierci;

    void Start()
    {
        UstawStatystyki();
        // instancja is set only in Start, so other components must not read it before this object
        // has started.
        instancja = this;
    }

    void Update()
    {
        if (Time.time - ostatnie >= 0.2f)
        {
            AktualizujStatystyki();
        }
    }

    void UstawStatystyki()
    {
        zdobywanaWiedza = 0;

        zycie = maxZycie;
        napojenie = maxNapojenie;
        najedzenie = maxNajedzenie;
        zmeczenie = maxEnergia;
    }

    void AktualizujStatystyki()
    {
        // Every 20 of zdobywanaWiedza becomes one wiedza point; the test is an exact match, so the
        // counter must land on 20.
        if(zdobywanaWiedza == 20)
        {
            zdobywanaWiedza = 0;
            wiedza++;
        }

        // The cast truncates, so 99.9 shows as 99%.
        zycieTxt.text = "Życie: " + ((int)zycie).ToString() + "%";
        napojenieTxt.text = "Napojenie: " + ((int)napojenie).ToString() + "%";
        najedzenieTxt.text = "Najedzenie: " + ((int)najedzenie).ToString() + "%";
        energiaTxt.text = "Zmęczenie: " + ((int)zmeczenie).ToString() + "%";

        txtWiedza.text = "Wiedza: " + wiedza.ToString() + "pkt";
    }

    public void WyliczajPotrzeby()
    {
        if (zycie <= 0)
        {
            panelSmierci.SetActive(true);

            // While health is at zero, the death panel stays up until Escape is pressed during a
            // call; then the saves are deleted and the menu loads.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                potwierdzenieSmierci = true;
            }

            if (potwierdzenieSmierci)
            {
                potwierdzenieSmierci = false;
                GameManager.instancja.SciercGracza();
            }
        }
        if(napojenie <= 0)
        {
            zycie -= pragnienie;
        }
        if (najedzenie <= 0)
        {
            zycie -= glod;
        }
        // Example: with all three at zero, each call takes 0.001 + 0.0005 + 0.004 = 0.0055 health.
        if(zmeczenie <= 0)
        {
            zycie -= 0.004f;
        }
    }
}
