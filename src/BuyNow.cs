/*
 * setPrice stores an item's price, type and index and shows the price. A click raises the static
 * onPurchaseItem event with those values and does nothing when no handler is attached.
 */
using UnityEngine;

using UnityEngine.UI;


public class BuyNow : MonoBehaviour {
	
		public delegate void PurchaseAction(int price,PURCHASEABLEITEM type,int index);
		public int itemprice;
		public Text pricetxt;
		public static event PurchaseAction onPurchaseItem;
		public PURCHASEABLEITEM pType;
		public int itemIndex;
		void Awake()
		{
		
		}

		void OnEnable()
		{
		
		}


		public void setPrice(int price,PURCHASEABLEITEM type,int index)
		{

			itemprice = price;
			pType = type;
			itemIndex = index;
			pricetxt.text = price.ToString();

		}
	

		public void onClickBuy()
		{
			if(onPurchaseItem!=null)
			onPurchaseItem(itemprice,pType,itemIndex);
		}
	

}
