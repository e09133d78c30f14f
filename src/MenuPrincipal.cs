/*
 * Public methods that load the Nivel1 or Opciones scene by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPrincipal : MonoBehaviour
{
    public void Juego()
    {
        SceneManager.LoadScene("Nivel1");
    }

    public void Opciones()
    {
        SceneManager.LoadScene("Opciones");
    }

    public void Salir()
    {
        Application.Quit();
    }
}
