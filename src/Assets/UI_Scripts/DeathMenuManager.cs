/*
 * Button handlers: retry loads build index 1, main menu loads build index 0, and quit closes the
 * application, which has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeathMenuManager : MonoBehaviour
{
    public GameObject RetryBtn;
    public GameObject MainMenuBtn;
    public GameObject QuitBtn;

    public void RetryBtnOnClick()
    {
        SceneManager.LoadScene(1);
    }

    public void MainMenuBtnOnClick()
    {
        SceneManager.LoadScene(0);
    }

    public void QuitBtnOnClick()
    {
        Application.Quit();
    }
}
