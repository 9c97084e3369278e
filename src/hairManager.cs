/*
 * Each frame, shows the hair sprite of the shop item named by the saved "current" preference.
 */
using System.Linq;
using UnityEngine;

public class hairManager : MonoBehaviour
{
    public SpriteRenderer hair;
   private void Update() {
       try
       {
            hair.sprite = GetHairByName(PlayerPrefs.GetString("current"));
       }
       catch (System.Exception)
       {
           // When no item matches, FirstOrDefault returns null, so reading hairSprite throws and
           // control lands here.
           hair.sprite = null;
       }
   }
   public Sprite GetHairByName(string search)
   {
       shopItem item = (from c in gameManager.GM.items
                        where c.name == search
                        select c).FirstOrDefault();
       return item.hairSprite;
   }
}
