/*
 * Serializable shop entry whose active flag is mirrored into PlayerPrefs under its name as 1 or 0;
 * setItem records that name under the "current" key.
 */
using UnityEngine;
using System;

[Serializable]
public class shopItem {

    public bool active;

    public string name;

    public int cost;
    public Sprite hairSprite;

    public void setActive(bool flag)
    {
        if (flag)
        {
            this.active = flag;
            PlayerPrefs.SetInt(this.name, 1);
        }
        else
        {
            this.active = flag;
            PlayerPrefs.SetInt(name, 0);
        }
        
    }

    public void setItem()
    {
        PlayerPrefs.SetString("current", name);
    }
}
