/*
 * Plays the opening animation and moves to build index 1, either when its animator reaches the
 * OpeningEnd state or when skipIntro is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager_OpeningController : MonoBehaviour
{
    public GameObject gameOpeningCanvas;

    public Animator openingAnim;
void Start()
{
        openingAnim = gameOpeningCanvas.GetComponent<Animator>();   
}

    void Update()
    {
        if (openingAnim.GetCurrentAnimatorStateInfo(0).IsName("OpeningEnd"))
        {
            SceneManager.LoadScene(1);
        }
    }

    public void skipIntro()
    {
        SceneManager.LoadScene(1);
    }
}
