/*
 * Button handlers: start loads build index 1, credits loads build index 4, and quit closes the
 * application, which has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public GameObject StartButton;
    public GameObject Credits;
    public GameObject QuitButton;

    public void StartButtonOnClick()
    {
        SceneManager.LoadScene(1);
    }

    public void CreditsOnClick()
    {
        SceneManager.LoadScene(4);
    }

    public void QuitButtonOnClick()
    {
        Application.Quit();
    }
}
