/*
 * A projectile that moves horizontally at velocidad in direccion until it hits a trigger or has
 * lived 5 s. SetDirection reactivates and resets it so it can be reused from a pool. A hit stops
 * movement, disables the collider and plays the explode animation.
 */
using UnityEngine;

public class Proyectil : MonoBehaviour {
    [SerializeField]private float velocidad;
    private float direccion;
    private bool golpear;
    private float tiempodevida;

    private BoxCollider2D boxCollider;
    private Animator animacion;

    private void Awake()
    {
        animacion = GetComponent<Animator>();
        boxCollider = GetComponent<BoxCollider2D>();
    }

    private void Update()
    {
        // After a hit it stays still until it is reused.
        if (golpear)
            return;
        float movimientoVara = velocidad * Time.deltaTime * direccion;
        transform.Translate(movimientoVara, 0, 0);

        tiempodevida += Time.deltaTime;
        if (tiempodevida >= 5)
            gameObject.SetActive(false);


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        golpear = true;
        boxCollider.enabled = false;
        animacion.SetTrigger("explode"); 
    }

    public void SetDirection(float _direccion)
    {
        tiempodevida = 0;
        direccion = _direccion;
        gameObject.SetActive(true);
        golpear = false;
        boxCollider.enabled = true;

        float localScaleX = transform.localScale.x;
        // Flips the scale so the sprite faces the travel direction; scale.x 0.5 with direction -1
        // becomes -0.5.
        if (Mathf.Sign(localScaleX) != _direccion)
            localScaleX = -localScaleX;

        transform.localScale = new Vector3(localScaleX, transform.localScale.y, transform.localScale.z);
    }

    private void desactivar()
    {
        gameObject.SetActive(false);
    }
}
