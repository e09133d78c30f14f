/*
 * Moves a 2D platformer character. Update reads horizontal input, flips the sprite through
 * localScale, drives the run and grounded animations, sets horizontal velocity, clings to walls by
 * zeroing gravity, and jumps on Space. Ground and wall checks are short box casts against layer
 * masks. After a wall jump, a 0.2 s timer suspends input so the push-off velocity is not
 * overwritten. puedeAtacar exposes a standing-still check that AtaqueJugador uses.
 */
using UnityEngine;

public class MovimientosJugador : MonoBehaviour {
    [SerializeField]private float velocidad;
    [SerializeField] private float fuerzasalto;
    [SerializeField] private LayerMask pisandotierra;
    [SerializeField] private LayerMask tocandopared;

    private Rigidbody2D cuerpo;
    private Animator animacion;
    private BoxCollider2D boxCollider;
    /// <summary>
    /// Seconds since the last wall jump; because it starts at 0, control is also blocked for the
    /// first 0.2 s.
    /// </summary>
    private float tiempodesaltoenpared;
    private float horizontalInput;

    private void Awake()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        animacion = GetComponent<Animator>();
        boxCollider = GetComponent<BoxCollider2D>();
    }
    void Update () {

        horizontalInput = Input.GetAxis("Horizontal");

        //cambiar direccion personaje
        if (horizontalInput > 0.01f)
            transform.localScale = Vector3.one;
        else if (horizontalInput < -0.01f)
            transform.localScale = new Vector3(-1, 1, 1);

        //correr

        animacion.SetBool("Run", horizontalInput != 0);
        animacion.SetBool("grounded", entierra());

        if (tiempodesaltoenpared > .2)
        {
            cuerpo.velocity = new Vector2(horizontalInput * velocidad, cuerpo.velocity.y);

            // Touching a wall while airborne freezes the body, so it clings there until a jump.
            if (enpared() && !entierra())
            {
                cuerpo.gravityScale = 0;
                cuerpo.velocity = Vector2.zero;
            }
            else
                cuerpo.gravityScale = 6;

            if (Input.GetKey(KeyCode.Space))
                Saltar();
        }
        else
            tiempodesaltoenpared += Time.deltaTime;
    }

    private void Saltar()
    {
        if (entierra())
        {
            cuerpo.velocity = new Vector2(cuerpo.velocity.x, fuerzasalto);
            animacion.SetTrigger("Jump");
        }  
        else if (enpared() && !entierra())
        {
            if (horizontalInput == 0)
            {
                // With no input the character is pushed straight away from the wall and turned
                // around; facing right (scale.x 1) gives velocity (-10, 0).
                cuerpo.velocity = new Vector2(-Mathf.Sign(transform.localScale.x) * 10, 0);
                transform.localScale = new Vector3(-Mathf.Sign(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }
            else
                cuerpo.velocity = new Vector2(-Mathf.Sign(transform.localScale.x) * 3, 6);
            // Restarting the timer stops Update from overwriting this velocity for 0.2 s.
            tiempodesaltoenpared = 0;
        
        }

        
    }
    private bool entierra()
    {
        RaycastHit2D raycastHit = Physics2D.BoxCast(boxCollider.bounds.center, boxCollider.bounds.size, 0, Vector2.down, 0.1f, pisandotierra);
        return raycastHit.collider != null;
    }

    private bool enpared()
    {
        // Casts in the facing direction, since localScale.x is only ever set to 1 or -1.
        RaycastHit2D raycastHit = Physics2D.BoxCast(boxCollider.bounds.center, boxCollider.bounds.size, 0, new Vector2(transform.localScale.x,0), 0.1f, tocandopared);
        return raycastHit.collider != null;
    }

    public bool puedeAtacar()
    {
        return horizontalInput == 0 && entierra() && !enpared();
    }
}
