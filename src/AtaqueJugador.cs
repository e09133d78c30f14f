/*
 * Fires pooled projectiles while the left mouse button is held. Update checks a cooldown and
 * MovimientosJugador.puedeAtacar, then atacar plays the attack animation, resets the timer and
 * launches the first inactive Proyectil from puntoataque in the facing direction.
 */
using UnityEngine;

public class AtaqueJugador : MonoBehaviour {
    [SerializeField] private float tiempoataque;
    [SerializeField] private Transform puntoataque;
    [SerializeField] private GameObject[] vara;

    private Animator animacion;
    private MovimientosJugador movimientosJugador;
    /// <summary>
    /// Starting at infinity lets the first click attack immediately.
    /// </summary>
    private float temporizador = Mathf.Infinity;

    private void Awake()
    {
       animacion = GetComponent<Animator>(); 
       movimientosJugador = GetComponent<MovimientosJugador>();
    }

    void Update()
    {
        if (Input.GetMouseButton(0) && temporizador > tiempoataque && movimientosJugador.puedeAtacar())
        {
            atacar();
        }

        temporizador += Time.deltaTime;

    }

    private void atacar()
    {
        animacion.SetTrigger("Attack");
        temporizador = 0;

        vara[encontrarVaras()].transform.position = puntoataque.position;
        vara[encontrarVaras()].GetComponent<Proyectil>().SetDirection(Mathf.Sign(transform.localScale.x));
    }

    private int encontrarVaras()
    {
        for (int i = 0; i < vara.Length; i++)
        {
            if (!vara[i].activeInHierarchy)
                return i;
        }
        // When every projectile is active, slot 0 is reused.
        return 0;
    }
}
