/*
 * Holds the whole saved game state: coins, food stock, the pet, its clothes, and which rooms and
 * outfit items are owned. SaveManager serializes one instance, and a fresh save starts from the
 * constructor's defaults. Owned-item arrays share one rule: slot i-1 holds i once item i is bought
 * and -1 before, so every purchase method takes a 1-based index.
 */
using UnityEngine;
using System;

[Serializable]
public class GameData  {

    public int[] purchasedRooms;
    public int selectedRoom;
    

    public Food[] foodItems;
    public int myCoins;
    public MyPet myPet;
    public PetClothes myClothes;


    //outfits
    public int[] purchasedArms,purchasedBottoms,purchasedDress,purchasedHats, purchasedNeckles, purchasedShoes, purchasedStickers;
    public int[] purchasedHairs, purchasedTales,purchasedColors;
    


    public GameData()
    {
        // Starter foods, five of each; their index values 1 to 3 match the 1-based lookup in
        // ConsumeFoodItem.
        foodItems = new Food[3];
        foodItems[0] = new Food(FOODTYPE.APPLE, 5, 1);
        foodItems[1] = new Food(FOODTYPE.BURGER, 5, 2);
        foodItems[2] = new Food(FOODTYPE.PIZZA, 5, 3);

        myCoins = 200;
        myPet = new MyPet();

        // Room 1 is owned (slot 0 holds 1) and selected from the start; rooms 2 to 5 hold -1 until
        // bought.
        purchasedRooms = new int[5];
        purchasedRooms[0] = 1;
        purchasedRooms[1] = -1;
        purchasedRooms[2] = -1;
        purchasedRooms[3] = -1;
        purchasedRooms[4] = -1;
        selectedRoom = 1;

        myClothes = new PetClothes();

		// Each array's length fixes how many items of that kind exist, since an index past it
		// throws IndexOutOfRangeException in the purchase methods.
		purchasedArms = new int [] { -1,-1,-1,-1,-1,-1,-1,-1 };
		purchasedBottoms = new int [] { -1,-1,-1,-1,-1,-1,-1,-1 ,-1,-1,-1,-1 };
		purchasedDress = new int [] { -1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1 };
		purchasedHats = new int [] { -1,-1,-1,-1,-1,-1,-1 };
		purchasedNeckles = new int [] { -1 , -1, -1, -1, -1, -1 };
		purchasedShoes=new int [] { -1 , -1, -1, -1, -1, -1 };
		purchasedStickers = new int [] { -1 , -1, -1, -1, -1, -1,-1,-1 ,-1,-1,-1,-1};

        // Item 1 of these three kinds starts owned.
        purchasedHairs = new int[] { 1, -1, -1, -1, -1, -1, -1, -1 };
        purchasedTales = new int[] { 1, -1, -1, -1, -1, -1, -1, -1 };
        purchasedColors = new int[] {1,  -1, -1, -1, -1, -1, -1, -1,-1,-1};

    }

    public void ConsumeFoodItem(int findex)
    {

        // findex is 1-based: findex 2 decrements foodItems[1].
        foodItems[findex - 1].count--;
        SaveManager.SaveGameData();

    }

    public void purchaseRoom(int roomindex)
    {
        // Stores the room's own number in its slot, e.g. room 3 sets purchasedRooms[2] = 3; the
        // price is taken separately through deductCoins.
        purchasedRooms[roomindex-1] = roomindex;
        SaveManager.SaveGameData();
    }

    public void selectRoom(int roomindex)
    {
        selectedRoom = roomindex;
        SaveManager.SaveGameData();
    }

    public void deductCoins(int amount)
    {
        myCoins -= amount;
        SaveManager.SaveGameData();
    }

    public void purchaseArm(int itemindex)
    {
        
	        // Outfit purchases change memory only; they reach disk on the next
	        // SaveManager.SaveGameData call made elsewhere.
	        purchasedArms[itemindex-1]=itemindex;

    }

    public void purchaseBottoms(int itemindex)
    {

		purchasedBottoms[itemindex-1]=itemindex;

    }

	public void purchaseDress(int itemindex)
	{

        purchasedDress[itemindex-1]=itemindex;

	}

	public void purchaseHat(int itemindex)
	{

        purchasedHats[itemindex-1]=itemindex;

	}

    public void purchaseNeckles(int itemindex)
	{

        purchasedNeckles[itemindex-1]=itemindex;

	}

    public void purchaseShoes(int itemindex)
	{

        purchasedShoes[itemindex-1]=itemindex;

	}

    public void purchaseSticker(int itemindex)
	{

        purchasedStickers[itemindex-1]=itemindex;

	}

    public void purchaseHairs(int itemindex)
    {

        purchasedHairs[itemindex-1]=itemindex;
    }

    public void purchaseTales(int itemindex)
    {

        purchasedTales[itemindex-1]=itemindex;
    }

    public void purchaseColor(int itemindex)
    {
        purchasedColors[itemindex - 1] = itemindex;
    }


}
