// Tests of the game's jobs: each plays through the start's scenes with its typed commands, one
// test at a time, with the saves in a temporary Documents folder.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TestyGry
{
    /// <summary>
    /// Four adds and three removals: two water stacks merge into one, while the tool and the weapon
    /// each stay as their own entries.
    /// </summary>
    [Fact]
    public void Ekwipunek_laczy_stosy_a_narzedzia_trzyma_osobno()
    {
        int zmiany = 0;
        // The constructor gets a callback that does nothing, so the zmianaListy handler below is
        // the only counter of changes.
        var ekwipunek = new Ekwipunek(p => { });
        ekwipunek.zmianaListy += (s, e) => zmiany++;
        var wytrych = new Przedmiot { ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.narzedzia };
        ekwipunek.DodajPrzedmiot(new Przedmiot { ilosc = 2, typPrzedmiotu = Przedmiot.TypPrzedmiotu.woda });
        ekwipunek.DodajPrzedmiot(new Przedmiot { ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.woda });
        ekwipunek.DodajPrzedmiot(wytrych);
        ekwipunek.DodajPrzedmiot(new Przedmiot { ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.bron });
        // The result is 2 + 1 water merged into 3, then the tool and the weapon at 1 each, in the
        // order they were added.
        Assert.Equal(new[] { 3, 1, 1 }, ekwipunek.listaPrzedmiotow.Select(p => p.ilosc));

        // A different tool object of the same type does not remove wytrych, so tools are matched
        // by object rather than by type.
        ekwipunek.UsunPrzedmiot(new Przedmiot { ilosc = 1, typPrzedmiotu = Przedmiot.TypPrzedmiotu.narzedzia });
        Assert.Contains(wytrych, ekwipunek.listaPrzedmiotow);
        ekwipunek.UsunPrzedmiot(wytrych);
        ekwipunek.UsunPrzedmiot(new Przedmiot { ilosc = 3, typPrzedmiotu = Przedmiot.TypPrzedmiotu.woda });
        Assert.Equal(Przedmiot.TypPrzedmiotu.bron, Assert.Single(ekwipunek.listaPrzedmiotow).typPrzedmiotu);
        // Seven zmianaListy events are expected from these four adds and three removal calls
        // together.
        Assert.Equal(7, zmiany);
    }

    [Fact]
    public void Menu_BtnGraj_pokazuje_ladowanie_i_laduje_gre()
    {
        Gra.Uruchom();
        // Gospodarz.Wykonaj returns its reply as text, so a click on a button that is not shown
        // gives this message rather than throwing.
        Assert.Equal("Nie ma na ekranie: BtnSpij\n", Gospodarz.Wykonaj("klik BtnSpij"));
        // After one wait the loading screen is at 33%, and three more waits reach the game's money
        // display.
        Gra.Wykonaj("klik BtnGraj", "czekaj 1");
        Assert.Contains("ProcentTxt: 33%", Gra.Ekran());
        Gra.Wykonaj("czekaj 3");
        Assert.Contains("TxtKasa: Kasa: 0$", Gra.Ekran());
    }

    [Fact]
    public void Pauza_Escape_przelacza_panel_a_BtnWyjdzMenu_wraca_do_menu()
    {
        Gra.Nowa();
        // Each Escape toggles the pause panel, so the third Escape below reopens it before the
        // menu button is clicked.
        Gra.Wykonaj("Escape");
        Assert.Contains("BtnWyjdzMenu", Gra.Ekran());
        Gra.Wykonaj("Escape");
        Assert.DoesNotContain("BtnWyjdzMenu", Gra.Ekran());
        Gra.Wykonaj("Escape", "klik BtnWyjdzMenu");
        Assert.Contains("Przyciski: BtnGraj", Gra.Ekran());
    }

    [Fact]
    public void Ruch_biegiem_szybciej_po_skosie_wolniej_a_miejsce_zatrzymuje_gracza()
    {
        Gra.Nowa();
        // Walking down reaches the door, whose text shows without the break-in button; walking
        // back up hides it again.
        Gra.Wykonaj("idz 0 -1 70");
        Assert.Contains("DrzwiTxt", Gra.Ekran());
        Assert.DoesNotContain("BtnWlamywanie", Gra.Ekran());
        Gra.Wykonaj("idz 0 1 70");
        Assert.DoesNotContain("DrzwiTxt", Gra.Ekran());

        // Ten walking frames move 7.4 units and ten running frames move 12, once the one-frame
        // start in Krok has run.
        Assert.Equal(7.4f, Gra.Krok("idz 1 0").x, 3);
        Assert.Equal(12f, Gra.Krok("biegnij 1 0").x, 3);
        // On a diagonal each axis moves 0.6 × 7.4 = 4.44, so the whole step is about 1.414 × 4.44
        // ≈ 6.28, less than 7.4 on one axis.
        Vector3 skos = Gra.Krok("idz 1 1");
        Assert.Equal(0.6f * 7.4f, skos.x, 3);
        Assert.Equal(0.6f * 7.4f, skos.y, 3);

        // Inside the shop the player does not move, and leaving with WyjdzZ lets them move again,
        // here 7.4 to the left.
        Gra.Wykonaj("idz 1 0 80");
        Assert.Contains("BtnKupWybrane", Gra.Ekran());
        Assert.Equal(0f, Gra.Krok("idz 1 0").x);
        Gra.Wykonaj("klik WyjdzZ");
        Assert.DoesNotContain("BtnKupWybrane", Gra.Ekran());
        Assert.Equal(-7.4f, Gra.Krok("idz -1 0").x, 3);
    }

    [Fact]
    public void Dom_wejscie_wyjscie_i_sen_od_20_do_6()
    {
        Gra.Nowa();
        Gra.Wykonaj("idz 0 1 70");
        Assert.Contains("BtnWejdzDoMieszkania", Gra.Ekran());
        Gra.Wykonaj("idz 0 -1 40");
        Assert.DoesNotContain("BtnWejdzDoMieszkania", Gra.Ekran());
        Gra.Wykonaj("idz 0 1 40", "klik BtnWejdzDoMieszkania", "czekaj 1");
        Assert.Contains("SpanieTxt: Info: Jeszcze nie można spać", Gra.Ekran());
        Assert.DoesNotContain("BtnWejdzDoMieszkania", Gra.Ekran());

        // The clock and the stats are read straight from their objects, so these asserts check the
        // values rather than the screen.
        Zegar zegar = Gra.Skrypt<Zegar>();
        StatystykiGracza staty = StatystykiGracza.instancja;
        staty.zycie = 50;
        staty.zmeczenie = 30;
        // At the starting hour sleep is refused, so day 1, hour 6 and life 50 stay unchanged.
        Gra.Wykonaj("klik BtnSpij");
        Assert.Equal((1d, 6d, 50f), (zegar.dzien, zegar.godzina, staty.zycie));
        // Sleeping at 20 moves to hour 7 of the next day, adds 10 life (50 to 60) and brings
        // fatigue up to 100.
        zegar.godzina = 20;
        Gra.Wykonaj("klik BtnSpij");
        Assert.Equal((2d, 7d, 60f), (zegar.dzien, zegar.godzina, staty.zycie));
        Assert.Equal(100f, staty.zmeczenie, 1);
        // At 5 sleep is still allowed and the day moves on again, while life that is already 100
        // stays at 100.
        zegar.godzina = 5;
        staty.zycie = 100;
        Gra.Wykonaj("klik BtnSpij");
        Assert.Equal((3d, 7d, 100f), (zegar.dzien, zegar.godzina, staty.zycie));

        // Leaving the flat and coming back shows the entry button again, and the sleep text is
        // gone.
        Gra.Wykonaj("klik WyjdzZ", "idz 0 -1 40", "idz 0 1 40");
        Assert.Contains("BtnWejdzDoMieszkania", Gra.Ekran());
        Assert.DoesNotContain("SpanieTxt", Gra.Ekran());
    }

    [Theory]
    [InlineData(1, 31, 2, 2022)]
    [InlineData(4, 30, 5, 2022)]
    [InlineData(2, 28, 3, 2022)]
    [InlineData(12, 31, 1, 2023)]
    public void Zegar_konczy_miesiac_po_ostatnim_dniu(int miesiac, int ostatni, int nastepny, int rok)
    {
        Gra.Nowa();
        Zegar zegar = Gra.Skrypt<Zegar>();
        (zegar.miesiac, zegar.dzien, zegar.godzina, zegar.minuta, zegar.sekunda) = (miesiac, ostatni, 23, 59, 0);
        Gra.Wykonaj("czekaj 11");
        // After 11 waits the hour reads 24 while the date is still unchanged; three more waits
        // roll over to day 1 of the next month at hour 0.
        Assert.Equal(new double[] { ostatni, miesiac, 24, 0 }, new[] { zegar.dzien, zegar.miesiac, zegar.godzina, zegar.minuta });
        Gra.Wykonaj("czekaj 3");
        Assert.Equal(new double[] { 1, nastepny, rok, 0 }, new[] { zegar.dzien, zegar.miesiac, zegar.rok, zegar.godzina });
        Assert.Contains("Dzień: 1  Miesiąc: " + nastepny + "  Rok: " + rok, Gra.Ekran());
    }

    [Fact]
    public void Potrzeby_spadaja_a_smierc_czysci_zapisy_i_wraca_do_menu()
    {
        Gra.Nowa();
        StatystykiGracza staty = StatystykiGracza.instancja;
        Gra.Wykonaj("czekaj 10");
        Assert.True(staty.napojenie < 100 && staty.najedzenie < 100 && staty.zmeczenie < 100);
        // With napojenie at 50 the bar shows 0.50, so the bar takes the value divided by 100.
        staty.napojenie = 50;
        Gra.Wykonaj("czekaj 1");
        Assert.Contains("PasekNapojenia: 0.50", Gra.Ekran());
        // With napojenie at 0, life falls from 100 to 99.99 over ten waits.
        staty.napojenie = 0;
        Gra.Wykonaj("czekaj 10");
        Assert.Equal(99.99f, staty.zycie, 3);

        // A save is written first, so the empty folder at the end shows that death deletes the
        // existing save files.
        Gra.Wykonaj("F5");
        staty.zycie = 0;
        Gra.Wykonaj("czekaj 1");
        Assert.Contains("SmiercTxt", Gra.Ekran());
        Gra.Wykonaj("Escape");
        Assert.Contains("Przyciski: BtnGraj", Gra.Ekran());
        Assert.Empty(Directory.GetFiles(Gra.Zapisy));
    }

    [Fact]
    public void Praca_zatrudnienie_zmiana_ranga_i_zwolnienie()
    {
        Gra.Nowa();
        Pieniadze pieniadze = Gra.Skrypt<Pieniadze>();
        // The player walks left to the workplace, takes the job, and works one wait, which earns
        // 0.25$ at the Stażysta rank.
        Gra.Wykonaj("idz -1 0 70", "klik BtnZatrudnij", "czekaj 1", "klik BtnPracuj", "czekaj 1");
        Assert.Contains("TxtZarobione: Zarobione: 0.25$", Gra.Ekran());
        Assert.Contains("Status pracownika: Stażysta", Gra.Ekran());
        // With wiedza at 8 the next shift shows the Kierownik zespołu rank, and money including
        // the 999 added here totals 1000.75.
        StatystykiGracza.instancja.wiedza = 8;
        pieniadze.posiadane += 999;
        Gra.Wykonaj("klik BtnPracuj", "czekaj 1");
        Assert.Equal(1000.75f, pieniadze.posiadane);
        Assert.Contains("TxtKasa: Kasa: 1000.75$", Gra.Ekran());
        Assert.Contains("Status pracownika: Kierownik zespołu", Gra.Ekran());

        // After leaving and coming back, the earned amount resets to 0$ while the money already
        // held stays.
        Gra.Wykonaj("klik WyjdzZ", "idz 1 0 30", "idz -1 0 40");
        Assert.Contains("Zarobione: 0$", Gra.Ekran());
        Assert.Equal(1000.75f, pieniadze.posiadane);
        // Firing removes the work button and shows the hire button again.
        Gra.Wykonaj("klik BtnZwolnij", "czekaj 1");
        Assert.DoesNotContain("BtnPracuj", Gra.Ekran());
        Assert.Contains("BtnZatrudnij", Gra.Ekran());
    }

    [Fact]
    public void Sklep_koszyk_suma_i_zakup()
    {
        Gra.Nowa();
        Pieniadze pieniadze = Gra.Skrypt<Pieniadze>();
        // Two removes on a cart holding one water leave it at none, so the later two adds give 2
        // waters; with the pizza the cart holds 3.
        Gra.Wykonaj("idz 1 0 70", "klik BtnDodajWoda", "klik BtnWyciagnijWoda", "klik BtnWyciagnijWoda",
            "klik BtnDodajWoda", "klik BtnDodajWoda", "klik BtnDodajPizza", "czekaj 1");
        Assert.Contains("Ilość w koszyku: 2szt.", Gra.Ekran());
        Assert.Contains("KoszykTxt: Zakupy w koszyku: 3", Gra.Ekran());
        Assert.Contains("SumaTxt: Suma: brak środków na koncie!", Gra.Ekran());
        // With no money the purchase adds nothing to the inventory.
        Gra.Wykonaj("klik BtnKupWybrane");
        Assert.Empty(Ekwipunek.instancja.listaPrzedmiotow);

        // With 50 the cart costs 42, leaving 50 − 42 = 8 after the purchase, which puts two waters
        // and one pizza in the inventory.
        pieniadze.posiadane = 50;
        Gra.Wykonaj("czekaj 1");
        Assert.Contains("SumaTxt: Suma: 42$", Gra.Ekran());
        Gra.Wykonaj("klik BtnKupWybrane");
        Assert.Equal(8f, pieniadze.posiadane);
        Assert.Equal(new[] { ("Woda", 2), ("Pizza", 1) }, Ekwipunek.instancja.listaPrzedmiotow.Select(p => (p.nazwa, p.ilosc)));

        // A cart that is left unbought is emptied after walking out and back in.
        Gra.Wykonaj("klik BtnDodajChleb", "klik WyjdzZ", "idz -1 0 30", "idz 1 0 30", "czekaj 1");
        Assert.Contains("KoszykTxt: Zakupy w koszyku: 0", Gra.Ekran());
    }

    [Fact]
    public void Ekwipunek_panele_slot_uzycie_i_podpowiedz()
    {
        Gra.Nowa();
        // R toggles the stats panel, and E opens the inventory, whose slot count only appears once
        // it is open.
        Gra.Wykonaj("R");
        Assert.Contains("ZycieTxt: Życie: 100%", Gra.Ekran());
        Gra.Wykonaj("R");
        Assert.DoesNotContain("ZycieTxt", Gra.Ekran());
        Gra.KupWode(2);
        Assert.DoesNotContain("iloscTxt", Gra.Ekran());
        Gra.Wykonaj("E");
        Assert.Contains("iloscTxt: 2", Gra.Ekran());

        // Hovering over the slot shows a tooltip with the name and a +45 drink value; moving away
        // hides it.
        Gra.Wykonaj("najedz Woda");
        Assert.Contains("TekstNazwa: Woda", Gra.Ekran());
        Assert.Contains("TekstNapojenie: Napojenie: 45", Gra.Ekran());
        Gra.Wykonaj("zjedz Woda");
        Assert.DoesNotContain("TekstNazwa", Gra.Ekran());

        // Using water at napojenie 10 gives 55, matching the tooltip's 45, and a slot with one
        // item shows an empty count.
        StatystykiGracza.instancja.napojenie = 10;
        Gra.Wykonaj("klik Woda");
        Assert.Equal(55f, StatystykiGracza.instancja.napojenie, 1);
        Assert.Contains("iloscTxt: \n", Gra.Ekran());
        Gra.Wykonaj("klik Woda");
        Assert.Empty(Ekwipunek.instancja.listaPrzedmiotow);
        Assert.DoesNotContain("Woda", Gra.Ekran());
    }

    [Fact]
    public void Zapis_i_odczyt_przywracaja_stan_bez_podwajania()
    {
        Gra.Nowa();
        // With no save on disk, starting the game shows a read-failure message.
        Assert.Contains("InfoTxt: Nie uało się odczytać zapisu!", Gra.Ekran());
        Gra.KupWode(2);
        Zegar zegar = Gra.Skrypt<Zegar>();
        Pieniadze pieniadze = Gra.Skrypt<Pieniadze>();
        StatystykiGracza staty = StatystykiGracza.instancja;
        (pieniadze.posiadane, staty.wiedza, zegar.dzien, Gra.Skrypt<Praca>().zatrudniony) = (12, 3, 5, true);
        Gra.Wykonaj("F5");
        Assert.True(File.Exists(Path.Combine(Gra.Zapisy, "ZapisDanych_0.txt")));
        Assert.True(File.Exists(Path.Combine(Gra.Zapisy, "OnlyLife_Ekwipunek.ekwipunek")));

        (pieniadze.posiadane, staty.wiedza, zegar.dzien, Gra.Skrypt<Praca>().zatrudniony, staty.napojenie) = (0, 0, 9, false, 7);
        Gra.Wykonaj("E", "klik Woda", "F6", "F6");
        // Two loads in a row restore the saved values and a single water stack of 2, not a doubled
        // one.
        Assert.Equal((12f, 3f, 5d, true), (pieniadze.posiadane, staty.wiedza, zegar.dzien, Gra.Skrypt<Praca>().zatrudniony));
        Assert.True(staty.napojenie > 90);
        Assert.Equal(2, Assert.Single(Ekwipunek.instancja.listaPrzedmiotow).ilosc);
        Assert.Contains("iloscTxt: 2", Gra.Ekran());

        // With the inventory file corrupted, a load leaves the current single water in place.
        File.WriteAllText(Path.Combine(Gra.Zapisy, "OnlyLife_Ekwipunek.ekwipunek"), "nie json");
        Gra.Wykonaj("klik Woda", "F6");
        Assert.Equal(1, Assert.Single(Ekwipunek.instancja.listaPrzedmiotow).ilosc);

        // Restarting without Gra.Uruchom keeps the save folder, so the new game starts with the
        // saved 12 money.
        Gospodarz.Uruchom();
        Gra.Wykonaj("klik BtnGraj", "czekaj 5");
        Assert.Equal(12f, Gra.Skrypt<Pieniadze>().posiadane);

        // Six saves in a row still leave only one data file.
        Gra.Wykonaj("F5", "F5", "F5", "F5", "F5", "F5");
        Assert.Equal(new[] { "ZapisDanych_0.txt" }, Directory.GetFiles(Gra.Zapisy, "*.txt").Select(Path.GetFileName));
    }

    [Fact]
    public void Szkola_pytanie_z_pliku_odpowiedz_2_losuje_a_wyjscie_wraca_do_menu()
    {
        Gra.Nowa();
        Szkola szkola = Gra.Skrypt<Szkola>();
        // The question shown has to be one of the first three lines of the questions file.
        string[] pytania = File.ReadAllLines(Application.dataPath + "/__Skrypty/Pliki/Pytania.txt").Take(3).ToArray();
        Gra.Wykonaj("idz 1 1 110");
        Assert.Contains("BtnPrzeczytajLekture", Gra.Ekran());
        Gra.Wykonaj("klik BtnPrzeczytajLekture");
        Assert.Contains("BtnOdpowiedz, BtnOdpowiedz1, BtnOdpowiedz2", Gra.Ekran());
        Assert.Contains(szkola.Tekst.text, pytania);
        Assert.DoesNotContain("BtnPrzeczytajLekture", Gra.Ekran());

        Gra.Wykonaj("klik WyjdzZ", "idz -1 -1 30", "idz 1 1 40");
        Assert.Contains("BtnPrzeczytajLekture", Gra.Ekran());
        Assert.DoesNotContain("BtnOdpowiedz", Gra.Ekran());
        Gra.Wykonaj("klik BtnPrzeczytajLekture");
        // The text is cleared before answering, so a question found afterwards must have been
        // newly drawn by the answer.
        szkola.Tekst.text = "";
        Gra.Wykonaj("klik BtnOdpowiedz1");
        Assert.Contains(szkola.Tekst.text, pytania);
    }
}

/// <summary>
/// Plays the game through the start, as a player types it.
/// </summary>
static class Gra
{
    /// <summary>
    /// The folder sits under the Documents path that Przygotuj redirects.
    /// </summary>
    public static string Zapisy => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "OnlyLife_Zapisy");

    /// <summary>
    /// The saves go to a temporary Documents folder, set before any save code runs.
    /// </summary>
    [ModuleInitializer]
    internal static void Przygotuj()
    {
        // On Unix, .NET takes MyDocuments from XDG_DOCUMENTS_DIR, so the saves go to a new
        // temporary folder; invariant culture makes decimals print with a dot, as in "0.25$".
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateTempSubdirectory("dokumenty").FullName);
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Loads the game from the main menu, with no saves.
    /// </summary>
    public static void Nowa()
    {
        Uruchom();
        Wykonaj("klik BtnGraj", "czekaj 5");
    }

    /// <summary>
    /// Starts the program with no saves.
    /// </summary>
    public static void Uruchom()
    {
        // Deleting the whole folder gives each test a start with no saves, which the save and
        // death asserts depend on.
        if (Directory.Exists(Zapisy))
        {
            Directory.Delete(Zapisy, true);
        }
        Gospodarz.Uruchom();
    }

    public static void Wykonaj(params string[] komendy)
    {
        foreach (string komenda in komendy)
        {
            Gospodarz.Wykonaj(komenda);
        }
    }

    public static string Ekran() => Gospodarz.Wykonaj("ekran");

    /// <summary>
    /// Game scripts are looked up as components of the GameManager instance.
    /// </summary>
    public static T Skrypt<T>() => GameManager.instancja.GetComponent<T>();

    /// <summary>
    /// How far ten frames of that movement take the player, once it is under way.
    /// </summary>
    public static Vector3 Krok(string ruch)
    {
        // One frame first gets the movement under way, so the start of the movement does not count
        // in the ten frames measured.
        Wykonaj(ruch + " 1");
        Vector3 przed = RuchGracza.instancja.transform.position;
        Wykonaj(ruch + " 10");
        Vector3 po = RuchGracza.instancja.transform.position;
        return new Vector3(po.x - przed.x, po.y - przed.y, 0);
    }

    /// <summary>
    /// Walks into the shop, buys that much water with money given for it, and walks back out.
    /// </summary>
    public static void KupWode(int ilosc)
    {
        // Money for the water is added first, at 3.25 per bottle, so the purchase can be paid.
        Skrypt<Pieniadze>().posiadane += ilosc * 3.25f;
        Wykonaj("idz 1 0 70");
        Wykonaj(Enumerable.Repeat("klik BtnDodajWoda", ilosc).Append("czekaj 1").Append("klik BtnKupWybrane").Append("klik WyjdzZ").ToArray());
        Wykonaj("idz -1 0 70");
    }
}
