using System.Linq;
using UnityEngine;

public class hairManager : MonoBehaviour
{
    public SpriteRenderer hair;
   private void Update() {
       try
       {
            hair.sprite = GetBookByAuthor(PlayerPrefs.GetString("current"));;
       }
       catch (System.Exception)
       {
           hair.sprite = null;
       }
   }
   public Sprite GetBookByAuthor(string search)
   {
       shopItem theBook = (from c in gameManager.GM.items
                           where c.name == search
                           select c).FirstOrDefault();
       return theBook.hairSprite;
   }
}
