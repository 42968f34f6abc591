/*
 * Locks and unlocks level-select buttons from progress saved in PlayerPrefs. Start reads the last
 * unlocked level. When that level is the first of a new five-level band, it raises the saved
 * difficulty count. It then runs the one unblock method chosen by currentDificulty. Each method
 * first locks every button by disabling its BoxCollider and showing its LockMask sprite, then
 * reopens a leading run of buttons: the menu variant counts difficulties, and the other five map a
 * band of saved levels onto five buttons.
 */
using UnityEngine;
using System;

public class LevelChooserManager : MonoBehaviour {

    /// <summary>
    /// Buttons in display order; each needs a BoxCollider and a child named LockMask with a
    /// SpriteRenderer. The five difficulty menus index the first five entries, so those scenes need
    /// at least five.
    /// </summary>
    public GameObject[] levels;                             //array of levels
    public enum Dificulty { menu, easy, normal, midly, hard, extreme }; //enum if different dificulties
    public Dificulty currentDificulty;                      //variable where we store current dificulty
    private String[] difficulties = new String[] { "easy", "normal", "midly", "hard", "extreme" };
    /// <summary>
    /// Saved level number, which starts at 6. The difficulty methods subtract their band offset
    /// from it in place, and only one of them runs per Start.
    /// </summary>
    private int lastUnlockedLevel = 6;                                         //variable for store we last open level

    private void Start() {
        // A missing key counts as level 6, the first level of the easy band, which gives one open
        // easy button.
        lastUnlockedLevel = PlayerPrefs.GetInt("LastUnlockedLevel", 6);        //storing to lastUnlockedLevel prefs that i want
        // Only exact equality triggers a write: reaching 11 raises the saved difficulty count to
        // 2, and so on up to 5 at 26. Any other value leaves the stored count unchanged.
        if (lastUnlockedLevel == 11) {                                              //for every dificulty. first are test prefs "LastUnlockedDificulty"                              
            PlayerPrefs.SetInt("LastUnlockedDificulty", 2);                         //and second  "LastUnlockedLevel" tells us what the last opened level is                              
        } else if (lastUnlockedLevel == 16) {
            PlayerPrefs.SetInt("LastUnlockedDificulty", 3);
        } else if (lastUnlockedLevel == 21) {
            PlayerPrefs.SetInt("LastUnlockedDificulty", 4);
        } else if (lastUnlockedLevel == 26) {
            PlayerPrefs.SetInt("LastUnlockedDificulty", 5);
        }
        Debug.Log("lastUnlockedLevel" + lastUnlockedLevel);
        // Exactly one method runs, chosen by the value set on this component, and each rebuilds
        // the lock state from scratch.
        switch (currentDificulty) {                                         //checking for dificulties and call methods for every dificulty
            case Dificulty.menu:                                                //every method unblock everything and block whats not.
                unblockInMainMenu();                                            //Unblocking depends on getting prefs from mobile
                break;
            case Dificulty.easy:
                unblockInEasyMenu();
                break;
            case Dificulty.normal:
                unblockInNormalMenu();
                break;
            case Dificulty.midly:
                unblockInMidlyMenu();
                break;
            case Dificulty.hard:
                unblockInHardMenu();
                break;
            case Dificulty.extreme:
                unblockInExtremeMenu();
                break;
        }// end switch
    }

    private void unblockInMainMenu() {
        for (int i = 0; i < levels.Length; i++) {                                              //lock every level buttons and show lockbutton
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        // With no saved count, one difficulty button opens. The loop indexes levels directly, so
        // the count must not exceed the array length.
        int num = PlayerPrefs.GetInt("LastUnlockedDificulty", 1);               //get dificulty pref from machine
        for (int i = 0; i < num; i++) {                                         //unblock open buttons
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Easy covers saved levels 6 to 10.
    /// </summary>
    private void unblockInEasyMenu() {
        for (int i = 0; i < levels.Length; i++) {
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        // A level in the band opens that many buttons from the left: level 8 gives 8 - 5 = 3 open
        // buttons. Below 6, every easy button stays locked.
        if (lastUnlockedLevel >= 6 && lastUnlockedLevel <= 10) {
            lastUnlockedLevel -= 5;
            for (int i = 0; i < lastUnlockedLevel; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        } else if (lastUnlockedLevel >= 10) {
            for (int i = 0; i < 5; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same scheme as the easy menu, shifted to levels 11 to 15: level 13 opens 3 buttons, and 16
    /// or more opens all five.
    /// </summary>
    private void unblockInNormalMenu() {
        for (int i = 0; i < levels.Length; i++) {
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lastUnlockedLevel >= 11 && lastUnlockedLevel <= 15) {
            lastUnlockedLevel -= 10;
            for (int i = 0; i < lastUnlockedLevel; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        } else if (lastUnlockedLevel >= 15) {
            for (int i = 0; i < 5; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same scheme for levels 16 to 20 with offset 15; 21 or more opens all five.
    /// </summary>
    private void unblockInMidlyMenu() {
        for (int i = 0; i < levels.Length; i++) {
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lastUnlockedLevel >= 16 && lastUnlockedLevel <= 20) {
            lastUnlockedLevel -= 15;
            for (int i = 0; i < lastUnlockedLevel; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        } else if (lastUnlockedLevel >= 20) {
            for (int i = 0; i < 5; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same scheme for levels 21 to 25 with offset 20; 26 or more opens all five.
    /// </summary>
    private void unblockInHardMenu() {
        for (int i = 0; i < levels.Length; i++) {
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lastUnlockedLevel >= 21 && lastUnlockedLevel <= 25) {
            lastUnlockedLevel -= 20;
            for (int i = 0; i < lastUnlockedLevel; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        } else if (lastUnlockedLevel >= 25) {
            for (int i = 0; i < 5; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Same scheme for levels 26 to 30 with offset 25; 31 or more opens all five.
    /// </summary>
    private void unblockInExtremeMenu() {
        for (int i = 0; i < levels.Length; i++) {
            levels[i].GetComponent<BoxCollider>().enabled = false;
            levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (lastUnlockedLevel >= 26 && lastUnlockedLevel <= 30) {
            lastUnlockedLevel -= 25;
            for (int i = 0; i < lastUnlockedLevel; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        } else if (lastUnlockedLevel >= 30) {
            for (int i = 0; i < 5; i++) {
                levels[i].GetComponent<BoxCollider>().enabled = true;
                levels[i].transform.FindChild("LockMask").gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}
