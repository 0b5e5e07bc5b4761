// The start: it does the engine's part for the game's scripts. It registers the two scenes and the
// player prefab with the engine stand-in, starts in the main menu and runs frames of 0.02 s from
// commands typed one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CodeMonkey.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Gospodarz
{
    public static void Main()
    {
        Uruchom();
        Console.Write(Wykonaj("ekran"));
        string linia;
        while (!Application.zakonczona && (linia = Console.ReadLine()) != null)
        {
            Console.Write(Wykonaj(linia));
        }
    }

    /// <summary>
    /// Makes sure the Documents folder that the saves go into exists, registers the scenes by
    /// build index and the player prefab under "Gracz/Gracz", and loads scene 0.
    /// </summary>
    public static void Uruchom()
    {
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.DoNotVerify));
        SceneManager.sceny[0] = Sceny.Menu;
        SceneManager.sceny[1] = Sceny.Rozgrywka;
        GameObject gracz = new GameObject("Gracz", typeof(RuchGracza), typeof(Collider2D));
        gracz.GetComponent<Collider2D>().size = new Vector2(10, 10);
        Resources.Dodaj("Gracz/Gracz", gracz);
        Application.zakonczona = false;
        Silnik.ZmienScene(0);
    }

    /// <summary>
    /// Runs one typed command and returns what it prints.
    /// </summary>
    public static string Wykonaj(string linia)
    {
        string[] slowa = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string polecenie = slowa.FirstOrDefault();
        if (polecenie == null)
        {
            return "";
        }
        if (slowa.Length == 2 && (polecenie == "klik" || polecenie == "najedz" || polecenie == "zjedz"))
        {
            return Kliknij(polecenie, slowa[1]);
        }
        if (slowa.Length == 4 && (polecenie == "idz" || polecenie == "biegnij")
            && float.TryParse(slowa[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(slowa[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)
            && int.TryParse(slowa[3], out int kroki))
        {
            Klatki(x, y, polecenie == "biegnij", kroki);
            return "";
        }
        if (slowa.Length == 2 && polecenie == "czekaj" && int.TryParse(slowa[1], out int klatki))
        {
            Klatki(0, 0, false, klatki);
            return "";
        }
        if (slowa.Length == 1 && polecenie == "ekran")
        {
            return Ekran();
        }
        if (slowa.Length == 1 && Enum.TryParse(polecenie, out KeyCode klawisz) && Enum.IsDefined(klawisz))
        {
            Input.wcisniete.Add(klawisz);
            Silnik.Klatka();
            return "";
        }
        return "Nieznana komenda: " + linia + "\n";
    }

    /// <summary>
    /// Holds the axes (and LeftShift) for that many frames, then lets go.
    /// </summary>
    static void Klatki(float x, float y, bool bieg, int klatki)
    {
        Input.osie["Horizontal"] = x;
        Input.osie["Vertical"] = y;
        if (bieg)
        {
            Input.trzymane.Add(KeyCode.LeftShift);
        }
        for (int i = 0; i < klatki && !Application.zakonczona; i++)
        {
            Silnik.Klatka();
        }
        Input.osie.Clear();
        Input.trzymane.Clear();
    }

    /// <summary>
    /// A button on screen runs its handler in the next frame; an inventory slot (Button_UI) runs
    /// its click, mouse-over or mouse-out action.
    /// </summary>
    static string Kliknij(string polecenie, string nazwa)
    {
        Component cel = Silnik.Komponenty.FirstOrDefault(k => k.name == nazwa && k.gameObject.activeInHierarchy
            && (k is Button_UI || (k is Button && polecenie == "klik")));
        if (cel == null)
        {
            return "Nie ma na ekranie: " + nazwa + "\n";
        }
        Button_UI slot = cel as Button_UI;
        Silnik.Klatka(cel is Button przycisk ? przycisk.onClick
            : polecenie == "klik" ? slot.ClickFunc : polecenie == "najedz" ? slot.MouseOverOnceFunc : slot.MouseOutOnceFunc);
        return "";
    }

    /// <summary>
    /// The renderer's stand-in: each active Text and Slider by name, then the buttons on screen
    /// and the places on the map.
    /// </summary>
    static string Ekran()
    {
        var ekran = new StringBuilder();
        var widoczne = Silnik.Komponenty.Where(k => k.gameObject.activeInHierarchy).ToList();
        foreach (Component k in widoczne)
        {
            if (k is Text tekst)
            {
                ekran.AppendLine(tekst.name + ": " + tekst.text);
            }
            if (k is Slider pasek)
            {
                ekran.AppendLine(pasek.name + ": " + pasek.value.ToString("0.00", CultureInfo.InvariantCulture));
            }
        }
        ekran.AppendLine("Przyciski: " + string.Join(", ", widoczne.Where(k => k is Button || k is Button_UI).Select(k => k.name)));
        ekran.AppendLine("Mapa: " + string.Join(", ", widoczne.OfType<Collider2D>()
            .Select(k => (k.tag ?? k.name) + " (" + (int)k.transform.position.x + ", " + (int)k.transform.position.y + ")")));
        return ekran.ToString();
    }
}
