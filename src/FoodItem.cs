/*
 * Shows one food slot's sprite and count. On click it raises the static onClickFoodItem event with
 * a new Food built from the slot's type, count and index.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodItem : MonoBehaviour {
	public delegate void FoodAction(Food fitem);

	public FOODTYPE foodType;
	public Image foodImage;
	public Text Count;
	public int fCount;
	public  static event FoodAction onClickFoodItem;
	// Use this for initialization
	void Awake () {
		Count.text = fCount.ToString();
	}

	public void setItem(Sprite fimage,Food food)
	{
		foodImage.sprite = fimage;
		fCount = food.count;

		foodType = food.type;
		Count.text = fCount.ToString();

	}

	public void OnClickFood()
	{
		if(onClickFoodItem!=null)
			onClickFoodItem (new Food(foodType,fCount,getFoodIndex()));
	}

	public int getFoodIndex()
	{
		// APPLE, BURGER and PIZZA map to 1, 2 and 3; any other type falls back to 1.
		int foodid = 1;
		switch(foodType)
		{
		case FOODTYPE.APPLE:
			foodid = 1;
			break;
		case FOODTYPE.BURGER:
			foodid = 2;
			break;
		case FOODTYPE.PIZZA:
			foodid = 3;
			break;

		}

		return foodid;
	}

	void onConsumeItem()
	{
		fCount--;
		Count.text = fCount.ToString();
	}
}
