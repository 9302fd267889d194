/*
 * On menu start, activates one randomly chosen character and starts the menu music. It scales the
 * listed elements in with a 0.15 s stagger and shows the first-bonus panel while the FirstBonus
 * pref is 0.
 */
using UnityEngine;
using System;

public class MenuManager : MonoBehaviour 
{
    public GameObject[] anims;
	// Use this for initialization
	void Start () 
	{
        // The int Range excludes its upper bound, so any index from 0 to Length-1 can be picked;
        // an empty array would throw here.
        GameObject A=MenuChar[UnityEngine.Random.Range(0, MenuChar.Length)];
        A.SetActive(true);
        // Seeding 0 makes the check below show the bonus on first launch.
        if (!PlayerPrefs.HasKey("FirstBonus"))
        {
            PlayerPrefs.SetInt("FirstBonus", 0);
        }
        if (Audio.instance)
        {
            Audio.instance.BGMusic(Audio.instance.Menu);
            Audio.instance.MenuGamePlay.volume = .4f;
        }
        float iTime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero,
                                          "time", .5,
                                          "delay", iTime,
                                         "easeType", iTween.EaseType.easeOutBack));
            iTime += .15f;
        }
        if (PlayerPrefs.GetInt("FirstBonus") == 0)
        {
            FirstBonus.SetActive(true);
        }
    }
    public GameObject FirstBonus;
    public GameObject[] MenuChar;

}
