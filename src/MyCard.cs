/*
 * One memory-game card whose Image shows either the back or the face sprite for cardID, loaded
 * from Resources. setCard shows the face and hides it after two seconds; clicks reach the static
 * onSelectCard event only after a Hide has set hasStarted. Show flips the face up for half a
 * second, while Open leaves it up and sets isOpened.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCard : MonoBehaviour {

    UnityEngine.UI.Image image;

    public int cardID;
	public int gridIndex;
    public bool isOpened;

    bool hasStarted;

    public delegate void CardSelectAction(MyCard mycard);
    public static event CardSelectAction onSelectCard;

   
    void Awake()
    {
        image = GetComponent<Image>();
        setCardSprite();
    }

    public void setCard(int cardid,int gindex)
    {
        cardID = cardid;
        gridIndex = gindex;
        hasStarted = false;
        setCardSprite();
        Invoke("Hide", 2);

    }

	public void setCardSprite(){
		// cardID 0 shows the back; any other id loads the sprite named card plus the id, e.g. 5
		// loads card5.
		if (cardID == 0) {
			image.sprite = Resources.Load<Sprite> ("games/memorygame/card_back");


		} else {

			image.sprite = Resources.Load<Sprite> ("games/memorygame/card" + cardID);

		}
		
	}

    public void Hide()
    {
        isOpened = false;
		image.sprite = Resources.Load<Sprite> ("games/memorygame/card_back");
        hasStarted = true;
    }

	public void Show()
	{
        hasStarted = false;
        image.sprite = Resources.Load<Sprite> ("games/memorygame/card" + cardID);
		Invoke ("Hide",.5f);
		GameManager.getInstance.PlayEffect (EFFECTS.FLIP);
	}

    public void Open()
    {
        isOpened = true;
        image.sprite = Resources.Load<Sprite>("games/memorygame/card" + cardID);
        GameManager.getInstance.PlayEffect(EFFECTS.GLITTER);
    }

    public void onClickCard()
    {
        if (onSelectCard != null && hasStarted )
        {
            onSelectCard(this);
        }
    }
   


}
