/*
 * Drains the rest, thirst and hunger stats every frame at fixed per-second rates, and the G key
 * takes 10 health. Needs are recalculated and pushed to four sliders, which are found among this
 * object's first four children by position.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolerPaskow : MonoBehaviour
{
    public StatystykiGracza staty;

    Slider Zycie;
    Slider Napojenie;
    Slider Najedzenie;
    Slider Wypoczecie;

    float ostatnieWyw;
    // Start is called before the first frame update
    void Start()
    {
        UstawDane();
    }

    // Update is called once per frame
    void Update()
    {
        // The rates are per second because they scale with Time.deltaTime; at 60 fps each frame
        // removes about 0.0033 rest.
        staty.zmeczenie -= Time.deltaTime * 0.2f;
        staty.napojenie -= Time.deltaTime * 0.177f;
        staty.najedzenie -= Time.deltaTime * 0.155f;

        if (Input.GetKeyDown(KeyCode.G))
        {
            staty.zycie -= 10;
        }

        if (Time.time - ostatnieWyw >= 0.2f)
        {
            staty.WyliczajPotrzeby();
            AktualizujPaski();
        }
    }

    void UstawDane()
    {
        // Child order matters: children 0 to 3 must hold the health, thirst, hunger and rest
        // sliders, in that order.
        Zycie = transform.GetChild(0).GetComponent<Slider>();
        Napojenie = transform.GetChild(1).GetComponent<Slider>();
        Najedzenie = transform.GetChild(2).GetComponent<Slider>();
        Wypoczecie = transform.GetChild(3).GetComponent<Slider>();
    }

    void AktualizujPaski()
    {
        // Each slider gets a stat-to-maximum ratio, for example zycie 50 of maxZycie 100 gives
        // 0.5.
        Zycie.value = staty.zycie / staty.maxZycie;
        Napojenie.value = staty.napojenie / staty.maxNapojenie;
        Najedzenie.value = staty.najedzenie / staty.maxNajedzenie;
        Wypoczecie.value = staty.zmeczenie / staty.maxEnergia;
    }
}
