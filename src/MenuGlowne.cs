using UnityEngine;

public class MenuGlowne : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BtnGraj()
    {
        // Scene index 1 in the build settings is the game scene.
        LadowaczPoziomow.instancja.ZaladujPoziom(1);
    }

    public void BtnTworcy()
    {
    }

    public void BtnWyjdz()
    {
        Application.Quit();
    }
}
