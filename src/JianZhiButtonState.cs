/*
 * Shows a hand animation on request and hides it three seconds later.
 */
using UnityEngine;

public class JianZhiButtonState : MonoBehaviour
{
    public GameObject hand;
    private bool isShow = true;
    public static JianZhiButtonState Instance { get; set; }
    void Awake()
    {
        Instance = this;    
    }
    public void ClickShowHand()
    {
        // Cancelling first makes repeated clicks restart the 3-second countdown instead of
        // stacking hides.
        CancelInvoke("HideHand");
        ShowHand();
        Invoke("HideHand", 3f);
    }
    private void ShowHand()
    {
        hand.SetActive(true);
        hand.GetComponent<Animation>().Play();
    }
    private void HideHand()
    {
        hand.SetActive(false);
    }
}
