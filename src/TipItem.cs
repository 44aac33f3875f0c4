/*
 * Holds what a pooled floating tip needs: its pool, spawn parent, text, and start and end points.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class TipItem : MonoBehaviour {

    public Transform parent;

    public PathologicalGames.SpawnPool pool;


    public Text showInfoText;


    public Transform startPoint;
    public Transform endPoint;
}
