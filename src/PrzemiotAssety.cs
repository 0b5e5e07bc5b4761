/*
 * Scene-held sprite registry. Awake stores this component in the static Instance, which
 * Przedmiot.WezSprite reads to map item types to sprites.
 */
using UnityEngine;

public class PrzemiotAssety : MonoBehaviour
{
    public static PrzemiotAssety Instance { get; private set; }

    public Sprite pizzaSprite;
    public Sprite chlebSprite;
    public Sprite kanapkaSprite;
    public Sprite wodaSprite;
    public Sprite kafalaSprite;
    public Sprite kieliszkoweSprite;
    public Sprite papierosySprite;
    public Sprite narzeziaSprite;
    public Sprite bronSprite;

    private void Awake()
    {
        Instance = this;
    }
}
