/*
 * Lets the player sleep from the home panel: the button and the info text use the same window,
 * from hour 20 up to but not including hour 6, read from the Zegar. Sleeping moves to the next day
 * at 7:00, adds 10 health up to the maximum and refills zmeczenie to maxEnergia.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dom : MonoBehaviour
{
    public Zegar zegar;
    
    public Text spanieTxt;

    void Start()
    {

    }
    void Update()
    {
        AktualizacjaTxt();
    }
    public void BtnSpij()
    {
        if (zegar.godzina >= 20 || zegar.godzina < 6)
        {
            zegar.dzien += 1;
            zegar.godzina = 7;

            // Capped after adding, so health at 95 becomes 100.
            if (StatystykiGracza.instancja.zycie < StatystykiGracza.instancja.maxZycie)
            {
                StatystykiGracza.instancja.zycie = Mathf.Min(StatystykiGracza.instancja.zycie + 10, StatystykiGracza.instancja.maxZycie);
            }
            StatystykiGracza.instancja.zmeczenie = StatystykiGracza.instancja.maxEnergia;
        }
    }
    void AktualizacjaTxt()
    {
        // This runs every frame from Update, so the message switches as soon as the Zegar hour
        // crosses 20 or 6.
        if (zegar.godzina >= 20 || zegar.godzina < 6)
        {
            spanieTxt.text = "Zzz: Można iść spać, możliwość snu zostanie zablokowana o 6:00";
        }
        else
        {
            spanieTxt.text = "Info: Jeszcze nie można spać. Możliwość pojścia spać, uaktywni się dopiero od godziny 20!"; //WYŁĄCZONA MOŻLIWOŚĆ SNU DO GODZINY 20!
        }
    }

    public void BtnPrzeczekaj()
    {
        
    }
}
