/*
 * Publishes the most recently awakened instance through the static Instance property and holds a
 * name-to-GameObject dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance { get; set; }
    public Dictionary<string, GameObject> uiPanelDic = new Dictionary<string, GameObject>();
    private void Awake()
    {
        Instance = this;       
    }
    public void ShowUI()
    {
    }
}
