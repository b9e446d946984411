/*
 * Builds and refreshes a statistics panel for the market's product areas. Awake loads eighteen
 * logo sprites per area category from Resources. Start then creates one row per area counted by
 * GameData.instance.CounterNum with LoadItem and fills the summary texts with MainData, which
 * FixedUpdate repeats every physics step. Each row's logo and item name are chosen by Count, which
 * maps an area's current item level to a tier index. Rows are found again by the child path ending
 * in "grid"+index, so they must exist before anything writes into them. Close restores shared UI
 * state and destroys the panel; GoToManager closes it and then asks for the office UI.
 */
using System;
using CognitioConsulting.Numerics;
using UnityEngine;
using UnityEngine.UI;
using BigInteger = System.Numerics.BigInteger;

/// <summary>
/// Its fields are filled through the Unity inspector or by the array initializers at the bottom.
/// The eleven-entry arrays are indexed by area number and the eighteen-entry arrays by the tier
/// that Count returns.
/// </summary>
public class UI_Stastistics : MonoBehaviour
{
	/// <summary>
	/// Unity runs Awake before Start, so the sprite arrays are full before LoadItem indexes them.
	/// Each array slot i receives the asset whose file name is i+1, so tier 0 shows asset "1" and
	/// tier 17 shows asset "18". Resources.Load returns null when no asset exists at a path, and
	/// that null is stored in the slot.
	/// </summary>
	public void Awake()
	{
		// The bound of 18 matches both the length of each Sprite array and the eighteen tiers
		// Count returns for in-range levels.
		for (int i = 0; i < 18; i++)
		{
			this.Agri[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/agri/" + (i + 1));
			this.Fruit[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/fruit/" + (i + 1));
			this.Butch[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/butch/" + (i + 1));
			this.Sea[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/sea/" + (i + 1));
			this.Drink[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/drink/" + (i + 1));
			this.Cosmer[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/cosmer/" + (i + 1));
			this.Dress[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/dress/" + (i + 1));
			this.Elec[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/elec/" + (i + 1));
			// This folder is named "telep", not "tele", so the path has to keep that spelling to
			// find the assets.
			this.Tele[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/telep/" + (i + 1));
			this.Jewe[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/jewe/" + (i + 1));
			this.Vehi[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/vehi/" + (i + 1));
		}
	}

	/// <summary>
	/// The order matters: LoadItem must create the grid rows first, because MainData and the
	/// per-row lookups only write to objects that already exist.
	/// </summary>
	private void Start()
	{
		this.LoadItem(GameData.instance.CounterNum);
		this.MainData();
		this.AverageWaitTimeCalculation();
		this.CustomerCapacityCalculation();
	}

	/// <summary>
	/// The colored full-screen mask appears only when MarketManager reports mode 2. In any other
	/// mode the method returns early and leaves the mask as it is.
	/// </summary>
	public void OnEnable()
	{
		if (MarketManager.Instance.IsFullScreen != 2)
		{
			return;
		}
		FullScreenMaskManager.Instance.Show(new Color(0.011764706f, 0.6784314f, 0.6117647f, 1f), new Color(0.96862745f, 0.9764706f, 0.9843137f, 1f));
	}

	/// <summary>
	/// This refreshes the summary texts at the physics rate rather than once per rendered frame, so
	/// they follow live game values while the panel is open.
	/// </summary>
	private void FixedUpdate()
	{
		this.MainData();
	}

	/// <summary>
	/// This recomputes the wait-time and capacity texts, then the total profit, the shopper count,
	/// the parking percentage and the average queue length. Each value is read fresh from its
	/// manager on every call.
	/// </summary>
	public void MainData()
	{
		this.AverageWaitTimeCalculation();
		this.CustomerCapacityCalculation();
		// The total starts at zero and adds each area's AreaProfit in turn, so areas 0 to
		// CounterNum-1 are summed. For example, profits 2, 15 and 100 give 117.
		BigInteger totalProfit = 0;
		for (int i = 0; i < GameData.instance.CounterNum; i++)
		{
			totalProfit += GameData.instance.AreaProfit[i];
			// The label is rewritten on every pass, and only the last pass leaves the full sum.
			// When CounterNum is 0 the loop body never runs, and EveryProfit keeps whatever text
			// it already had.
			this.EveryProfit.text = FormatChange.instance.NumberFormatChange(totalProfit.ToString());
		}
		this.BuyingNum.text = MarketManager.Instance.MarketCustomerNum().ToString();
		// This gives occupied spaces as a percentage with one decimal place. For example, 3 used
		// of 8 shown gives 0.375 × 100 = 37.5, displayed as "37.5". Both counts are cast to float
		// first, so integer division cannot truncate the ratio to 0. With zero spaces, float
		// division gives infinity or NaN instead of throwing.
		this.ParkingUse.text = ((float)ParkingData.parkingData.getShowUseNum() / (float)ParkingData.parkingData.ShowSpaceNum() * 100f).ToString("#0.0");
		this.AverageTeam.text = CheckerManager.Instance.AverageQueueNum().ToString();
	}

	/// <summary>
	/// The panel closes itself on any frame where the new-city tutorial flag equals 1, so it cannot
	/// stay open while that tutorial runs.
	/// </summary>
	private void Update()
	{
		if (MarketManager.Instance.IsStartNewCityTeach == 1)
		{
			this.Close();
		}
	}

	/// <summary>
	/// The waiting time is a sum over areas 1 to CounterNum of round(60 / i) divided by CashierNum.
	/// For example, with 3 areas and 2 cashiers: round(60)=60, round(30)=30 and round(20)=20, each
	/// halved to give 30 + 15 + 10 = 55. With 7 areas, the last term uses 60/7 ≈ 8.57, which rounds
	/// to 9. The result is formatted through NumberFormatChange from its double string form.
	/// </summary>
	public void AverageWaitTimeCalculation()
	{
		double waitTime = 0.0;
		// The loop starts at 1 so that 60 is never divided by zero; i runs up to and including
		// CounterNum.
		for (int i = 1; i < GameData.instance.CounterNum + 1; i++)
		{
			waitTime += Mathf.Round(60f / i) / GameData.instance.CashierNum;
		}
		this.AverageWaitTime.text = FormatChange.instance.NumberFormatChange(waitTime.ToString());
	}

	/// <summary>
	/// This copies the stored customer total straight into its label. It reads GameData.Instance,
	/// while the rest of the class reads GameData.instance.
	/// </summary>
	public void CustomerCapacityCalculation()
	{
		this.CustomerCapacity.text = GameData.Instance.CustomeSum.ToString();
	}

	/// <summary>
	/// This refills rows that already exist, using the fixed tables in this class: ItemName, profit
	/// and constant. LoadItem instead uses live GameData values. The rows must have been created by
	/// LoadItem first, because Transform.Find returns null for a missing path and the GetComponent
	/// call that follows would then fail. The tables hold eleven entries, so CounterNum must not
	/// exceed 11 here.
	/// </summary>
	public void FirstLoad(int curCount)
	{
		for (int i = 0; i < GameData.instance.CounterNum; i++)
		{
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/AreaNameText").GetComponent<Text>().text = GameData.instance.AreaName[i];
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/ItemNameText").GetComponent<Text>().text = this.ItemName[i];
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/ValueText/ValueText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(this.profit[i].ToString());
			// The per-minute figure is profit × (60 / constant), computed in BigDecimal and
			// reduced with GetWholePart before formatting. For example, area 2 has profit 100 and
			// constant 8: 60/8 = 7.5, and 100 × 7.5 = 750. Area 1 gives 15 × (60/3) = 300.
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/ProfitText/ProfitText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)this.profit[i] * (BigDecimal)(60f / this.constant[i])).GetWholePart().ToString());
			// The capacity shown is 60 / constant as a float string. For example, constant 8 shows
			// "7.5" and constant 2 shows "30".
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/CustomerCapacityText/ProfitText").GetComponent<Text>().text = (60f / this.constant[i]).ToString();
		}
	}

	/// <summary>
	/// This maps an item level to a tier index used for both the logo sprite and the name table.
	/// Tiers are 25 levels wide below 100 (0–3), 100 wide from 100 to 999 (4–12), and 250 wide from
	/// 1000 to 1999 (13–16). Exactly 2000 gives 17. For example, level 150 gives 4 and level 1300
	/// gives 14. Negative levels and levels above 2000 fall through to 100.
	/// </summary>
	public int Count(int grade)
	{
		// The lower bound of 0 is checked only here. A negative level matches none of the later
		// ranges either, because each of them also tests its own lower bound.
		if (grade >= 0 && grade < 25)
		{
			return 0;
		}
		if (grade < 50 && grade >= 25)
		{
			return 1;
		}
		if (grade < 75 && grade >= 50)
		{
			return 2;
		}
		if (grade < 100 && grade >= 75)
		{
			return 3;
		}
		if (grade < 200 && grade >= 100)
		{
			return 4;
		}
		if (grade < 300 && grade >= 200)
		{
			return 5;
		}
		if (grade < 400 && grade >= 300)
		{
			return 6;
		}
		if (grade < 500 && grade >= 400)
		{
			return 7;
		}
		if (grade < 600 && grade >= 500)
		{
			return 8;
		}
		if (grade < 700 && grade >= 600)
		{
			return 9;
		}
		if (grade < 800 && grade >= 700)
		{
			return 10;
		}
		if (grade < 900 && grade >= 800)
		{
			return 11;
		}
		if (grade < 1000 && grade >= 900)
		{
			return 12;
		}
		if (grade < 1250 && grade >= 1000)
		{
			return 13;
		}
		if (grade < 1500 && grade >= 1250)
		{
			return 14;
		}
		if (grade < 1750 && grade >= 1500)
		{
			return 15;
		}
		if (grade < 2000 && grade >= 1750)
		{
			return 16;
		}
		// Only the exact value 2000 reaches the top tier. Every other value outside 0–1999 returns
		// 100.
		if (grade == 2000)
		{
			return 17;
		}
		return 100;
	}

	/// <summary>
	/// For each area this instantiates a row from gridPreb under contentRectTransform and names it
	/// "grid"+i. It fills the row's texts from GameData, then sets the logo and item name by tier.
	/// Rows are looked up by path from this object, so they are found only if contentRectTransform
	/// is the object at Scroll View/Viewport/Content.
	/// </summary>
	public void LoadItem(int curCounter)
	{
		for (int i = 0; i < GameData.instance.CounterNum; i++)
		{
			Transform grid = UnityEngine.Object.Instantiate<GameObject>(this.gridPreb).transform;
			// SetParent keeps world position by default. The three resets that follow are
			// therefore needed to put the row at the parent's origin, unrotated and at unit scale,
			// whatever the prefab's world transform was.
			grid.SetParent(this.contentRectTransform);
			grid.localPosition = Vector3.zero;
			grid.localRotation = Quaternion.identity;
			grid.localScale = Vector3.one;
			// This name is the key that every later Find call uses. Renaming the row or changing
			// the path breaks all of them.
			grid.name = "grid" + i;
			// Unlike FirstLoad, which reads GameData.instance.AreaName, this takes the area label
			// from the class's own eleven-entry areaName table.
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/AreaNameText").GetComponent<Text>().text = this.areaName[i];
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/ValueText/ValueText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(GameData.instance.AreaProfit[i].ToString());
			// The profit column here multiplies the area's live AreaProfit by its CustomerCapacity
			// in BigDecimal, then keeps the whole part. For example, a profit of 40 with capacity
			// 7.5 shows 300.
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/ProfitText/ProfitText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)GameData.instance.AreaProfit[i] * (BigDecimal)GameData.instance.CustomerCapacity[i]).GetWholePart().ToString());
			base.transform.Find("Scroll View/Viewport/Content/grid" + i + "/CustomerCapacityText/ProfitText").GetComponent<Text>().text = GameData.instance.CustomerCapacity[i].ToString();
			// Case i sets the logo and item name for rows 0 through i, so earlier rows are set
			// again on each pass. After the loop, every created row from 0 to CounterNum-1 (up to
			// row 10) has been set by the final case. Row k always uses the k-th category in this
			// order: Agri, Fruit, Butch, Sea, Drink, Cosmer, Dress, Elec, Tele, Jewe, Vehi, with
			// the name table of the same position.
			switch (i)
			{
			case 0:
			{
				// Count turns the area's current item level into an index 0–17 that selects both
				// the sprite and the name. The two therefore always show the same tier.
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				break;
			}
			case 1:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				break;
			}
			case 2:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				break;
			}
			case 3:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				break;
			}
			case 4:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				break;
			}
			case 5:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				break;
			}
			case 6:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Dress[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/ItemNameText").GetComponent<Text>().text = this.dressName[this.Count(GameData.instance.itemCurrentLevel[6])];
				break;
			}
			case 7:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Dress[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Elec[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/ItemNameText").GetComponent<Text>().text = this.dressName[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/ItemNameText").GetComponent<Text>().text = this.elecName[this.Count(GameData.instance.itemCurrentLevel[7])];
				break;
			}
			case 8:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Dress[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Elec[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Tele[this.Count(GameData.instance.itemCurrentLevel[8])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/ItemNameText").GetComponent<Text>().text = this.dressName[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/ItemNameText").GetComponent<Text>().text = this.elecName[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/ItemNameText").GetComponent<Text>().text = this.telName[this.Count(GameData.instance.itemCurrentLevel[8])];
				break;
			}
			case 9:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Dress[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Elec[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Tele[this.Count(GameData.instance.itemCurrentLevel[8])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Jewe[this.Count(GameData.instance.itemCurrentLevel[9])];
				base.transform.Find("Scroll View/Viewport/Content/grid9/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/ItemNameText").GetComponent<Text>().text = this.dressName[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/ItemNameText").GetComponent<Text>().text = this.elecName[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/ItemNameText").GetComponent<Text>().text = this.telName[this.Count(GameData.instance.itemCurrentLevel[8])];
				base.transform.Find("Scroll View/Viewport/Content/grid9/ItemNameText").GetComponent<Text>().text = this.jewName[this.Count(GameData.instance.itemCurrentLevel[9])];
				break;
			}
			case 10:
			{
				Sprite sprite = this.Agri[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid0/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Fruit[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Butch[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Sea[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Drink[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Cosmer[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Dress[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Elec[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Tele[this.Count(GameData.instance.itemCurrentLevel[8])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Jewe[this.Count(GameData.instance.itemCurrentLevel[9])];
				base.transform.Find("Scroll View/Viewport/Content/grid9/Logo").GetComponent<Image>().sprite = sprite;
				sprite = this.Vehi[this.Count(GameData.instance.itemCurrentLevel[10])];
				base.transform.Find("Scroll View/Viewport/Content/grid10/Logo").GetComponent<Image>().sprite = sprite;
				base.transform.Find("Scroll View/Viewport/Content/grid0/ItemNameText").GetComponent<Text>().text = this.agriName[this.Count(GameData.instance.itemCurrentLevel[0])];
				base.transform.Find("Scroll View/Viewport/Content/grid1/ItemNameText").GetComponent<Text>().text = this.fruitName[this.Count(GameData.instance.itemCurrentLevel[1])];
				base.transform.Find("Scroll View/Viewport/Content/grid2/ItemNameText").GetComponent<Text>().text = this.butchName[this.Count(GameData.instance.itemCurrentLevel[2])];
				base.transform.Find("Scroll View/Viewport/Content/grid3/ItemNameText").GetComponent<Text>().text = this.seaName[this.Count(GameData.instance.itemCurrentLevel[3])];
				base.transform.Find("Scroll View/Viewport/Content/grid4/ItemNameText").GetComponent<Text>().text = this.drinkName[this.Count(GameData.instance.itemCurrentLevel[4])];
				base.transform.Find("Scroll View/Viewport/Content/grid5/ItemNameText").GetComponent<Text>().text = this.cosName[this.Count(GameData.instance.itemCurrentLevel[5])];
				base.transform.Find("Scroll View/Viewport/Content/grid6/ItemNameText").GetComponent<Text>().text = this.dressName[this.Count(GameData.instance.itemCurrentLevel[6])];
				base.transform.Find("Scroll View/Viewport/Content/grid7/ItemNameText").GetComponent<Text>().text = this.elecName[this.Count(GameData.instance.itemCurrentLevel[7])];
				base.transform.Find("Scroll View/Viewport/Content/grid8/ItemNameText").GetComponent<Text>().text = this.telName[this.Count(GameData.instance.itemCurrentLevel[8])];
				base.transform.Find("Scroll View/Viewport/Content/grid9/ItemNameText").GetComponent<Text>().text = this.jewName[this.Count(GameData.instance.itemCurrentLevel[9])];
				base.transform.Find("Scroll View/Viewport/Content/grid10/ItemNameText").GetComponent<Text>().text = this.vehiName[this.Count(GameData.instance.itemCurrentLevel[10])];
				break;
			}
			}
			// Rows are ordered after the content's first child: row i goes to sibling index i+1,
			// so index 0 stays with whatever child already sits first.
			grid.SetSiblingIndex(1 + i);
		}
	}

	/// <summary>
	/// Close runs first because it resets OpenUIID to -1. Setting UI_OFFICE afterwards keeps that
	/// value from being overwritten. Unity defers Destroy until the end of the frame, so these
	/// lines still run after Close.
	/// </summary>
	public void GoToManager()
	{
		this.Close();
		UICalledManager.Instance.OpenUIID = UICalledManager.UI_OFFICE;
		UICalledManager.Instance.OpenUIID = UICalledManager.UI_OFFICE;
	}

	/// <summary>
	/// This undoes the panel's effect on shared state: it plays sound "10", clears the open-UI id,
	/// re-enables touch control, hides the full-screen mask, rechecks task completion, and destroys
	/// the parent object, which removes this panel with it. Update calls it during the new-city
	/// tutorial, and GoToManager calls it before opening the office.
	/// </summary>
	public void Close()
	{
		Sound.Instance.PlayAudioByName("10");
		UICalledManager.Instance.OpenUIID = -1;
		AndroidTouch.Instance.IsCanControol = true;
		FullScreenMaskManager.Instance.Hide();
		UI_MainMenu.Instance.CheckTaskComplete();
		UnityEngine.Object.Destroy(base.transform.parent.gameObject);
	}

	/// <summary>
	/// This label shows the summed AreaProfit of all areas and is rewritten by MainData.
	/// </summary>
	public Text EveryProfit;

	/// <summary>
	/// This label shows the current shopper count from MarketManager.MarketCustomerNum.
	/// </summary>
	public Text BuyingNum;

	/// <summary>
	/// This label shows GameData's customer total, set by CustomerCapacityCalculation.
	/// </summary>
	public Text CustomerCapacity;

	/// <summary>
	/// This label shows parking occupancy as a percentage with one decimal place.
	/// </summary>
	public Text ParkingUse;

	/// <summary>
	/// This prefab is instantiated once per area by LoadItem. It must contain the child paths that
	/// LoadItem looks up: AreaNameText, ItemNameText, Logo, ValueText/ValueText,
	/// ProfitText/ProfitText and CustomerCapacityText/ProfitText.
	/// </summary>
	public GameObject gridPreb;

	/// <summary>
	/// This is the parent for the created rows. It needs to be the Content object under Scroll
	/// View/Viewport so the path lookups find the rows.
	/// </summary>
	public RectTransform contentRectTransform;

	/// <summary>
	/// This label shows the average queue length reported by CheckerManager.
	/// </summary>
	public Text AverageTeam;

	/// <summary>
	/// This label shows the value computed by AverageWaitTimeCalculation.
	/// </summary>
	public Text AverageWaitTime;

	public Sprite BestSprite;

	public Sprite WorstSprite;

	public Button BT_back;

	public Button BT_goToBuilding;

	public GameObject managerPreb;

	private Sprite logoSprite;

	/// <summary>
	/// There is one item label per area, used by FirstLoad. Each entry equals the first entry of
	/// that area's category name table, which is tier 0.
	/// </summary>
	public string[] ItemName = new string[]
	{
		"大白菜",
		"梨",
		"猪肉",
		"海带",
		"纯净水",
		"洁面",
		"袜子",
		"加湿器",
		"复古手机",
		"有色玻璃",
		"单座汽车"
	};

	/// <summary>
	/// These are base profit values per area, used by FirstLoad with the matching constant. The
	/// last three exceed the range of long, so they are built with BigInteger.Parse from decimal
	/// strings instead of long literals.
	/// </summary>
	public BigInteger[] profit = new BigInteger[]
	{
		2L,
		15L,
		100L,
		500L,
		25000L,
		500000L,
		900000000L,
		500000000000000L,
		BigInteger.Parse("250000000000000000000"),
		BigInteger.Parse("8000000000000000000000"),
		BigInteger.Parse("800000000000000000000000000000")
	};

	/// <summary>
	/// These are the eleven area labels that LoadItem writes into each row, indexed by area number.
	/// </summary>
	private string[] areaName = new string[]
	{
		"农产品专区",
		"水果专区",
		"肉铺专区",
		"海鲜专区",
		"饮料专区",
		"化妆品专区",
		"服饰专区",
		"电器专区",
		"电话专区",
		"珠宝专区",
		"汽车专区"
	};

	/// <summary>
	/// The eighteen tier names for area 0, indexed by Count of itemCurrentLevel[0]. Like every
	/// category table below, its length must stay at 18 to cover tiers 0–17.
	/// </summary>
	private string[] agriName = new string[]
	{
		"大白菜",
		"大萝卜",
		"马铃薯",
		"胡萝卜",
		"辣椒",
		"竹笋",
		"香菇",
		"蒙古口菇",
		"美味牛肝菌",
		"白芦笋",
		"冰菜",
		"五色韭菜",
		"野生蔬菜",
		"莼菜",
		"太空蔬菜",
		"山葵",
		"白松露",
		"菜心至尊"
	};

	/// <summary>
	/// The tier names for area 1, indexed by Count of itemCurrentLevel[1].
	/// </summary>
	private string[] fruitName = new string[]
	{
		"梨",
		"苹果",
		"凤梨",
		"水蜜桃",
		"枇杷",
		"葡萄",
		"反季的水果",
		"甘蔗汁",
		"西瓜",
		"哈密瓜",
		"榴莲",
		"无籽水果",
		"多维水果",
		"野生水果",
		"异域水果",
		"太空水果",
		"基因水果",
		"蟠桃"
	};

	/// <summary>
	/// The tier names for area 2, indexed by Count of itemCurrentLevel[2].
	/// </summary>
	private string[] butchName = new string[]
	{
		"猪肉",
		"鸡肉",
		"鹅肉",
		"羊肉",
		"牛肉",
		"猪头肉",
		"草鸡蛋",
		"羊蝎子",
		"牛尾",
		"火鸡",
		"德州扒鸡",
		"兔肉",
		"叫花鸡",
		"驴肉",
		"鹿肉",
		"竹鼠",
		"和牛",
		"伊比利亚火腿"
	};

	/// <summary>
	/// The tier names for area 3, indexed by Count of itemCurrentLevel[3].
	/// </summary>
	private string[] seaName = new string[]
	{
		"海带",
		"紫菜",
		"牡蛎",
		"带鱼",
		"章鱼",
		"蛏子",
		"小黄鱼",
		"皮皮虾",
		"多宝鱼",
		"鸦片鱼",
		"三文鱼",
		"北极贝",
		"基围虾",
		"龙虾",
		"海参",
		"石斑鱼",
		"象拔蚌",
		"金枪鱼"
	};

	/// <summary>
	/// The tier names for area 4, indexed by Count of itemCurrentLevel[4].
	/// </summary>
	private string[] drinkName = new string[]
	{
		"纯净水",
		"矿物质水",
		"矿泉水",
		"碳酸饮料",
		"合成果汁",
		"鲜榨果汁",
		"米酒",
		"黄酒",
		"清酒",
		"葡萄酒",
		"伏特加",
		"龙舌兰",
		"朗姆酒",
		"鸡尾酒",
		"白兰地",
		"铭悦香槟",
		"罗曼尼康帝",
		"茅台酒"
	};

	/// <summary>
	/// The tier names for area 5, indexed by Count of itemCurrentLevel[5].
	/// </summary>
	private string[] cosName = new string[]
	{
		"洁面",
		"化妆水",
		"眼霜",
		"肌底液",
		"精华液",
		"乳液",
		"面霜",
		"防晒霜",
		"隔离乳",
		"遮瑕膏",
		"粉底",
		"散粉",
		"眉笔",
		"睫毛膏",
		"眼影",
		"修容",
		"腮红",
		"口红"
	};

	/// <summary>
	/// The tier names for area 6, indexed by Count of itemCurrentLevel[6].
	/// </summary>
	private string[] dressName = new string[]
	{
		"袜子",
		"领带",
		"围巾",
		"衬衫",
		"短外套",
		"卫衣",
		"马甲",
		"连衣裙",
		"蕾丝衫",
		"半身裙",
		"风衣",
		"晚礼服",
		"西服套装",
		"设计师套装",
		"超人套装",
		"软卫甲",
		"天衣",
		"霓裳羽衣"
	};

	/// <summary>
	/// The tier names for area 7, indexed by Count of itemCurrentLevel[7].
	/// </summary>
	private string[] elecName = new string[]
	{
		"加湿器",
		"电磁炉",
		"电水壶",
		"微波炉",
		"电吹风",
		"智能音响",
		"电风扇",
		"洗衣机",
		"地热热水器",
		"智能彩电",
		"智能冰箱",
		"智能油烟机",
		"扫地机器人",
		"电脑",
		"VR眼镜",
		"激光刀",
		"管家机器人",
		"虚拟网络"
	};

	/// <summary>
	/// The tier names for area 8, indexed by Count of itemCurrentLevel[8].
	/// </summary>
	private string[] telName = new string[]
	{
		"复古手机",
		"老人机",
		"智能手机",
		"安卓手机",
		"Uphone",
		"Uphone2",
		"拍照手机",
		"音乐手机",
		"指纹手机",
		"钻石镜面手机",
		"面部识别手机",
		"4K手机",
		"双屏手机",
		"可折叠手机",
		"AI手机",
		"全息投影手机",
		"眼镜手机",
		"大脑芯片"
	};

	/// <summary>
	/// The tier names for area 9, indexed by Count of itemCurrentLevel[9].
	/// </summary>
	private string[] jewName = new string[]
	{
		"有色玻璃",
		"雨花石",
		"银饰项链",
		"黄金饰品",
		"白金饰品",
		"玫瑰金",
		"黑曜石",
		"珍珠",
		"猫眼石",
		"坦桑石",
		"红宝石",
		"蓝宝石",
		"琥珀",
		"田黄石",
		"钻石",
		"鸡血石",
		"墨翠",
		"和田玉"
	};

	/// <summary>
	/// The tier names for area 10, indexed by Count of itemCurrentLevel[10].
	/// </summary>
	private string[] vehiName = new string[]
	{
		"单座汽车",
		"皮卡",
		"旅行轿车",
		"越野车",
		"敞篷车",
		"哈喽摩托",
		"四轮驱动车",
		"后驱车",
		"豪华跑车",
		"庄严汽车",
		"防弹汽车",
		"马拉利",
		"飞行汽车",
		"蝙蝠侠战车",
		"时空机器",
		"太空飞船",
		"量子动力厂",
		"任意门"
	};

	/// <summary>
	/// These are per-area divisors used by FirstLoad as 60f / constant. For example, 2 gives 30, 25
	/// gives 2.4 and 28800 gives about 0.00208. None may be zero, or the float division yields
	/// infinity.
	/// </summary>
	public int[] constant = new int[]
	{
		2,
		3,
		8,
		10,
		25,
		120,
		600,
		1800,
		7200,
		14400,
		28800
	};

	/// <summary>
	/// There are eighteen logos per category, filled by Awake from the matching AreaLogo folder and
	/// indexed by tier. The ten arrays after this one follow the same layout for areas 1 to 10.
	/// </summary>
	private Sprite[] Agri = new Sprite[18];

	private Sprite[] Fruit = new Sprite[18];

	private Sprite[] Butch = new Sprite[18];

	private Sprite[] Sea = new Sprite[18];

	private Sprite[] Drink = new Sprite[18];

	private Sprite[] Cosmer = new Sprite[18];

	private Sprite[] Dress = new Sprite[18];

	private Sprite[] Elec = new Sprite[18];

	private Sprite[] Tele = new Sprite[18];

	private Sprite[] Jewe = new Sprite[18];

	private Sprite[] Vehi = new Sprite[18];
}
