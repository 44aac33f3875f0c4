/*
 * Publishes its instance in Awake so venue rows can read the logo and scene resource paths, and
 * loads the venue list from PlaceDBModel in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaceManager : MonoBehaviour
{
    public static PlaceManager Instance { set; get; }

    void Awake()
    {
        Instance = this;
    }

    public string logoPath = "Image/Logo/Scene/";
    public string scenePath = "Image/Scene/";

    public List<PlaceEntity> placeInfoList;

    // Start is called before the first frame update
    void Start()
    {
        placeInfoList = PlaceDBModel.Instance.GetList();
    }
}
