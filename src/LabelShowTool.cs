/*
 * Typewriter text: BeginText hides the next button, then reveals the label one character every
 * 0.04 seconds, so a 50-character label takes about 2 seconds. Finish runs at the end or when
 * called early and shows the full label, the next button and the optional image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LabelShowTool : MonoBehaviour
{
    public string label;
    public Text thisText;
    public Button nextWay;
    public GameObject nextImage;

    private Coroutine coroutine;

    void Awake()
    {
        // Replaces any Text assigned in the inspector with the one on this object.
        thisText = GetComponent<Text>();
    }

    public void BeginText(string label,Button next)
    {
        nextWay = next;
        this.label = label;
        thisText.text = "";
        nextWay.gameObject.SetActive(false);
        coroutine = StartCoroutine(ShowLabelOneByOne());
    }

    IEnumerator ShowLabelOneByOne()
    {
        for (int i = 0; i < label.Length; i++)
        {
            thisText.text += label[i];
            yield return new WaitForSeconds(0.04f);
        }
        Finish();
    }

    public void Finish()
    {
        StopCoroutine(coroutine);
        thisText.text = label;
        nextWay.gameObject.SetActive(true);
        if(nextImage != null)
        {
            nextImage.gameObject.SetActive(true);
        }
    }
}
