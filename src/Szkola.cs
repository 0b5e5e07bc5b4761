/*
 * Runs the school panel: Start picks one of the first three lines of a question file and shows it.
 * Reading the lecture switches the panel to that question and three answer buttons. On leaving,
 * GameManager clears wyswietlonoPytanie and calls WyswietlPytanie to restore the first screen.
 * Answers 1 and 3 only log a message, while answer 2 reruns Start to draw a new question.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Szkola : MonoBehaviour
{
    [SerializeField] private int numerOdpowiedzi;

    public bool wyswietlonoPytanie;

    public GameObject panelSzkola;
    public GameObject BtnOdpowiedz, BtnOdpowiedz1, BtnOdpowiedz2;
    public Text Tekst;
    public GameManager gameManager;

    private void Awake()
    {
    }

    void Start()
    {
        wyswietlonoPytanie = false;
        // Random.Range with int arguments excludes the upper bound, so losuj is 0, 1 or 2 and the
        // file needs at least three lines.
        int losuj = Random.Range(0, 3);
        // The file is read from a path under Application.dataPath each time Start runs, including
        // each repeat triggered by answer 2.
        string[] linie = File.ReadAllLines(Application.dataPath + "/__Skrypty/Pliki/Pytania.txt");

        WczytajPliki(losuj, linie);
    }
    void Update()
    {
    }

    void WczytajPliki(int losowa, string[] linie)
    {
        Tekst.text = linie[losowa];
    }
    public void BtnPrzeczytajLekture()
    {
        wyswietlonoPytanie = true;
        WyswietlPytanie();
    }
    public void btnOdpowiedz1()
    {
        numerOdpowiedzi = 1;
        Sprawdzanie(numerOdpowiedzi);
    }
    public void btnOdpowiedz2()
    {
        numerOdpowiedzi = 2;
        Sprawdzanie(numerOdpowiedzi);
    }
    public void btnOdpowiedz3()
    {
        numerOdpowiedzi= 3;
        Sprawdzanie(numerOdpowiedzi);
    }
    /// <summary>
    /// The flag picks the layout: false shows the panel's first three children and hides the
    /// question, while true does the reverse.
    /// </summary>
    public void WyswietlPytanie()
    {
        if(!wyswietlonoPytanie)
        {
            BtnOdpowiedz.SetActive(false);
            BtnOdpowiedz1.SetActive(false);
            BtnOdpowiedz2.SetActive(false);
            Tekst.gameObject.SetActive(false);

            panelSzkola.transform.GetChild(0).gameObject.SetActive(true);
            panelSzkola.transform.GetChild(1).gameObject.SetActive(true);
            panelSzkola.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            BtnOdpowiedz.SetActive(true);
            BtnOdpowiedz1.SetActive(true);
            BtnOdpowiedz2.SetActive(true);
            Tekst.gameObject.SetActive(true);

            panelSzkola.transform.GetChild(0).gameObject.SetActive(false);
            panelSzkola.transform.GetChild(1).gameObject.SetActive(false);
            panelSzkola.transform.GetChild(2).gameObject.SetActive(false);
        }
    }
    void Sprawdzanie(int numOdp)
    {
        switch (numOdp)
        {
            case 1:
                Debug.Log("odpowiedz 1");
                break;
            case 2:
                Debug.Log("odpowiedz 2");
                // Start also resets wyswietlonoPytanie to false without calling WyswietlPytanie,
                // so the question layout stays visible until the next refresh.
                Start();
                break;
            case 3:
                Debug.Log("odpowiedz 3");
                break;
            default:
                break;
        }
    }

    void BtnPoznajLudzi()
    {
    }
    void RozmawiajZeZnajomymi()
    { 
    }
}
