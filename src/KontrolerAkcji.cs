using UnityEngine;

public class KontrolerAkcji : MonoBehaviour
{
    [SerializeField] GameObject panelEq;
    [SerializeField] GameObject panelStaty;

    bool eq;
    bool staty;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        AktywatorAkcji();
    }

    void AktywatorAkcji()
    {
        //wychodzi z okna
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            eq = false;
            staty = false;
        }
        //obsluga EQ
        if (Input.GetKeyDown(KeyCode.E))
        {
            eq = !eq;
        }
        // The panel state is reapplied every frame, so the flag alone decides visibility; Escape
        // closes both panels before E or R can reopen them this frame.
        panelEq.SetActive(eq);
        //obsluga menu statow
        if (Input.GetKeyDown(KeyCode.R))
        {
            staty = !staty;
        }
        // Only the first child of the stats panel is toggled, so the panel object itself stays
        // active.
        panelStaty.transform.GetChild(0).gameObject.SetActive(staty);
    }
}
