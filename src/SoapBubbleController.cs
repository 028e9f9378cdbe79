/*
 * Tracks one soap bubble whose transparency doubles as its progress. Each soap trigger contact
 * raises the alpha by 0.1 and each shower contact lowers it, both clamped to 0..1 and counted only
 * while BathController.Instance.isMoving. Reaching 1 or 0 reports the bubble's type to
 * BathController.
 */
using UnityEngine;

public class SoapBubbleController : MonoBehaviour
{
    public string type;
    public float myvalue;
    SpriteRenderer sr;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        // The starting alpha comes from myvalue as set in the inspector, so a bubble can start
        // already soaped.
        sr.color = new Color(255, 255, 255, myvalue);
    }
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "soap")
        {
            if (BathController.Instance.isMoving)
            {
                myvalue = Mathf.Clamp01(myvalue + 0.1f);
                sr.color = new Color(255, 255, 255, myvalue);
                // Stops at 1, and a full bubble reports again on every later soap touch; the shower
                // branch does the same at 0.
                if (myvalue >= 1)
                {
                    BathController.Instance.OnDoneSoaping(type);
                }
            }
        }
        else if (other.gameObject.tag == "shower")
        {
            if (BathController.Instance.isMoving)
            {
                myvalue = Mathf.Clamp01(myvalue - 0.1f);
                sr.color = new Color(255, 255, 255, myvalue);
                if (myvalue <= 0)
                {
                    BathController.Instance.OnDoneWashing(type);
                }
            }
        }
    }
}
