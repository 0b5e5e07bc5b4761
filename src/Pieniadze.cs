using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's cash and writes it to the HUD and the shop wallet label.
/// </summary>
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
        // ostatnieWyw is never updated, so this check passes on every frame after 0.2 s of play.
        if(Time.time - ostatnieWyw >= 0.2f)
        {
            SprawdzanieStanuKonta();
        }
    }

    /// <summary>
    /// Refreshes both cash labels from posiadane.
    /// </summary>
    public void SprawdzanieStanuKonta()
    {
        int tys = 0;
        if (posiadane >= 1000)
        {
            tys++;
            // At 1000 or more the balance itself is set to 0, so cash above that is lost and the
            // label shows "10".
            posiadane = 0;

            txtKasa.text = "Kasa: " + tys.ToString() + posiadane.ToString() + "$";
            txtWportfeluSklep.text = "W portfelu: " + tys.ToString() + posiadane.ToString() + "$";
        }
        else
        {
            txtKasa.text = "Kasa: " + posiadane.ToString() + "$";
            txtWportfeluSklep.text = "W portfelu: " + posiadane.ToString() + "$";
        }
    }
}
