/*
 * Each fact restarts the game through Game.Start, drives it with Game.Do commands or direct calls,
 * and then asserts on game data, sprites and live components. The facts cover feeding, bathing,
 * pet status and levels, colours, shoes, and the memory and balloon mini-games.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void FoodWrapsFeedsNothingWhenNoneIsLeftAndOneAtATime()
    {
        Game.Start();
        // With item 3 empty, navigating to it and clicking shows its sprite but feeds nothing: no
        // food sprite appears and the count stays 0.
        Game.Data.foodItems[2].count = 0;
        Game.Do("click UIManager.onClickFoodNagivationBtn 0", "click FoodItem.OnClickFood");
        Assert.Equal("fooditems/item3", Game.UI.food.foodImage.sprite.name);
        Assert.False(Game.UI.foodSR.gameObject.activeSelf);
        Assert.Equal(0, Game.Data.foodItems[2].count);
        // One step on from item 3 wraps to item 1, and after two quick clicks the count is
        // expected to be 4, one item per feed.
        Game.Do("click UIManager.onClickFoodNagivationBtn 1", "click FoodItem.OnClickFood", "click FoodItem.OnClickFood");
        Assert.Equal("fooditems/item1", Game.UI.food.foodImage.sprite.name);
        Assert.Equal(4, Game.Data.foodItems[0].count);
    }

    [Fact]
    public void ACleanPetGetsNoBath()
    {
        Game.Start();
        Game.Do("click UIManager.onClickWash");
        BathController bath = Game.UI.bathController;
        // A fresh pet is not dirty, so the bath screen enables neither tool and hides the dirt.
        Assert.False(bath.soapBtn.interactable || bath.showerBtn.interactable || bath.bodyDirt.activeSelf);
    }

    [Fact]
    public void SoapCountsOnlyWhenItIsDraggedOntoTheBubbles()
    {
        // The pet is made dirty before the first Engine.Run, so it is already dirty when the home
        // screen appears.
        Game.Start(beforeHome: () => Game.Data.myPet.isDirty = true);
        Game.Do("click UIManager.onClickWash", "click BathController.OnSelectBathItem 1");
        SoapBubbleController body = Engine.Live<SoapBubbleController>().Single(b => b.type == "body");
        // Parking the soap on the bubbles and waiting adds nothing; only the drag afterwards
        // raises myvalue, to 0.1 within three decimals.
        Game.UI.bathController.Soap.localPosition = new Vector3(0, -0.61f, 0);
        Game.Do("wait 0.1");
        Assert.Equal(0f, body.myvalue);
        Game.Do("drag 0 200", "drag 0 -200");
        Assert.Equal(0.1f, body.myvalue, 3);
    }

    [Fact]
    public void SleepingOutranksHungerAndAHundredXpIsALevel()
    {
        Game.Start();
        MyPet pet = Game.Data.myPet;
        // The fresh pet is hungry, yet sleeping is reported while it is set; clearing it brings
        // HUNGRY back.
        pet.setIsSleeping(true);
        Assert.Equal(STATUS.SLEEPING, pet.getPetStatus());
        pet.setIsSleeping(false);
        Assert.Equal(STATUS.HUNGRY, pet.getPetStatus());
        // 99 XP stays at level 1, and the 100th point gives level 2 and leaves XP at 0.
        pet.addXPPoints(99);
        Assert.Equal(1, pet.getLevel());
        pet.addXPPoints(1);
        Assert.Equal(2, pet.getLevel());
        Assert.Equal(0f, pet.getXp());
    }

    [Fact]
    public void ColoursTintEveryBodyPartAndMinusOneKeepsTheTint()
    {
        Game.Start();
        UIManager ui = Game.UI;
        SpriteRenderer[] parts = { ui.body, ui.ear, ui.horn, ui.leftleg, ui.rightleg };
        Assert.All(parts, p => Assert.Equal("#D3A2E5FF", p.color.ToString()));
        Game.Do("click UIManager.onSelectPonyColor 3");
        // Colour 3 tints all five parts, and setting "-1" then refreshing keeps that tint.
        Game.Data.myClothes.setColor("-1");
        ui.UpdateUI();
        Assert.All(parts, p => Assert.Equal("#FF6366FF", p.color.ToString()));
    }

    [Fact]
    public void ShoesAreWornOnThreeFeetAndRemovedFromAll()
    {
        Game.Start();
        Game.Do("click UIManager.onSelectShoes 3", "click BuyNow.onClickBuy");
        UIManager ui = Game.UI;
        // Buying shoe 3 stores 3 at index 2 and shows three sprites, the right front foot using
        // the 03 variant.
        Assert.Equal(3, Game.Data.purchasedShoes[2]);
        Assert.Equal(new[] { "shoes/backfoot/3", "shoes/frontfoot/3", "shoes/frontfoot/03" }, new[] { ui.shoesback, ui.shoesleft, ui.shoesright }.Select(s => s.sprite.name));
        Game.Do("click UIManager.onSelectShoes -1");
        Assert.False(ui.shoesback.gameObject.activeSelf || ui.shoesleft.gameObject.activeSelf || ui.shoesright.gameObject.activeSelf);
        Assert.Equal(-1, Game.Data.myClothes.shoesIndex);
    }

    [Fact]
    public void MemoryLevelsPayOneCoinUpToLevelFourThenFiveAndWrapAfterNine()
    {
        Game.Start();
        Game.Do("click UIManager.OnSelectGame 2", "wait 1");
        MemoryGameManager memory = Game.Find<MemoryGameManager>();
        for (int level = 2; level <= 10; level++)
        {
            int coins = Game.Data.myCoins;
            // Moving to levels 2 to 4 pays 1 coin and from level 5 on pays 5; each level lays out
            // 6 + 2 × level cards, e.g. 10 at level 2 and 24 at level 9, while the step after 9
            // wraps to 8 cards and Level:01.
            memory.LoadNextLevel();
            Assert.Equal(level < 5 ? 1 : 5, Game.Data.myCoins - coins);
            Assert.Equal(level < 10 ? 6 + 2 * level : 8, Engine.Live<MyCard>().Count(c => c.cardID > 0));
        }
        Assert.Equal("Level:01", memory.lvlTxt.text);
    }

    [Fact]
    public void GenerateRandomGivesDistinctValuesInItsRangeAndRefusesTooMany()
    {
        // Twelve distinct values from 1 to 13, upper bound excluded, are exactly 1 to 12; asking
        // for 13, or for any from an empty range, throws.
        Assert.Equal(Enumerable.Range(1, 12), MemoryGameManager.GenerateRandom(12, 1, 13).OrderBy(v => v));
        Assert.Throws<ArgumentOutOfRangeException>(() => MemoryGameManager.GenerateRandom(13, 1, 13));
        Assert.Throws<ArgumentOutOfRangeException>(() => MemoryGameManager.GenerateRandom(1, 5, 5));
    }

    [Fact]
    public void MemoryCardsWaitForThePreviewAndTheThirdMissEndsTheGame()
    {
        Game.Start();
        Game.Do("click UIManager.OnSelectGame 2", "wait 2");
        MemoryGameManager memory = Game.Find<MemoryGameManager>();
        MyCard[] cards = Engine.Live<MyCard>().Where(c => c.cardID > 0).ToArray();
        MyCard first = cards[0], other = cards.First(c => c.cardID != first.cardID);
        // A click during the preview opens nothing. After the wait, each mismatched pair empties
        // one life and the first card is closed again within 0.6 seconds.
        first.onClickCard();
        Assert.False(first.isOpened);
        Game.Do("wait 1");
        for (int miss = 0; miss < 3; miss++)
        {
            Assert.False(memory.gameOver.activeSelf);
            first.onClickCard();
            other.onClickCard();
            Assert.Equal("games/memorygame/life_empty", memory.lives[miss].sprite.name);
            Game.Do("wait 0.6");
            Assert.False(first.isOpened);
        }
        Assert.True(memory.gameOver.activeSelf);
        Game.Do("click MemoryGameManager.restartGame");
        Assert.False(memory.gameOver.activeSelf);
        Assert.All(memory.lives, life => Assert.Equal("games/memorygame/life_full", life.sprite.name));
    }

    [Fact]
    public void AnEscapedBalloonIsOneMissAndTheThirdEndsTheRound()
    {
        Game.Start();
        Game.Do("click UIManager.OnSelectGame 1");
        BallonsGameManager balloons = Game.Find<BallonsGameManager>();
        for (int miss = 1; miss <= 3; miss++)
        {
            // Waits in 0.1-second steps, with no limit, until a balloon spawns.
            while (!Engine.Live<Ballon>().Any())
            {
                Game.Do("wait 0.1");
            }
            Ballon balloon = Game.Find<Ballon>();
            // Moving a balloon to y = 4 destroys it within 0.02 seconds and counts a miss; the
            // third miss shows game over and resets missed to 0.
            balloon.transform.position = new Vector3(balloon.transform.position.x, 4, 0);
            Game.Do("wait 0.02");
            Assert.True(balloon == null);
            Assert.Equal(miss < 3 ? miss : 0, balloons.missed);
            Assert.Equal(miss == 3, balloons.GameOver.activeSelf);
        }
    }
}
