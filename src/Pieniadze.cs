/*
 * Writes the player's balance, posiadane, into the HUD and shop wallet texts, refreshed from
 * Update; other components change posiadane directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pieniadze : MonoBehaviour
{
    public Text txtKasa, txtWportfeluSklep;

    public float posiadane;

    private float ostatnieWyw;

    void Start()
    {

    }

    void Update()
    {
        if(Time.time - ostatnieWyw >= 0.2f)
        {
            SprawdzanieStanuKonta();
        }
    }

    public void SprawdzanieStanuKonta()
    {
        int tys = 0;
        if (posiadane >= 1000)
        {
            // Example: 1005.25 gives tys 1 and reszta 5.25, which is formatted as 005.25, so both
            // texts read 1005.25$; without the padding they would read 15.25.
            tys = (int)(posiadane / 1000);
            // The thousands go before the rest, padded to three digits; the balance stays as it is.
            float reszta = posiadane - tys * 1000;

            txtKasa.text = "Kasa: " + tys.ToString() + reszta.ToString("000.##") + "$";
            txtWportfeluSklep.text = "W portfelu: " + tys.ToString() + reszta.ToString("000.##") + "$";
        }
        else
        {
            txtKasa.text = "Kasa: " + posiadane.ToString() + "$";
            txtWportfeluSklep.text = "W portfelu: " + posiadane.ToString() + "$";
        }
    }
}
