/*
 * Builds the garden makeover screen from choices already stored on the shared GameManager. Start
 * draws the grass, up to three bushes and up to three potted flowers, sets each grid's overlays
 * from its item dictionary, and clears the fence, pathway and table names. An item click either
 * draws the chosen piece into one of three garden slots and records its name on the GameManager,
 * or opens the video popup. The next button copies pot and bush positions to the GameManager
 * before moving to the final scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeOverPanel : BasePanel
{


    /// <summary>
    /// Holds whichever of the three item dictionaries the latest non-bin click used; RewardUser
    /// saves the items in it.
    /// </summary>
    Dictionary<string, BaseItem> itemsToUnlock;
    public UITexture grassTexture;
    public GameObject bush1;
    public GameObject bush2;
    public GameObject bush3;
    public UITexture[] bushesTexture;


    public UITexture[] pots;
    public UITexture[] flowers;

    /// <summary>
    /// Slot 0 shows the fence, 1 the pathway and 2 the table; a bin click empties a slot by setting
    /// its texture to null.
    /// </summary>
    public UITexture[] gardenItems;

    /// <summary>
    /// OnClickTableItem keeps only one of these active at a time, chosen by index.
    /// </summary>
    public GameObject[] subScrollViews;
    public GameObject subscrollViewbg;
    bool fenceUsed, pathwayUsed, tableUsed;

    public GameObject[] fenceInGrid;
    public GameObject[] pathwayInGrid;
    public GameObject[] tableInGrid;

    public GameObject mainGrid;
    public GameObject fencegrid;
    public GameObject pathwayGrid;
    public GameObject tableGrid;

    bool fenceScrollcheck;
    bool pathwayScrollcheck;
    bool tableScrollcheck;
    Vector3 tablePositions;
    Vector3 fancePositions;
    Vector3 pathwayPositions;


    void Start()
    {

        GoogleAnalytics.LogScreenView("Make Over Screen");
        // Grass is loaded unconditionally, while each bush and flower below stays hidden when its
        // name on the GameManager is null.
        grassTexture.mainTexture = Resources.Load<Texture>("SeedingGrass/" + Singleton<GameManager>.Instance.grassName);
        grassTexture.MakePixelPerfect();


        if (Singleton<GameManager>.Instance.bush1Name != null)
        {
            bush1.SetActive(true);
            bushesTexture[0].mainTexture = Resources.Load<Texture>("bushes/" + Singleton<GameManager>.Instance.bush1Name);
            bushesTexture[0].MakePixelPerfect();
        }

        if (Singleton<GameManager>.Instance.bush2Name != null)
        {
            bush2.SetActive(true);
            bushesTexture[1].mainTexture = Resources.Load<Texture>("bushes/" + Singleton<GameManager>.Instance.bush2Name);
            bushesTexture[1].MakePixelPerfect();
        }

        if (Singleton<GameManager>.Instance.bush3Name != null)
        {
            bush3.SetActive(true);
            bushesTexture[2].mainTexture = Resources.Load<Texture>("bushes/" + Singleton<GameManager>.Instance.bush3Name);
            bushesTexture[2].MakePixelPerfect();
        }

        if (Singleton<GameManager>.Instance.flower1Name != null)
        {
            // A pot and its flower share one name, loaded from the pots and flowers folders; only
            // the pot object is activated here.
            pots[0].gameObject.SetActive(true);
            pots[0].mainTexture = Resources.Load<Texture>("pots/" + Singleton<GameManager>.Instance.flower1Name);
            pots[0].MakePixelPerfect();
            flowers[0].mainTexture = Resources.Load<Texture>("flowers/" + Singleton<GameManager>.Instance.flower1Name);
            flowers[0].MakePixelPerfect();
        }


        if (Singleton<GameManager>.Instance.flower2Name != null)
        {
            pots[1].gameObject.SetActive(true);
            pots[1].mainTexture = Resources.Load<Texture>("pots/" + Singleton<GameManager>.Instance.flower2Name);
            pots[1].MakePixelPerfect();
            flowers[1].mainTexture = Resources.Load<Texture>("flowers/" + Singleton<GameManager>.Instance.flower2Name);
            flowers[1].MakePixelPerfect();
        }

        if (Singleton<GameManager>.Instance.flower3Name != null)
        {
            pots[2].gameObject.SetActive(true);
            pots[2].mainTexture = Resources.Load<Texture>("pots/" + Singleton<GameManager>.Instance.flower3Name);
            pots[2].MakePixelPerfect();
            flowers[2].mainTexture = Resources.Load<Texture>("flowers/" + Singleton<GameManager>.Instance.flower3Name);
            flowers[2].MakePixelPerfect();
        }
        fenceUsed = false;
        pathwayUsed = false;
        tableUsed = false;

        fenceScrollcheck = false;
        pathwayScrollcheck = false;
        tableScrollcheck = false;

        InitializeFenceArray();
        InitializePathWayArray();
        InitializeTableArray();

        // Clearing these names means any fence, pathway or table name recorded afterwards comes
        // from a click on this screen.
        Singleton<GameManager>.Instance.fenceName = null;
        Singleton<GameManager>.Instance.pathwayName = null;
        Singleton<GameManager>.Instance.tableName = null;
    }

    /// <summary>
    /// Pairs the n-th key in fenceDictionary's enumeration with fenceInGrid[n], and hides that
    /// entry's first child when ValidateItem returns false, the same case in which fenceItemClicked
    /// applies the item. The array must be at least as long as the dictionary and in the same
    /// order, or the wrong entry changes or the index runs out of range.
    /// </summary>
    public void InitializeFenceArray()
    {
        int i = 0;
        foreach (string key in Singleton<GameManager>.Instance.fenceDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.fenceDictionary[key].ValidateItem())
            {
                fenceInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same pairing as InitializeFenceArray, for pathwayDictionary and pathwayInGrid.
    /// </summary>
    public void InitializePathWayArray()
    {
        int i = 0;
        foreach (string key in Singleton<GameManager>.Instance.pathwayDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.pathwayDictionary[key].ValidateItem())
            {
                pathwayInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same pairing for tableDictionary and tableInGrid.
    /// </summary>
    public void InitializeTableArray()
    {
        int i = 0;
        foreach (string key in Singleton<GameManager>.Instance.tableDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.tableDictionary[key].ValidateItem())
            {
                tableInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }


    /// <summary>
    /// itemName must be a decimal index. For example, "2" hides every sub view, then shows the
    /// background and subScrollViews[2]. A non-numeric string makes int.Parse throw before anything
    /// is hidden, and an index past the array throws after all are hidden.
    /// </summary>
    public void OnClickTableItem(string itemName)
    {
        Singleton<SoundManager>.Instance.PlayButton1Sound();
        int itemIndex = int.Parse(itemName);
        for (int i = 0; i < subScrollViews.Length; i++)
        {
            subScrollViews[i].SetActive(false);
        }
        subscrollViewbg.SetActive(true);
        subScrollViews[itemIndex].SetActive(true);
    }

    /// <summary>
    /// The clicked object's name is the dictionary key. An object named "bin" clears the fence.
    /// Otherwise an item whose ValidateItem is false is drawn in slot 0, and any other item opens
    /// the video popup and leaves the selection unchanged.
    /// </summary>
    public void fenceItemClicked(GameObject item)
    {

        if (item.name == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.fenceName = null;
            gardenItems[0].mainTexture = null;
        }
        else
        {
            itemsToUnlock = Singleton<GameManager>.Instance.fenceDictionary;

            if (!Singleton<GameManager>.Instance.fenceDictionary[item.name].ValidateItem())
            {
                Singleton<SoundManager>.Instance.PlayButton1Sound();
                // The name is the key written twice, so an object named "4" records "44" and loads
                // fence/44.
                Singleton<GameManager>.Instance.fenceName = item.name + item.name;

                fenceUsed = true;
                gardenItems[0].mainTexture = Resources.Load<Texture>("fence/" + item.name + item.name);
                gardenItems[0].MakePixelPerfect();
                EmitShineParticles.Instance.EmitTheParticles();
            }
            else
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
            }
        }

    }

    /// <summary>
    /// Same flow as fenceItemClicked, using pathwayDictionary, slot 1 and the pathways folder.
    /// </summary>
    public void pathwayItemClicked(GameObject item)
    {
        if (item.name == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.pathwayName = null;
            gardenItems[1].mainTexture = null;
        }
        else
        {
            itemsToUnlock = Singleton<GameManager>.Instance.pathwayDictionary;
            if (!Singleton<GameManager>.Instance.pathwayDictionary[item.name].ValidateItem())
            {
                Singleton<SoundManager>.Instance.PlayButton1Sound();
                Singleton<GameManager>.Instance.pathwayName = item.name + item.name;
                pathwayUsed = true;
                gardenItems[1].mainTexture = Resources.Load<Texture>("pathways/" + item.name + item.name);
                gardenItems[1].MakePixelPerfect();
                EmitShineParticles.Instance.EmitTheParticles();
            }
            else
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

            }
        }

    }

    /// <summary>
    /// Same flow as fenceItemClicked, using tableDictionary, slot 2 and the Tables folder, and
    /// storing the choice as tableName.
    /// </summary>
    public void FurnitureItemClicked(GameObject item)
    {
        if (item.name == "bin")
        {
            Singleton<SoundManager>.Instance.PlayTrashSound();
            Singleton<GameManager>.Instance.tableName = null;
            gardenItems[2].mainTexture = null;
        }
        else
        {
            itemsToUnlock = Singleton<GameManager>.Instance.tableDictionary;
            if (!Singleton<GameManager>.Instance.tableDictionary[item.name].ValidateItem())
            {
                Singleton<SoundManager>.Instance.PlayButton1Sound();
                Singleton<GameManager>.Instance.tableName = item.name + item.name;
                tableUsed = true;
                gardenItems[2].mainTexture = Resources.Load<Texture>("Tables/" + item.name + item.name);
                gardenItems[2].MakePixelPerfect();
                EmitShineParticles.Instance.EmitTheParticles();
            }
            else
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

            }
        }

    }


    /// <summary>
    /// Copies the positions of all three pots and bushes, including those Start left inactive
    /// because their name was null.
    /// </summary>
    public void OnNextButtonClick()
    {
        Singleton<GameManager>.Instance.flower1Positions = pots[0].transform.localPosition;
        Singleton<GameManager>.Instance.flower2Positions = pots[1].transform.localPosition;
        Singleton<GameManager>.Instance.flower3Positions = pots[2].transform.localPosition;
        Singleton<GameManager>.Instance.buhs1Positions = bush1.transform.localPosition;
        Singleton<GameManager>.Instance.buhs2Positions = bush2.transform.localPosition;
        Singleton<GameManager>.Instance.buhs3Positions = bush3.transform.localPosition;

        Singleton<SoundManager>.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalScene);
    }

    /// <summary>
    /// Calls SaveData on every item in the dictionary picked by the latest item click and refreshes
    /// the three grids' overlays on each pass. itemsToUnlock stays null until such a click, so
    /// calling this earlier throws.
    /// </summary>
    void RewardUser()
    {
        foreach (string key in itemsToUnlock.Keys) {
            itemsToUnlock[key].SaveData();
            InitializeFenceArray();
            InitializePathWayArray();
            InitializeTableArray();
        }
    }


}
