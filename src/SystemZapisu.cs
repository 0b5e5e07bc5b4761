/*
 * Stores stat saves as numbered text files in a folder under the user's Documents, and the
 * inventory as one JSON file in the same folder. Saving writes the string to the first free slot,
 * then rewrites the inventory file. Loading first restores the inventory into Ekwipunek.instancja,
 * then returns the text of the most recently written .txt file. Both paths need
 * Ekwipunek.instancja to exist.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class SystemZapisu
{
    static readonly string FOLDER_ZAPISU = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/OnlyLife_Zapisy/";

    public static void Init()
    {
        if (!Directory.Exists(FOLDER_ZAPISU))
        {
            Directory.CreateDirectory(FOLDER_ZAPISU);
        }
    }

    public static void Zapisz(string zapisString)
    {
        int liczbaPlikow = 0;
        // Finds the lowest free index, and once it would pass 5 it deletes files 0 to 5 and
        // restarts. For example, with slots 0 to 5 present the counter reaches 6, those six are
        // deleted, and the new save goes to slot 0, so at most six files remain.
        while (File.Exists(FOLDER_ZAPISU + "ZapisDanych_" + liczbaPlikow + ".txt"))
        {
            liczbaPlikow++;
            if (liczbaPlikow > 5)
            {
                for (int i = 0; i < liczbaPlikow; i++)
                {
                    File.Delete(FOLDER_ZAPISU + "ZapisDanych_" + i + ".txt");
                }
                liczbaPlikow = 0;
            }
        }

        File.WriteAllText(FOLDER_ZAPISU + "ZapisDanych_" + liczbaPlikow + ".txt", zapisString);

        //uaktualnij ekwipunek
        ZapiszEkwipunek(Ekwipunek.instancja.WezListePrzedmiotow());
    }

    public static string Wczytaj()
    {
        //zaladowanie ekwipunku
        WczytajEkwipunek();

        var infoPliku = new DirectoryInfo(FOLDER_ZAPISU);
        // Any .txt file in the folder counts, not only ZapisDanych_ files, and the one with the
        // latest write time wins.
        var plikiZInformacjami = infoPliku.GetFiles("*.txt");
        FileInfo newestFile = null;

        foreach (var file in plikiZInformacjami)
        {
            if (newestFile == null)
            {
                newestFile = file;
            }
            else
            {
                if (file.LastWriteTime > newestFile.LastWriteTime)
                {
                    newestFile = file;
                }
            }
        }

        if (newestFile != null)
        {
            return File.ReadAllText(newestFile.FullName);
        }

        return null;
    }

    /// <summary>
    /// The list is wrapped because JsonUtility cannot take a bare List as its root, and Przedmiot
    /// must stay serializable for its fields to be written.
    /// </summary>
    [System.Serializable]
    class ListaEkwipunku
    {
        public List<Przedmiot> przedmioty;
    }

    static string sciezka = FOLDER_ZAPISU + "OnlyLife_Ekwipunek.ekwipunek";
    public static void ZapiszEkwipunek(List<Przedmiot> ekwipunek)
    {
        //serializacja
        string jsonEkwipunku = JsonUtility.ToJson(new ListaEkwipunku { przedmioty = ekwipunek });
        File.WriteAllText(sciezka, jsonEkwipunku);
    }

    public static void WczytajEkwipunek()
    {
        // With no inventory file, the current inventory is written out so later loads find one.
        if (PosiadaInventory())
        {
            //deserializacja
            List<Przedmiot> ekwip = null;
            try
            {
                // Invalid JSON throws ArgumentException, which is caught; ekwip then stays null
                // and the inventory is left untouched.
                ListaEkwipunku wczytane = JsonUtility.FromJson<ListaEkwipunku>(File.ReadAllText(sciezka));
                if (wczytane != null)
                {
                    ekwip = wczytane.przedmioty;
                }
            }
            catch (System.ArgumentException)
            {
                ekwip = null;
            }

            // The removal loop walks a copy because UsunPrzedmiot changes the live list, and
            // changing a list while enumerating it throws.
            if (ekwip != null)
            {
                // The current items are removed first, so the list ends as the save holds it.
                foreach (var item in new List<Przedmiot>(Ekwipunek.instancja.WezListePrzedmiotow()))
                {
                    Ekwipunek.instancja.UsunPrzedmiot(item);
                }
                foreach (var item in ekwip)
                {
                    // Re-adding goes through DodajPrzedmiot, so saved entries of one stackable
                    // type merge and zmianaListy fires once per item.
                    Ekwipunek.instancja.DodajPrzedmiot(item);
                }
            }
        }
        else
        {
            ZapiszEkwipunek(Ekwipunek.instancja.WezListePrzedmiotow());
        }
    }

    public static bool PosiadaInventory()
    {
        if (File.Exists(sciezka))
        {
            return true;
        }
        return false;
    }
}
