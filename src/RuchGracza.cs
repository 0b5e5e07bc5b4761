/*
 * Moves the player with the Horizontal and Vertical axes and reports trigger contacts to
 * GameManager. Update samples the input, and FixedUpdate applies it at 37 units per second when
 * walking or 60 while Left Shift is held.
 */
using UnityEngine;

public class RuchGracza : MonoBehaviour
{
    public static RuchGracza instancja;
    Vector3 ruchDelta;

    float vertical;
    float horizontal;

    float limitSzybkosci = 0.6f;
    float szybkoscChodzenia = 37f;
    float szybkoscBiegania = 60f;

    void Start()
    {
        instancja = this;
        // Fixed spawn position, applied once in Start.
        transform.position = new Vector3(-408, 112f, -1);
    }
    void Update()
    {
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");
        ruchDelta = new Vector3(horizontal, vertical, 0);
    }

    private void FixedUpdate()
    {
        // ruchDelta is rebuilt from the unscaled axes, so diagonal speed is limited once per step.
        if (horizontal != 0 && vertical != 0)
        {
            // Example: axes 1 and 1 become 0.6 and 0.6, a length of about 0.85 instead of 1.41.
            ruchDelta = new Vector3(horizontal, vertical, 0) * limitSzybkosci;
        }

        if (Input.GetKey(KeyCode.LeftShift))
        {
            transform.Translate(ruchDelta * (szybkoscBiegania * Time.deltaTime));
        }
        else
        {
            transform.Translate(ruchDelta * (szybkoscChodzenia * Time.deltaTime));
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The tag of the entered collider selects the panel, so trigger objects need tags such as
        // Dom or Praca.
        GameManager.instancja.AktywacjaPanelu(collision.transform.tag);
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        GameManager.instancja.BtnOmin();
    }
}
