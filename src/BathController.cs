/*
 * Runs the bath screen as two stages, soap then shower. The chosen tool is dragged by touch or, in
 * the editor, follows the mouse. OnEnable unlocks the soap button only for a dirty pet.
 * OnDoneSoaping and OnDoneWashing take "face" or "body", and once both are marked they move to the
 * next stage; the washing stage ends by calling washPet on the saved pet. Both stages share the
 * face and body flags and clear them when a stage completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BathController : MonoBehaviour {

	bool isFaceDone;
	bool isBodyDone;
	public bool isMoving;
	public Transform Soap,Shower;
	public Button soapBtn,showerBtn;
	public GameObject bodyDirt;
	float speed = 0.01f;
	static BathController _instance=null;
	public static BathController Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance= FindObjectOfType<BathController>();
			}
			return _instance;
		}
	}
	void Awake()
	{
		_instance = this;
	}

	void FixedUpdate () {
		Vector3 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 worldPoint = new Vector2(mousepos.x, mousepos.y);
	
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 touchDelta = Input.GetTouch(0).deltaPosition;
				isMoving = true;
				if(Soap.gameObject.activeSelf)
				{
				// The drag delta is in pixels scaled by speed, so a 50-pixel move shifts the tool
				// 0.5 world units.
				Soap.Translate(touchDelta.x*speed, touchDelta.y*speed, 0);
				}

				if(Shower.gameObject.activeSelf)
				{
					Shower.Translate(touchDelta.x*speed, touchDelta.y*speed, 0);
				}
			}
			else
			{

				isMoving = false;
			}
		}
		else
		{
			isMoving = false;
		}

		// In the editor the active tool snaps to the pointer every step, overriding any touch
		// drag; the soap takes priority when both are active.
		if (Application.isEditor) {
			if(Soap.gameObject.activeSelf)
			{
				Soap.position= worldPoint;
				isMoving = true;
			}
			else if(Shower.gameObject.activeSelf)
			{
				Shower.position= worldPoint;
				isMoving = true;
			}
			else
			{
				isMoving = false;
			}
		}
	}

	void OnEnable()
	{
		isFaceDone = false;
		isBodyDone = false;
		if(!SaveManager.getGameData().myPet.getIsDirty())
		{
			soapBtn.interactable = false;
			showerBtn.interactable =false;
			bodyDirt.SetActive(false);
		}
		else
		{
			soapBtn.interactable = true;
			showerBtn.interactable = false;
			bodyDirt.SetActive(true);
		}
	}

	public void OnDoneSoaping(string type)
	{
		if(type== "face")
		{
			isFaceDone = true;	
		}
		else if(type == "body")
		{
				// "body" marks the face as well, so a single "body" report completes the stage
				// while "face" alone does not.
				isBodyDone = true;
				isFaceDone = true;
		}
		if(isFaceDone && isBodyDone)
		{
			GameManager.getInstance.PlayEffect(EFFECTS.GLITTER);
			isFaceDone = false;
			isBodyDone = false;
			soapBtn.interactable = false;
			showerBtn.interactable =true;
			Soap.gameObject.SetActive (false);
			bodyDirt.SetActive (false);
		}
	}

	public void OnDoneWashing(string type)
	{
		if(type== "face")
		{
			isFaceDone = true;	
		}
		else if(type == "body")
		{
			isBodyDone = true;
			isFaceDone = true;
		}
		if(isFaceDone && isBodyDone)
		{
			GameManager.getInstance.PlayEffect(EFFECTS.GLITTER);
			isFaceDone = false;
			isBodyDone = false;

			soapBtn.interactable = false;
			showerBtn.interactable =false;

			Soap.gameObject.SetActive (false);
			Shower.gameObject.SetActive (false);

			SaveManager.getGameData().myPet.washPet();
		}
	}

	public void OnSelectBathItem(int itemid)
	{
		GameManager.getInstance.PlayEffect (EFFECTS.UI);
		if(itemid == 1)
		{
			Soap.localPosition = new Vector2(0,1.39f);
			Soap.gameObject.SetActive (true);
			Shower.gameObject.SetActive (false);
		}
		else
		{
			// Any itemid other than 1 selects the shower; the chosen tool is put back at the same
			// start point each time.
			Shower.localPosition = new Vector2(0,1.39f);
			Shower.gameObject.SetActive (true);
			Soap.gameObject.SetActive (false);
		}
	}

	public void OnExitBath()
	{
		Shower.gameObject.SetActive (false);
		Soap.gameObject.SetActive (false);
	}
}
