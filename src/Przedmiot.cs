/*
 * Serializable item record holding a display name, food and drink values, cost, count and a type.
 * The type alone picks the sprite from the PrzemiotAssety singleton and decides whether Ekwipunek
 * stacks the item.
 */
using UnityEngine;

[System.Serializable]
public class Przedmiot 
{
    /// <summary>
    /// The values are explicit because JsonUtility stores enums as integers, so renumbering would
    /// change what saved items load as.
    /// </summary>
    public enum TypPrzedmiotu
    {
        woda = 0, kafala = 1, kieliszkowe = 2, pizza = 3, chleb = 4, kanapka = 5, uzywki = 6,
        narzedzia = 7, bron = 8
    }

    public string nazwa;
    public float najedzenie;
    public float napojenie;
    public float koszt;
    public int ilosc;

    public TypPrzedmiotu typPrzedmiotu;

    /// <summary>
    /// Reads PrzemiotAssety.Instance, so that component's Awake must have run before this is
    /// called.
    /// </summary>
    public Sprite WezSprite()
    {
        switch (typPrzedmiotu)
        {
            // Default shares the water case, so an integer outside the listed values gets the
            // water sprite.
            default:
            case TypPrzedmiotu.woda: return PrzemiotAssety.Instance.wodaSprite;
            case TypPrzedmiotu.kafala: return PrzemiotAssety.Instance.kafalaSprite;
            case TypPrzedmiotu.kieliszkowe: return PrzemiotAssety.Instance.kieliszkoweSprite;
            case TypPrzedmiotu.pizza: return PrzemiotAssety.Instance.pizzaSprite;
            case TypPrzedmiotu.chleb: return PrzemiotAssety.Instance.chlebSprite;
            case TypPrzedmiotu.kanapka: return PrzemiotAssety.Instance.kanapkaSprite;
            case TypPrzedmiotu.uzywki: return PrzemiotAssety.Instance.papierosySprite;
            case TypPrzedmiotu.narzedzia: return PrzemiotAssety.Instance.narzeziaSprite;
            case TypPrzedmiotu.bron: return PrzemiotAssety.Instance.bronSprite;
        }
    }

    public bool JestStakowalny()
    {
        // Every type except narzedzia and bron stacks, and default also returns true, so unknown
        // integer values stack too.
        switch (typPrzedmiotu)
        {
            default:
            case TypPrzedmiotu.woda:
            case TypPrzedmiotu.kafala:
            case TypPrzedmiotu.kieliszkowe:
            case TypPrzedmiotu.pizza:
            case TypPrzedmiotu.chleb:
            case TypPrzedmiotu.kanapka:
            case TypPrzedmiotu.uzywki: return true;
            case TypPrzedmiotu.narzedzia: return false;
            case TypPrzedmiotu.bron: return false;
        }
    }
}
