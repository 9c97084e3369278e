/*
 * Lets the player browse shop items by index i, refreshing the preview, coin count and unlock
 * label every frame. The player can buy a locked item or equip an unlocked one through the shared
 * gameManager.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class shopManager : MonoBehaviour
{
    public Image window;
    public TextMeshProUGUI buyText;
    public TextMeshProUGUI coinText;
    public hairManager hair;
    /// <summary>
    /// Index of the shown item, moved by addToCount.
    /// </summary>
    public int i = 0;


    private void Update() {
        window.sprite = gameManager.GM.items[i].hairSprite;
        coinText.text = (gameManager.GM.coinCount).ToString();
        
        if(gameManager.GM.items[i].active == true){
             buyText.text = "YOU'VE ALREADY UNLOCKED THIS";
        }else{
             buyText.text = "UNLOCK FOR " + (gameManager.GM.items[i].cost).ToString() + " COINS";
        }
        

       
    }
    
    public void equipItem(){
        if(gameManager.GM.items[i].active){
            gameManager.GM.items[i].setItem();
        }else{
            Debug.Log("You need to buy this");
        }
    }
    public void buyItem(){
         if(gameManager.GM.items[i].active){
            return;
        }
        // Unlocks the item, deducts its cost and then calls setCointCount.
        if(gameManager.GM.coinCount >= gameManager.GM.items[i].cost){
            gameManager.GM.items[i].setActive(true);
            gameManager.GM.coinCount = gameManager.GM.coinCount - gameManager.GM.items[i].cost;
            gameManager.GM.setCointCount();
        }else{
            Debug.Log("You do not have enough");
        }
    }
    public void addToCount(int value){
        
        
        // Wraps around: with 5 items, stepping -1 from 0 goes to 4, and +1 from 4 gives 5, which
        // equals Count, so it goes back to 0.
        if(i + value < 0){
            i = gameManager.GM.items.Count-1;
            return;
        }
        if(i + value == gameManager.GM.items.Count){
            i = 0;
            return;
        }
        i = i + value;
    }
}
