/*
 * Each frame mirrors the shared gameManager.GM coin count into a label and shows the game-over
 * screen while its gameover flag holds.
 */
using UnityEngine;
using TMPro;

public class UIManager : MonoBehaviour {

    public TextMeshProUGUI coins;

    public GameObject gameoverScreen;

    void Update()
    {
        coins.text = gameManager.GM.coinCount.ToString();

        if (gameManager.GM.gameover)
        {
            gameoverScreen.SetActive(true);
        }
        else { gameoverScreen.SetActive(false); }
    }
}
