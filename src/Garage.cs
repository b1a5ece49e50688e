/*
 * Shows the selected car in a garage, where the player cycles through cars, paints them, buys them
 * and buys stat upgrades with coins. LoadCar rebuilds the preview from the game manager's car
 * table, then SetBtn refreshes the sliders, the upgrade prices and the play or buy panel. Slot 0
 * of a car's upgrade data holds its purchase price, which becomes zero once the car is bought.
 * Slots 1 to 3 hold the levels of the three stats. When coins run short for a car, a panel offers
 * a rewarded video ad worth 100 coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Heyzap;

public class Garage : MyScene
{
    [Header("Stat Sliders:")]
    public Slider[] Sliders;
    [Header("Upgrade Btn:")]
    public GameObject PanelPlay;
    public GameObject PanelBuy;
    public Button[] BtnUpgrades;
    private Text[] BtnUpgradeTexts;
    private int[] BtnUpgradeCosts;
    [Header("Select Car:")]
    public Text TextPlayerCoin;
    public Button PlayBtn;
    public Text TextCostItem;
    [Header("Video ADS:")]
    public GameObject PanelVideoAds;

    GameObject Player;
    int CarMax;
    int SelectCarNum;
    string SelectCarStr;
    int cost;
    Quaternion CarRot;
    Material PlayerMaterial;
    public Image[] CarColor;

    void Start()
    {
		HZIncentivizedAd.Fetch();

        for (int i = 0; i < CarColor.Length; i++)
        {
            CarColor[i].color = MyApplication.instance.gameManager.CarColor[i];
        }
        CarRot = Quaternion.Euler(0, 180, 0);
        // The cost labels are looked up by child name for the first three buttons only, so the
        // upgrade arrays must hold at least three entries.
        BtnUpgradeTexts = new Text[BtnUpgrades.Length];
        BtnUpgradeCosts = new int[BtnUpgrades.Length];
        BtnUpgradeTexts[0] = BtnUpgrades[0].transform.FindChild("TextBtnCost").GetComponent<Text>();
        BtnUpgradeTexts[1] = BtnUpgrades[1].transform.FindChild("TextBtnCost").GetComponent<Text>();
        BtnUpgradeTexts[2] = BtnUpgrades[2].transform.FindChild("TextBtnCost").GetComponent<Text>();
        TextPlayerCoin.text = MyApplication.instance.gameManager.Coin.ToString();
        SelectCarNum = MyApplication.instance.gameManager.SelectCarNum;
        CarMax = MyApplication.instance.gameManager.CarCharacter.Length;

        LoadCar();
    }

    /// <summary>
    /// Keeps the previous car's rotation before destroying it, so the new car appears at the angle
    /// the player had turned it to. On the first call the 180-degree yaw set in Start is used.
    /// </summary>
    private void LoadCar()
    {
        if (Player != null)
        {
            CarRot = Player.transform.rotation;
            Destroy(Player);
        }

        SelectCarStr = MyApplication.instance.gameManager.CarCharacter[SelectCarNum][0];
        cost = MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, 0);

        // The prefab is loaded from Resources by the name in column 0 of the car's row in the car
        // table.
        Player = Instantiate(Resources.Load("Prefab/" + SelectCarStr)) as GameObject;

        // блокирует движение и раскраски
        Player.tag = "Control_UI";

        // запоминаем текущее вращение
        Player.transform.rotation = CarRot;

        Player.transform.position = Vector3.zero;
        Player.AddComponent<GarageRotation>();
        Player.GetComponent<Rigidbody>().isKinematic = true;
        GameObject objCarBody = Player.transform.FindChild("Body").gameObject;
        MeshRenderer render = objCarBody.GetComponent<MeshRenderer>();
        // The body material is copied before recoloring, so the color change applies only to this
        // instance and not to the shared material asset.
        PlayerMaterial = Instantiate(render.material);
        render.material = PlayerMaterial;
        SetCarColor(MyApplication.instance.gameManager.SelectCarColor);
        SetBtn();

        // убираем фары, чтобы не мешали
        objCarBody.transform.FindChild("Light_left").gameObject.SetActive(false);
        objCarBody.transform.FindChild("Light_right").gameObject.SetActive(false);
        objCarBody.transform.FindChild("Light_stop").gameObject.SetActive(false);
    }


    /// <summary>
    /// Saves the chosen color index to the game manager at once and sets the copied material's
    /// "_CarColor" from the matching swatch image, so the index must be within CarColor.
    /// </summary>
    public void SetCarColor(int t)
    {
        MyApplication.instance.gameManager.SelectCarColor = t;
        PlayerMaterial.SetColor("_CarColor", CarColor[t].color);
    }


    /// <summary>
    /// Wraps around: with CarMax 4, stepping past index 3 returns to 0. CarDec wraps the other way,
    /// from 0 to CarMax - 1.
    /// </summary>
    public void CarAdd()
    {
        SelectCarNum++;

        if (SelectCarNum >= CarMax)
        {
            SelectCarNum = 0;
        }

        LoadCar();
    }

    public void CarDec()
    {
        SelectCarNum--;

        if (SelectCarNum < 0)
        {
            SelectCarNum = CarMax - 1;
        }

        LoadCar();
    }

    private void SetBtn()
    {
        UpdateSliders();
        UpdateUpgradeBtn();

        if (cost == 0)
        {
            PanelPlay.SetActive(true);
            PanelBuy.SetActive(false);
        }
        else
        {
            PanelPlay.SetActive(false);
            PanelBuy.SetActive(true);
            TextCostItem.text = cost.ToString();
        }
    }



    private void UpdateSliders()
    {
        // Stat indexes 1 to 3 map to sliders and upgrade buttons 0 to 2, and each stat has its own
        // step per level.
        UpdateSliders(1, 5);
        UpdateSliders(2, 0.1f);
        UpdateSliders(3, 1);
    }

    /// <summary>
    /// The slider value is the base stat from the car table plus the step times the upgrade level.
    /// For stat 1 with base "100" at level 2, that gives 100 + 5 * 2 = 110. The upgrade button
    /// hides at level 3 or when the slider is full.
    /// </summary>
    private void UpdateSliders(int i, float itemCost)
    {
        float up = MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, i);
        float val = float.Parse(MyApplication.instance.gameManager.CarCharacter[SelectCarNum][i]);
        val += itemCost * up;
        Sliders[i - 1].value = val;

        if (up >= 3 || Sliders[i - 1].value >= Sliders[i - 1].maxValue)
        {
            BtnUpgrades[i - 1].gameObject.SetActive(false);
        }
        else
        {
            BtnUpgrades[i - 1].gameObject.SetActive(true);
        }
    }


    public void BtnUpgradeBuy(int t)
    {

        // The price is read from BtnUpgradeCosts, so UpdateUpgradeBtn must already have run for
        // the current car. With too few coins nothing happens.
        if (MyApplication.instance.gameManager.Coin - BtnUpgradeCosts[t - 1] >= 0)
        {
            MyApplication.instance.gameManager.Coin -= BtnUpgradeCosts[t - 1];
            TextPlayerCoin.text = MyApplication.instance.gameManager.Coin.ToString();

            MyApplication.instance.gameManager.CarCharacterUpgradeSet(SelectCarNum, t, MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, t) + 1);
            UpdateUpgradeBtn();
            UpdateSliders();

        }
    }



    private void UpdateUpgradeBtn()
    {
        // The price rises by 500 per level bought: level 0 costs 500 and level 2 costs 1500.
        BtnUpgradeCosts[0] = 500 + 500 * MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, 1);
        BtnUpgradeCosts[1] = 500 + 500 * MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, 2);
        BtnUpgradeCosts[2] = 500 + 500 * MyApplication.instance.gameManager.CarCharacterUpgradeGet(SelectCarNum, 3);
        BtnUpgradeTexts[0].text = BtnUpgradeCosts[0].ToString();
        BtnUpgradeTexts[1].text = BtnUpgradeCosts[1].ToString();
        BtnUpgradeTexts[2].text = BtnUpgradeCosts[2].ToString();
    }


    public void BtnNext()
    {
        if (cost == 0)
        {
            MyApplication.instance.gameManager.SelectCarNum = SelectCarNum;
            MyApplication.instance.gameManager.SelectCarStr = SelectCarStr;
            MyApplication.instance.LoadScene("GameType");
        }
        else
        {
            if ((MyApplication.instance.gameManager.Coin - cost) >= 0)
            {
                MyApplication.instance.gameManager.Coin -= cost;
                // Setting both the local cost and the stored price to 0 marks the car as owned.
                // SetBtn then swaps the buy panel for the play panel.
                cost = 0;
                TextPlayerCoin.text = MyApplication.instance.gameManager.Coin.ToString();
                MyApplication.instance.gameManager.CarCharacterUpgradeSet(SelectCarNum, 0, 0);
                SetBtn();
            }
            else
            {
                ShowPanelVideoAds(true);
            }

        }
    }


    private void ShowPanelVideoAds(bool flag)
    {
        if (flag)
        {
            PanelVideoAds.SetActive(true);
            HideGui.Gui_hide();
        }
        else
        {
            PanelVideoAds.SetActive(false);
            HideGui.Gui_show();
            
        }
    }

    /// <summary>
    /// Coins are added as soon as the ad is shown. If no ad is available, nothing changes and the
    /// panel stays open.
    /// </summary>
    public void BtnVideoAds()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();

            MyApplication.instance.gameManager.Coin += 100;
            TextPlayerCoin.text = MyApplication.instance.gameManager.Coin.ToString();
            SetBtn();
            ShowPanelVideoAds(false);
        }
    }


    public void BtnVideoAdsClose()
    {
        ShowPanelVideoAds(false);
    }

    /// <summary>
    /// The back action first closes the video panel if it is open, and goes to the menu only on a
    /// later press.
    /// </summary>
    public void BtnBack()
    {
        if (PanelVideoAds.activeSelf)
        {
            ShowPanelVideoAds(false);
        }
        else
        {
            MyApplication.instance.LoadScene("Menu");
        }
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();

        BtnBack();
    }
}
