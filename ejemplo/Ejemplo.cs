// The start: does Unity's part, laying out the scenes and running a line of input at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Ejemplo
{
    private static GameObject jugador;
    private static GameObject[] varas, explotadas;

    public static void Main(string[] args)
    {
        SceneManager.LoadScene("Menu");
        new GameObject().AddComponent<MenuPrincipal>();
        // The quit flag is tested before reading, so no line is consumed after a quit.
        for (string linea; !Application.salirPedido && (linea = Console.ReadLine()) != null;)
        {
            if (SceneManager.escenaCargada == "Nivel1")
            {
                Console.WriteLine(Cuadro(linea.Split(' ')));
                continue;
            }
            // The list is copied first, as a handler may load a scene and change the object list
            // while it is walked.
            foreach (var objeto in GameObject.enEscena.ToList())
                objeto.SendMessage(linea.Trim());
            // Checked again after the handlers, so the level is built only on the line that loads
            // Nivel1.
            if (SceneManager.escenaCargada == "Nivel1")
                Nivel(args.Length > 1 ? args : ["0", "0.5"]);
            Console.WriteLine(Application.salirPedido ? "salir" : "escena " + SceneManager.escenaCargada);
        }
    }

    // The level as its scene file would lay it out, serialized fields included.
    private static void Nivel(string[] xy)
    {
        // The floor is on layer 8 with its top face at y 0.
        Caja(0, -0.5f, 200, 1, 8);
        // The wall is on layer 9 with its left face at x 3, so a player at x 2.5 touches it.
        Caja(3.5f, 3, 1, 6, 9);
        jugador = Caja(float.Parse(xy[0]), float.Parse(xy[1]), 1, 1, 0);
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Animator>();
        Campos(jugador.AddComponent<MovimientosJugador>(), ("velocidad", 10f), ("fuerzasalto", 20f),
            ("pisandotierra", new LayerMask { value = 1 << 8 }), ("tocandopared", new LayerMask { value = 1 << 9 }));
        varas = new GameObject[3];
        explotadas = [];
        for (int i = 0; i < 3; i++)
        {
            varas[i] = Caja(0, 0, 0.5f, 0.5f, 0);
            varas[i].AddComponent<Animator>();
            Campos(varas[i].AddComponent<Proyectil>(), ("velocidad", 10f));
            varas[i].SetActive(false);
        }
        // Added last, as it takes the filled pool and uses the player's own transform as the spawn
        // point.
        Campos(jugador.AddComponent<AtaqueJugador>(), ("tiempoataque", 0.25f), ("puntoataque", jugador.transform), ("vara", varas));
    }

    // One frame of the tokens a or d, salto and clic.
    private static string Cuadro(string[] fichas)
    {
        // d minus a, so both tokens together give 0.
        Input.horizontal = (fichas.Contains("d") ? 1 : 0) - (fichas.Contains("a") ? 1 : 0);
        Input.espacio = fichas.Contains("salto");
        Input.botonIzquierdo = fichas.Contains("clic");
        foreach (var objeto in GameObject.enEscena.Where(o => o.activeInHierarchy).ToList())
            objeto.SendMessage("Update");
        // The explode clip of last frame's hit ends with its desactivar event.
        foreach (var vara in explotadas)
            vara.SendMessage("desactivar");
        // No physics step runs, so a zero-distance box cast against the floor and wall layers
        // stands in for trigger contacts. Varas with a disabled collider are skipped.
        foreach (var caja in varas.Where(v => v.activeInHierarchy).Select(v => v.GetComponent<BoxCollider2D>()).Where(c => c.enabled))
        {
            var golpe = Physics2D.BoxCast(caja.bounds.center, caja.size, 0, Vector2.down, 0, 1 << 8 | 1 << 9);
            if (golpe.collider != null)
                caja.gameObject.SendMessage("OnTriggerEnter2D", golpe.collider);
        }
        // This is read before the triggers are cleared, so the next frame sends desactivar only to
        // varas that exploded in this one.
        explotadas = varas.Where(v => v.GetComponent<Animator>().disparadores.Contains("explode")).ToArray();

        var cuerpo = jugador.GetComponent<Rigidbody2D>();
        var texto = $"vel {Par(cuerpo.velocity)} grav {cuerpo.gravityScale} mira {jugador.transform.localScale.x}{Encendidos(jugador)}";
        foreach (var vara in varas)
            texto += " | " + (vara.activeInHierarchy ? Par(vara.transform.position) + Encendidos(vara) : "oculta");
        // Triggers are cleared after printing, so each line shows only the triggers set in this
        // frame.
        foreach (var objeto in GameObject.enEscena)
            objeto.GetComponent<Animator>()?.disparadores.Clear();
        return texto;
    }

    private static GameObject Caja(float x, float y, float ancho, float alto, int capa)
    {
        var objeto = new GameObject { layer = capa };
        objeto.transform.position = new Vector3(x, y, 0);
        objeto.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
        return objeto;
    }

    private static void Campos(object script, params (string nombre, object valor)[] campos)
    {
        foreach (var (nombre, valor) in campos)
            script.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, valor);
    }

    private static string Encendidos(GameObject objeto)
    {
        var animacion = objeto.GetComponent<Animator>();
        // Lists the true bool parameters, then this frame's triggers, each after a space.
        return string.Concat(animacion.parametros.Where(p => p.Value).Select(p => p.Key).Concat(animacion.disparadores).Select(n => " " + n));
    }

    // Rounded, so 0.19999999 prints as 0.2.
    private static string Par(Vector2 v) => $"({v.x:0.###}, {v.y:0.###})";
}
