/*
 * Lets the player step through toy sprites and pick one. onChangeToy cycles toyIndex and loads
 * toys/toy<index>, and onClickToy raises the static onSelectToy event with the current index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToysController : MonoBehaviour
{
    public delegate void ToyAction(int index);
    public static event ToyAction onSelectToy;

    public Image toy;

    public int maxtoys = 2;
    int toyIndex = 1;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void onChangeToy(int direction)
    {
        GameManager.getInstance.PlayEffect(EFFECTS.UI);

        // Any direction other than 1 steps backward. Indices wrap within 1..maxtoys: with maxtoys
        // 2, going forward from 2 gives 1 and going back from 1 gives 2.
        if (direction == 1)
        {
            toyIndex++;
            if (toyIndex > maxtoys)
            {
                toyIndex = 1;
            }

            toy.sprite = Resources.Load<Sprite>("toys/toy" + toyIndex);

        }
        else
        {
            toyIndex--;
            if (toyIndex < 1)
            {
                toyIndex = maxtoys;
            }

            toy.sprite = Resources.Load<Sprite>("toys/toy" + toyIndex);

        }
    }


    public void onClickToy()
    {
        GameManager.getInstance.PlayEffect(EFFECTS.UI);
        if (onSelectToy != null)
        {
            onSelectToy(toyIndex);
        }
    }


}
