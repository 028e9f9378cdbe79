/*
 * Stores one pet's outfit as slot indices plus a hex body color, and draws it onto sprite
 * renderers the caller passes in. Each setter stores one value and calls SaveManager.SaveGameData,
 * but none of them redraws, so an update method must run afterwards for a change to show. The
 * update methods handle each slot in turn: they enable its renderer and load its sprite from
 * Resources by a path built from the index, or disable the renderer when the index is -1.
 */
using UnityEngine;

[System.Serializable]
public class PetClothes
{
    public int hairsIndex;
    public int talesIndex;

    /// <summary>
    /// For these slots -1 means nothing is worn. Any other value becomes part of a Resources path,
    /// and a name with no matching sprite makes Resources.Load return null, which leaves the
    /// renderer shown but empty.
    /// </summary>
    public int armIndex;
    public int bottomIndex;
    public int dressIndex;
    public int hatIndex;
    public int necklesIndex;
    public int shoesIndex;
    public int stickersIndex;
    /// <summary>
    /// Holds hex digits without the leading '#', which updateMyPonyColors adds before parsing; the
    /// string "-1" leaves the tint unchanged.
    /// </summary>
    public string myColor;

    /// <summary>
    /// Clothing slots start empty while hairs and tales start at 1, so a fresh pet is drawn with
    /// hairs/hairs1 and tales/tale1 and no clothes.
    /// </summary>
    public PetClothes()
    {
        armIndex = -1;
        bottomIndex = -1;
        dressIndex = -1;
        hatIndex = -1;
        necklesIndex = -1;
        shoesIndex = -1;
        stickersIndex = -1;
        hairsIndex = 1;
        talesIndex = 1;
        myColor = "D3A2E5FF";
    }

    public void setHairs(int itemindex)
    {
        hairsIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setTales(int itemindex)
    {
        talesIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setArm(int itemindex)
    {
        armIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setBottom(int itemindex)
    {
        bottomIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setDress(int itemindex)
    {
        dressIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setHat(int itemindex)
    {
        hatIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setneckles(int itemindex)
    {
        necklesIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setShoes(int itemindex)
    {
        shoesIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setSticker(int itemindex)
    {
        stickersIndex = itemindex;
        SaveManager.SaveGameData();
    }

    public void setColor(string mycolor)
    {
        myColor = mycolor;
        SaveManager.SaveGameData();
    }

    /// <summary>
    /// Only hides renderers and leaves the stored indices untouched, so the next
    /// updateMyPonyClothes call shows the saved items again.
    /// </summary>
    public void removeAllPonyClothes(SpriteRenderer hairs, SpriteRenderer tales, SpriteRenderer backshoes, SpriteRenderer leftshoes, SpriteRenderer rightshoes, SpriteRenderer sticker, SpriteRenderer neckles)
    {
        backshoes.gameObject.SetActive(false);
        neckles.gameObject.SetActive(false);
        leftshoes.gameObject.SetActive(false);
        sticker.gameObject.SetActive(false);
        rightshoes.gameObject.SetActive(false);
    }


    /// <summary>
    /// Works like the pony version: renderers are hidden, the indices are kept, and updateMyClothes
    /// restores them.
    /// </summary>
    public void removeAllClothes(SpriteRenderer arm1, SpriteRenderer arm2, SpriteRenderer bottoms, SpriteRenderer dress, SpriteRenderer neckles, SpriteRenderer shoes, SpriteRenderer sticker, SpriteRenderer hat)
    {
        arm1.gameObject.SetActive(false);
        arm2.gameObject.SetActive(false);
        bottoms.gameObject.SetActive(false);
        neckles.gameObject.SetActive(false);
        shoes.gameObject.SetActive(false);
        sticker.gameObject.SetActive(false);
        hat.gameObject.SetActive(false);
    }


    public void updateMyClothes(SpriteRenderer arm1, SpriteRenderer arm2, SpriteRenderer bottoms, SpriteRenderer dress, SpriteRenderer neckles, SpriteRenderer shoes, SpriteRenderer sticker, SpriteRenderer hat)
    {
        // Both arm renderers load the same sprite, so armIndex 3 puts arm/3 on each.
        if (armIndex != -1)
        {
            arm1.gameObject.SetActive(true);
            arm2.gameObject.SetActive(true);
            arm1.sprite = Resources.Load<Sprite>("arm/" + armIndex);
            arm2.sprite = Resources.Load<Sprite>("arm/" + armIndex);
        }
        else
        {
            arm1.gameObject.SetActive(false);
            arm2.gameObject.SetActive(false);
        }


        if (bottomIndex != -1)
        {
            bottoms.gameObject.SetActive(true);
            dress.gameObject.SetActive(false);
            bottoms.sprite = Resources.Load<Sprite>("bottom/" + bottomIndex);
        }
        else
        {
            bottoms.gameObject.SetActive(false);
        }

        // Runs after the bottoms block, so when both are set the dress wins. With bottomIndex 2
        // and dressIndex 4, bottoms is enabled first and then disabled here, leaving dress/4
        // shown.
        if (dressIndex != -1)
        {
            dress.gameObject.SetActive(true);
            bottoms.gameObject.SetActive(false);
            dress.sprite = Resources.Load<Sprite>("dress/" + dressIndex);
        }
        else
        {
            dress.gameObject.SetActive(false);
        }


        if (necklesIndex != -1)
        {
            neckles.gameObject.SetActive(true);
            neckles.sprite = Resources.Load<Sprite>("neckles/" + necklesIndex);
        }
        else
        {
            neckles.gameObject.SetActive(false);
        }


        if (shoesIndex != -1)
        {
            shoes.gameObject.SetActive(true);
            shoes.sprite = Resources.Load<Sprite>("shoes/" + shoesIndex);
        }
        else
        {
            shoes.gameObject.SetActive(false);
        }


        // Loads sticker/<index>, while updateMyPonyClothes loads sticker/sticker<index>.
        if (stickersIndex != -1)
        {
            sticker.gameObject.SetActive(true);
            sticker.sprite = Resources.Load<Sprite>("sticker/" + stickersIndex);
        }
        else
        {
            sticker.gameObject.SetActive(false);
        }

        // The hat slot loads its sprites from the head folder.
        if (hatIndex != -1)
        {
            hat.gameObject.SetActive(true);
            hat.sprite = Resources.Load<Sprite>("head/" + hatIndex);
        }
        else
        {
            hat.gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Uses the same shoesIndex, necklesIndex and stickersIndex as updateMyClothes, so one stored
    /// value drives both views.
    /// </summary>
    public void updateMyPonyClothes(SpriteRenderer hairs, SpriteRenderer tales, SpriteRenderer backshoes, SpriteRenderer leftshoes, SpriteRenderer rightshoes, SpriteRenderer neckles, SpriteRenderer sticker)
    {
        if (hairsIndex != -1)
        {
            hairs.gameObject.SetActive(true);
            hairs.sprite = Resources.Load<Sprite>("hairs/hairs" + hairsIndex);
        }
        else
        {
            hairs.gameObject.SetActive(false);
        }

        if (talesIndex != -1)
        {
            tales.gameObject.SetActive(true);
            tales.sprite = Resources.Load<Sprite>("tales/tale" + talesIndex);
        }
        else
        {
            tales.gameObject.SetActive(false);
        }

        // One shoesIndex drives three renderers. With shoesIndex 3 the back foot loads
        // shoes/backfoot/3, the left front foot loads shoes/frontfoot/3 and the right front foot
        // loads shoes/frontfoot/03.
        if (shoesIndex != -1)
        {
            backshoes.gameObject.SetActive(true);
            leftshoes.gameObject.SetActive(true);
            rightshoes.gameObject.SetActive(true);
            backshoes.sprite = Resources.Load<Sprite>("shoes/backfoot/" + shoesIndex);
            leftshoes.sprite = Resources.Load<Sprite>("shoes/frontfoot/" + shoesIndex);
            rightshoes.sprite = Resources.Load<Sprite>("shoes/frontfoot/0" + shoesIndex);
        }
        else
        {
            backshoes.gameObject.SetActive(false);
            leftshoes.gameObject.SetActive(false);
            rightshoes.gameObject.SetActive(false);
        }


        if (necklesIndex != -1)
        {
            neckles.gameObject.SetActive(true);
            neckles.sprite = Resources.Load<Sprite>("neckles/" + necklesIndex);
        }
        else
        {
            neckles.gameObject.SetActive(false);
        }


        if (stickersIndex != -1)
        {
            sticker.gameObject.SetActive(true);
            sticker.sprite = Resources.Load<Sprite>("sticker/sticker" + stickersIndex);
        }
        else
        {
            sticker.gameObject.SetActive(false);
        }
    }


    public void updateMyPonyColors(SpriteRenderer body, SpriteRenderer ear, SpriteRenderer horn, SpriteRenderer leftleg, SpriteRenderer rightleg)
    {
        // With "-1" nothing is assigned, so the renderers keep whatever color they had.
        if (myColor != "-1")
        {
            Color newCol;
            // TryParseHtmlString reads hex only after a '#', hence the prefix; eight digits are
            // read as RRGGBBAA.
            ColorUtility.TryParseHtmlString("#" + myColor, out newCol);
            body.color = newCol;
            ear.color = newCol;
            horn.color = newCol;
            leftleg.color = newCol;
            rightleg.color = newCol;
        }
    }


    /// <summary>
    /// Takes the color as an argument instead of reading myColor, so a color can be shown on the
    /// renderers without being stored or saved.
    /// </summary>
    public void updateMyPonyColors(string color, SpriteRenderer body, SpriteRenderer ear, SpriteRenderer horn, SpriteRenderer leftleg, SpriteRenderer rightleg)
    {
        if (color != "-1")
        {
            Color newCol;
            ColorUtility.TryParseHtmlString("#" + color, out newCol);
            body.color = newCol;
            ear.color = newCol;
            horn.color = newCol;
            leftleg.color = newCol;
            rightleg.color = newCol;
        }
    }


}
