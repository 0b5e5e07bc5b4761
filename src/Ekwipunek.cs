/*
 * Holds the inventory's item list. Adding merges stackable items by type, and removing subtracts
 * their quantities. After each add or remove it raises zmianaListy so listeners can redraw. Using
 * an item is handed to the callback given to the constructor. The constructor also stores the
 * newest instance in the static instancja, which other code reads to reach the inventory.
 */
using System.Collections.Generic;
using System;

public class Ekwipunek
{
    public List<Przedmiot> listaPrzedmiotow;
    Action<Przedmiot> uzyciePrzedmiotu;

    public static Ekwipunek instancja;

    public Ekwipunek(Action<Przedmiot> uzyciePrzedmiotu)
    {
        Ekwipunek.instancja = this;
        this.uzyciePrzedmiotu = uzyciePrzedmiotu;
        listaPrzedmiotow = new List<Przedmiot>();
    }

    public event EventHandler zmianaListy;

    public void DodajPrzedmiot(Przedmiot przedmiot)
    {
        // For a stackable item, the incoming ilosc is added to every entry of the same type, and
        // the passed object itself is added only when no such entry exists. For example, 3 water
        // in the list plus an added 2 water leaves one entry holding 5.
        if (przedmiot.JestStakowalny())
        {
            bool jestTakaWartoscWEquipie = false;
            foreach (Przedmiot przedEq in listaPrzedmiotow)
            {
                if (przedEq.typPrzedmiotu == przedmiot.typPrzedmiotu)
                {
                    przedEq.ilosc += przedmiot.ilosc;
                    jestTakaWartoscWEquipie = true;
                }
            }
            if (!jestTakaWartoscWEquipie)
            {
                listaPrzedmiotow.Add(przedmiot);
            }
        }
        else
        {
            listaPrzedmiotow.Add(przedmiot);
        }
        zmianaListy?.Invoke(this, EventArgs.Empty);
    }

    public void UzyjPrzedmiotu(Przedmiot przedmiot)
    {
        uzyciePrzedmiotu(przedmiot);
    }

    public void UsunPrzedmiot(Przedmiot przedmiot)
    {
        // Stackable removal subtracts ilosc from matching entries, and the last matching entry is
        // dropped only once its count reaches 0 or below; 5 water minus 2 leaves 3 and keeps the
        // entry. Non-stackable removal takes out that exact object by reference.
        if (przedmiot.JestStakowalny())
        {
            Przedmiot znalezionyPrzedmiot = null;
            foreach (Przedmiot przedEq in listaPrzedmiotow)
            {
                if(przedEq.typPrzedmiotu == przedmiot.typPrzedmiotu)
                {
                    przedEq.ilosc -= przedmiot.ilosc;
                    znalezionyPrzedmiot = przedEq;
                }
            }
            if (znalezionyPrzedmiot != null && znalezionyPrzedmiot.ilosc <= 0)
            {
                listaPrzedmiotow.Remove(znalezionyPrzedmiot);
            }
        }
        else
        {
            listaPrzedmiotow.Remove(przedmiot);
        }
        zmianaListy?.Invoke(this, EventArgs.Empty);
    }

    public List<Przedmiot> WezListePrzedmiotow()
    {
        // Returns the live list itself, so a caller that changes it directly bypasses zmianaListy.
        return listaPrzedmiotow;
    }
}
